-- Content models (005 CommonModel): info models (InfoModel) and their fields (ModelField), custom
-- forms (CustomForm), super labels (SuperLabel), user group model fields (UserGroupModelField) and
-- the extend tables (ExtendContent). Model tables, form tables and extend tables are made at run
-- time by the procedures below; CustomFormField names its procedures through hidden strings and has
-- no schema here.
CREATE TABLE IF NOT EXISTS InfoModel (
  ModelId INT AUTO_INCREMENT PRIMARY KEY,
  ModelName NVARCHAR(255), ModelDesc NVARCHAR(1000), TableName NVARCHAR(255), UploadPath NVARCHAR(255), SpaceSize NVARCHAR(50),
  IsHtml BIT(1) NOT NULL DEFAULT 0, ModelHtml BIT(1) NOT NULL DEFAULT 0, OrderID INT NOT NULL DEFAULT 0, SiteId INT NOT NULL DEFAULT 0,
  CreateTime DATETIME NOT NULL DEFAULT now()
);
CREATE TABLE IF NOT EXISTS ModelField (
  FieldId INT AUTO_INCREMENT PRIMARY KEY,
  ModelId INT, FieldName NVARCHAR(255), FieldEnName NVARCHAR(255), FieldType NVARCHAR(100), IsSys INT NOT NULL DEFAULT 0,
  IsUserInsert BIT(1) NOT NULL DEFAULT 0, DefaultValue NVARCHAR(1000), FieldTs LONGTEXT, InsertUserId NVARCHAR(50),
  InsertTime DATETIME, LastUpdateTime DATETIME, OrderNum INT NOT NULL DEFAULT 0, IsMustFill INT NOT NULL DEFAULT 0,
  IsShowAdd BIT(1) NOT NULL DEFAULT 0, IsShowManage BIT(1) NOT NULL DEFAULT 0, KEY (ModelId)
);
CREATE TABLE IF NOT EXISTS CustomForm (
  CustomFormId INT AUTO_INCREMENT PRIMARY KEY,
  CustomFormModelId INT NOT NULL DEFAULT 0, FormName NVARCHAR(255), FormDesc NVARCHAR(1000), SuccessPrompt NVARCHAR(1000),
  ButtonName NVARCHAR(100), NeedValidateCode BIT(1) NOT NULL DEFAULT 0, StartTime DATETIME, EndTime DATETIME,
  limitUserId NVARCHAR(1000), limitNum INT NOT NULL DEFAULT 0, NeedLogin BIT(1) NOT NULL DEFAULT 0,
  isShowLimit BIT(1) NOT NULL DEFAULT 0, IsShowVoteResult BIT(1) NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS SuperLabel (
  SuperId INT AUTO_INCREMENT PRIMARY KEY,
  SuperName NVARCHAR(255), SuperTag NVARCHAR(255), SuperType INT, FatherSuperId INT, SuperDes NVARCHAR(1000),
  DataBaseConn BIT(1) NOT NULL DEFAULT 0, HostTable NVARCHAR(255), SuperLink NVARCHAR(1000), SqlComm LONGTEXT, Fields LONGTEXT,
  AddTime DATETIME, ShowOrder INT NOT NULL DEFAULT 0, IsIn BIT(1) NOT NULL DEFAULT 0, IsModelTable INT NOT NULL DEFAULT 0,
  InDataBase NVARCHAR(1000)
);
-- UserGroupModelField: the columns are named as GetModel reads them (ModelId, Name, Title, Tips,
-- Required, IsUsed, DefaultValue, Explain, MaxLength, Retract, IsSearch, -, Items); GetModel reads
-- Items when Lcqt15U7Ygfn is not 0, and no call writes Lcqt15U7Ygfn.
CREATE TABLE IF NOT EXISTS UserGroupModelField (
  FieldId INT AUTO_INCREMENT PRIMARY KEY,
  Lcqt123jnJPTZ INT, Lcqt123zYymQ NVARCHAR(255), Lcqt12gDqphMN NVARCHAR(255), Lcqt123UYIwur NVARCHAR(1000),
  Lcqt12FIDhYd BIT(1) NOT NULL DEFAULT 0, cck9uYOX BIT(1) NOT NULL DEFAULT 0, Lcqt12Y9tqTx NVARCHAR(1000), `Explain` NVARCHAR(1000),
  Lcqt12bsZQqt INT, Lcqt123Vxzqcs BIT(1) NOT NULL DEFAULT 0, Lcqt123natHKy BIT(1) NOT NULL DEFAULT 0, Lcqt15U7Ygfn INT,
  Lcqt12BosFUA LONGTEXT, FieldSort DATETIME, KEY (Lcqt123jnJPTZ)
);

DELIMITER //

-- ---- InfoModel ----

CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_Insert(ModelName NVARCHAR(255), ModelDesc NVARCHAR(1000), TableName NVARCHAR(255),
  UploadPath NVARCHAR(255), SpaceSize NVARCHAR(50), IsHtml BIT(1), ModelHtml BIT(1), OrderID INT, SiteId INT)
BEGIN
  DECLARE id INT;
  INSERT INTO InfoModel (ModelName, ModelDesc, TableName, UploadPath, SpaceSize, IsHtml, ModelHtml, OrderID, SiteId)
  VALUES (ModelName, ModelDesc, TableName, UploadPath, SpaceSize, IFNULL(IsHtml, 0), IFNULL(ModelHtml, 0), IFNULL(OrderID, 0), IFNULL(SiteId, 0));
  SET id = LAST_INSERT_ID();
  SELECT id;
END //

CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_Update(ModelId INT, ModelName NVARCHAR(255), ModelDesc NVARCHAR(1000), TableName NVARCHAR(255),
  UploadPath NVARCHAR(255), SpaceSize NVARCHAR(50), IsHtml BIT(1), ModelHtml BIT(1), OrderID INT, SiteId INT)
BEGIN
  UPDATE InfoModel m SET m.ModelName = ModelName, m.ModelDesc = ModelDesc, m.TableName = TableName, m.UploadPath = UploadPath,
    m.SpaceSize = SpaceSize, m.IsHtml = IFNULL(IsHtml, 0), m.ModelHtml = IFNULL(ModelHtml, 0), m.OrderID = IFNULL(OrderID, 0),
    m.SiteId = IFNULL(SiteId, 0)
  WHERE m.ModelId = ModelId;
END //

-- the model and its fields
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_Delete(ModelId INT)
BEGIN
  DELETE f FROM ModelField f WHERE f.ModelId = ModelId;
  DELETE m FROM InfoModel m WHERE m.ModelId = ModelId;
END //

CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_Exist(ModelId INT)
BEGIN
  SELECT m.* FROM InfoModel m WHERE m.ModelId = ModelId;
END //

CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_GetList()
BEGIN
  SELECT m.* FROM InfoModel m ORDER BY m.OrderID, m.ModelId;
END //

-- @ModelHtml comes as text ('true'/'false', '1'/'0'), as SQL Server converts it to bit
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_Update_ModelHtml(ModelHtml NVARCHAR(50), ModelId INT)
BEGIN
  UPDATE InfoModel m SET m.ModelHtml = LOWER(TRIM(ModelHtml)) IN ('true', '1') WHERE m.ModelId = ModelId;
END //

-- 1 when no table of that name exists yet
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_CheckTableValidate(TableName NVARCHAR(255))
BEGIN
  DECLARE valid INT DEFAULT 1;
  IF EXISTS (SELECT 1 FROM information_schema.TABLES t WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_NAME = TableName) THEN
    SET valid = 0;
  END IF;
  SELECT valid;
END //

-- 1 when a column (of a channel) keeps its infos in the model's table
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_CheckExistsChannel(ModelId INT)
BEGIN
  DECLARE used INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM `Column` c JOIN InfoModel m ON c.ActionTable = m.TableName WHERE m.ModelId = ModelId) THEN
    SET used = 1;
  END IF;
  SELECT used;
END //

-- 1 when no model uses that upload path yet
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_CheckUploadPath(UploadPath NVARCHAR(255))
BEGIN
  DECLARE valid INT DEFAULT 1;
  IF EXISTS (SELECT 1 FROM InfoModel m WHERE m.UploadPath = UploadPath) THEN
    SET valid = 0;
  END IF;
  SELECT valid;
END //

-- rows of a model table; @whereStr is a condition (may be empty)
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_GetInfoCount(TableName NVARCHAR(255), whereStr NVARCHAR(4000))
BEGIN
  DECLARE n INT;
  SET @sql = CONCAT('SELECT COUNT(*) INTO @n FROM `', REPLACE(TableName, '`', '``'), '`',
    IF(IFNULL(whereStr, '') = '', '', CONCAT(' WHERE ', whereStr)));
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
  SET n = @n;
  SELECT n;
END //

-- @ModelId: model ids, comma separated
CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_Out(ModelId NVARCHAR(4000))
BEGIN
  SELECT m.* FROM InfoModel m WHERE FIND_IN_SET(m.ModelId, ModelId) ORDER BY m.ModelId;
END //

CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_OutField(ModelId NVARCHAR(4000))
BEGIN
  SELECT f.* FROM ModelField f WHERE FIND_IN_SET(f.ModelId, ModelId) ORDER BY f.ModelId, f.OrderNum, f.FieldId;
END //

CREATE OR REPLACE PROCEDURE M_CMS_Content_Model_GetTypeChar(ModelId INT)
BEGIN
  SELECT f.FieldId, f.FieldName, f.FieldType, f.DefaultValue FROM ModelField f WHERE f.ModelId = ModelId ORDER BY f.OrderNum, f.FieldId;
END //

-- a model's table with its basic fields only (ModelSort 1, 2: product; 3: basic content); the
-- model's own fields are added by ModelField.AddField
CREATE OR REPLACE PROCEDURE M_CMS_BasicContent_Add(TableName NVARCHAR(255))
BEGIN
  SET @sql = CONCAT('CREATE TABLE IF NOT EXISTS `', REPLACE(TableName, '`', '``'), '` (ID INT AUTO_INCREMENT PRIMARY KEY, ',
    'ClassId INT, Title NVARCHAR(255), Content LONGTEXT, AddTime DATETIME DEFAULT now(), Status INT NOT NULL DEFAULT 0)');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

CREATE OR REPLACE PROCEDURE M_CMS_Product_Add_OldVersion(TableName NVARCHAR(255))
BEGIN
  SET @sql = CONCAT('CREATE TABLE IF NOT EXISTS `', REPLACE(TableName, '`', '``'), '` (ID INT AUTO_INCREMENT PRIMARY KEY, ',
    'ClassId INT, Title NVARCHAR(255), Price DECIMAL(18,2), ImgUrl NVARCHAR(255), Content LONGTEXT, ',
    'AddTime DATETIME DEFAULT now(), Status INT NOT NULL DEFAULT 0)');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

CREATE OR REPLACE PROCEDURE M_CMS_ProductTwo_Add(TableName NVARCHAR(255))
BEGIN
  CALL M_CMS_Product_Add_OldVersion(TableName);
END //

-- ---- ModelField ----

CREATE OR REPLACE PROCEDURE M_C_ModelField_Add(ModelId INT, FieldName NVARCHAR(255), FieldEnName NVARCHAR(255), FieldType NVARCHAR(100),
  IsSys INT, IsUserInsert BIT(1), DefaultValue NVARCHAR(1000), FieldTs LONGTEXT, InsertTime DATETIME, OrderNum INT,
  IsMustFill INT, IsShowAdd BIT(1), IsShowManage BIT(1))
BEGIN
  DECLARE id INT;
  INSERT INTO ModelField (ModelId, FieldName, FieldEnName, FieldType, IsSys, IsUserInsert, DefaultValue, FieldTs, InsertTime,
    LastUpdateTime, OrderNum, IsMustFill, IsShowAdd, IsShowManage)
  VALUES (ModelId, FieldName, FieldEnName, FieldType, IFNULL(IsSys, 0), IFNULL(IsUserInsert, 0), DefaultValue, FieldTs, InsertTime,
    InsertTime, IFNULL(OrderNum, 0), IFNULL(IsMustFill, 0), IFNULL(IsShowAdd, 0), IFNULL(IsShowManage, 0));
  SET id = LAST_INSERT_ID();
  SELECT id;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_AddYZ(ModelId INT, FieldName NVARCHAR(255), FieldEnName NVARCHAR(255), FieldType NVARCHAR(100),
  IsSys INT, IsUserInsert BIT(1), DefaultValue NVARCHAR(1000), FieldTs LONGTEXT, InsertTime DATETIME, OrderNum INT,
  IsMustFill INT, IsShowAdd BIT(1), IsShowManage BIT(1))
BEGIN
  CALL M_C_ModelField_Add(ModelId, FieldName, FieldEnName, FieldType, IsSys, IsUserInsert, DefaultValue, FieldTs, InsertTime, OrderNum,
    IsMustFill, IsShowAdd, IsShowManage);
END //

-- adds column @FieldName of type @FieldType (a SQL Server type name; ntext and nvarchar(max) become LONGTEXT)
CREATE OR REPLACE PROCEDURE M_C_ModelField_AddField(TableName NVARCHAR(255), FieldName NVARCHAR(255), FieldType NVARCHAR(100), DefaultValue NVARCHAR(1000))
BEGIN
  SET @sql = CONCAT('ALTER TABLE `', REPLACE(TableName, '`', '``'), '` ADD `', REPLACE(FieldName, '`', '``'), '` ',
    IF(LOWER(FieldType) IN ('ntext', 'nvarchar(max)'), 'LONGTEXT', FieldType),
    IF(IFNULL(DefaultValue, '') = '', '', CONCAT(' DEFAULT ', QUOTE(DefaultValue))));
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_AddFieldYZ(TableName NVARCHAR(255), FieldName NVARCHAR(255), FieldType NVARCHAR(100), DefaultValue NVARCHAR(1000))
BEGIN
  CALL M_C_ModelField_AddField(TableName, FieldName, FieldType, DefaultValue);
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_Del(FieldId INT)
BEGIN
  DELETE f FROM ModelField f WHERE f.FieldId = FieldId;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_DelField(TableName NVARCHAR(255), FieldName NVARCHAR(255))
BEGIN
  SET @sql = CONCAT('ALTER TABLE `', REPLACE(TableName, '`', '``'), '` DROP COLUMN `', REPLACE(FieldName, '`', '``'), '`');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

-- sets the column's default (drops it when empty)
CREATE OR REPLACE PROCEDURE M_C_ModelField_UpdateFieldDefault(TableName NVARCHAR(255), FieldName NVARCHAR(255), DefaultValue NVARCHAR(1000))
BEGIN
  SET @sql = CONCAT('ALTER TABLE `', REPLACE(TableName, '`', '``'), '` ALTER COLUMN `', REPLACE(FieldName, '`', '``'), '` ',
    IF(IFNULL(DefaultValue, '') = '', 'DROP DEFAULT', CONCAT('SET DEFAULT ', QUOTE(DefaultValue))));
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetAllTable()
BEGIN
  SELECT t.TABLE_NAME AS name FROM information_schema.TABLES t
  WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_TYPE = 'BASE TABLE' ORDER BY t.TABLE_NAME;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetTableAllField(TableName NVARCHAR(255))
BEGIN
  SELECT c.COLUMN_NAME AS name FROM information_schema.COLUMNS c
  WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = TableName ORDER BY c.ORDINAL_POSITION;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetTableAllFieldAndType(TableName NVARCHAR(255))
BEGIN
  SELECT c.COLUMN_NAME AS name, c.DATA_TYPE AS type FROM information_schema.COLUMNS c
  WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = TableName ORDER BY c.ORDINAL_POSITION;
END //

-- the columns of the model's table (called as given SQL: exec M_C_Model_GetModelTableField '<ModelId>')
CREATE OR REPLACE PROCEDURE M_C_Model_GetModelTableField(ModelId INT)
BEGIN
  DECLARE tableName NVARCHAR(255);
  SELECT m.TableName INTO tableName FROM InfoModel m WHERE m.ModelId = ModelId;
  SELECT c.COLUMN_NAME AS name, c.DATA_TYPE AS type FROM information_schema.COLUMNS c
  WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = tableName ORDER BY c.ORDINAL_POSITION;
END //

-- a row when the column exists
CREATE OR REPLACE PROCEDURE M_C_ModelField_IsNotField(TableName NVARCHAR(255), FieldName NVARCHAR(255))
BEGIN
  SELECT c.COLUMN_NAME AS name FROM information_schema.COLUMNS c
  WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = TableName AND c.COLUMN_NAME = FieldName;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_IsNotFieldYZ(TableName NVARCHAR(255), FieldName NVARCHAR(255))
BEGIN
  CALL M_C_ModelField_IsNotField(TableName, FieldName);
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetList(ModelId INT)
BEGIN
  SELECT f.* FROM ModelField f WHERE f.ModelId = ModelId ORDER BY f.OrderNum, f.FieldId;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetListYZ(ModelId INT)
BEGIN
  CALL M_C_ModelField_GetList(ModelId);
END //

-- @FieldOrder: field ids, comma separated, in their order
CREATE OR REPLACE PROCEDURE M_C_ModelField_GetListF(FieldOrder NVARCHAR(4000))
BEGIN
  SELECT f.* FROM ModelField f WHERE FIND_IN_SET(f.FieldId, FieldOrder) ORDER BY FIND_IN_SET(f.FieldId, FieldOrder);
END //

-- @ColIdStr: field ids, comma separated
CREATE OR REPLACE PROCEDURE M_C_ModelField_GetListCol(ModelId INT, ColIdStr NVARCHAR(4000))
BEGIN
  SELECT f.FieldId, f.FieldName FROM ModelField f
  WHERE f.ModelId = ModelId AND FIND_IN_SET(f.FieldId, ColIdStr) ORDER BY FIND_IN_SET(f.FieldId, ColIdStr);
END //

-- the fields with their model's name and table
CREATE OR REPLACE PROCEDURE M_C_ModelField_GetListModel(ModelId INT)
BEGIN
  SELECT f.*, m.ModelName, m.TableName FROM ModelField f JOIN InfoModel m ON m.ModelId = f.ModelId
  WHERE f.ModelId = ModelId ORDER BY f.OrderNum, f.FieldId;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetListModelYZ(ModelId INT)
BEGIN
  CALL M_C_ModelField_GetListModel(ModelId);
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetModel(FieldId INT)
BEGIN
  SELECT f.* FROM ModelField f WHERE f.FieldId = FieldId;
END //

-- @FieldStr: field names, comma separated
CREATE OR REPLACE PROCEDURE M_C_ModelField_GetListInField(FieldStr NVARCHAR(4000))
BEGIN
  SELECT f.* FROM ModelField f WHERE FIND_IN_SET(f.FieldName, FieldStr) ORDER BY f.ModelId, f.OrderNum, f.FieldId;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_GetSearchField(ModelId INT)
BEGIN
  SELECT f.FieldId, f.FieldName, f.FieldType FROM ModelField f WHERE f.ModelId = ModelId ORDER BY f.OrderNum, f.FieldId;
END //

-- the fields shown in the manage list
CREATE OR REPLACE PROCEDURE M_C_ModelField_GetSelectPropertyTrue(ModelId INT)
BEGIN
  SELECT f.* FROM ModelField f WHERE f.ModelId = ModelId AND f.IsShowManage = 1 ORDER BY f.OrderNum, f.FieldId;
END //

-- @MoveType 'up' or 'down': swaps OrderNum with the next field of the model in that direction
CREATE OR REPLACE PROCEDURE M_C_ModelField_Move(ModelId INT, FieldId INT, MoveType NVARCHAR(20))
BEGIN
  DECLARE cur INT;
  DECLARE otherId INT;
  DECLARE otherNum INT;
  SELECT f.OrderNum INTO cur FROM ModelField f WHERE f.FieldId = FieldId AND f.ModelId = ModelId;
  IF LOWER(MoveType) = 'up' THEN
    SELECT f.FieldId, f.OrderNum INTO otherId, otherNum FROM ModelField f
    WHERE f.ModelId = ModelId AND f.OrderNum < cur ORDER BY f.OrderNum DESC LIMIT 1;
  ELSEIF LOWER(MoveType) = 'down' THEN
    SELECT f.FieldId, f.OrderNum INTO otherId, otherNum FROM ModelField f
    WHERE f.ModelId = ModelId AND f.OrderNum > cur ORDER BY f.OrderNum LIMIT 1;
  END IF;
  IF otherId IS NOT NULL THEN
    UPDATE ModelField f SET f.OrderNum = otherNum WHERE f.FieldId = FieldId;
    UPDATE ModelField f SET f.OrderNum = cur WHERE f.FieldId = otherId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE M_C_ModelField_Update(FieldId INT, ModelId INT, FieldName NVARCHAR(255), FieldEnName NVARCHAR(255), IsSys INT,
  IsUserInsert BIT(1), FieldTs LONGTEXT, LastUpdateTime DATETIME, OrderNum INT, IsMustFill INT, IsShowAdd BIT(1), IsShowManage BIT(1))
BEGIN
  UPDATE ModelField f SET f.ModelId = ModelId, f.FieldName = FieldName, f.FieldEnName = FieldEnName, f.IsSys = IFNULL(IsSys, 0),
    f.IsUserInsert = IFNULL(IsUserInsert, 0), f.FieldTs = FieldTs, f.LastUpdateTime = LastUpdateTime, f.OrderNum = IFNULL(OrderNum, 0),
    f.IsMustFill = IFNULL(IsMustFill, 0), f.IsShowAdd = IFNULL(IsShowAdd, 0), f.IsShowManage = IFNULL(IsShowManage, 0)
  WHERE f.FieldId = FieldId;
END //

-- ---- CustomForm ----

-- @CustomFormId is sent but the new form takes the next id
CREATE OR REPLACE PROCEDURE P_CommonModel_CustomForm_Add(CustomFormId INT, FormName NVARCHAR(255), FormDesc NVARCHAR(1000),
  SuccessPrompt NVARCHAR(1000), ButtonName NVARCHAR(100), NeedValidateCode BIT(1), StartTime DATETIME, EndTime DATETIME,
  limitUserId NVARCHAR(1000), limitNum INT, NeedLogin BIT(1), isShowLimit BIT(1), IsShowVoteResult BIT(1))
BEGIN
  DECLARE id INT;
  INSERT INTO CustomForm (FormName, FormDesc, SuccessPrompt, ButtonName, NeedValidateCode, StartTime, EndTime, limitUserId, limitNum,
    NeedLogin, isShowLimit, IsShowVoteResult)
  VALUES (FormName, FormDesc, SuccessPrompt, ButtonName, IFNULL(NeedValidateCode, 0), StartTime, EndTime, limitUserId, IFNULL(limitNum, 0),
    IFNULL(NeedLogin, 0), IFNULL(isShowLimit, 0), IFNULL(IsShowVoteResult, 0));
  SET id = LAST_INSERT_ID();
  SELECT id;
END //

CREATE OR REPLACE PROCEDURE P_CommonModel_CustomForm_Update(CustomFormId INT, FormName NVARCHAR(255), FormDesc NVARCHAR(1000),
  SuccessPrompt NVARCHAR(1000), ButtonName NVARCHAR(100), NeedValidateCode BIT(1), StartTime DATETIME, EndTime DATETIME,
  limitUserId NVARCHAR(1000), limitNum INT, NeedLogin BIT(1), isShowLimit BIT(1), IsShowVoteResult BIT(1), CustomFormModelId INT)
BEGIN
  UPDATE CustomForm c SET c.FormName = FormName, c.FormDesc = FormDesc, c.SuccessPrompt = SuccessPrompt, c.ButtonName = ButtonName,
    c.NeedValidateCode = IFNULL(NeedValidateCode, 0), c.StartTime = StartTime, c.EndTime = EndTime, c.limitUserId = limitUserId,
    c.limitNum = IFNULL(limitNum, 0), c.NeedLogin = IFNULL(NeedLogin, 0), c.isShowLimit = IFNULL(isShowLimit, 0),
    c.IsShowVoteResult = IFNULL(IsShowVoteResult, 0), c.CustomFormModelId = IFNULL(CustomFormModelId, 0)
  WHERE c.CustomFormId = CustomFormId;
END //

CREATE OR REPLACE PROCEDURE P_CommonModel_CustomForm_Del(CustomFormId INT)
BEGIN
  DELETE c FROM CustomForm c WHERE c.CustomFormId = CustomFormId;
END //

CREATE OR REPLACE PROCEDURE P_CommonModel_CustomForm_Sel(CustomFormId INT)
BEGIN
  SELECT c.* FROM CustomForm c WHERE c.CustomFormId = CustomFormId;
END //

CREATE OR REPLACE PROCEDURE P_CommonModel_CustomForm_GetAll()
BEGIN
  SELECT c.* FROM CustomForm c ORDER BY c.CustomFormId;
END //

-- the form's own table: one row per submission (UId: the user who sent it); its fields are added by CustomFormField
CREATE OR REPLACE PROCEDURE P_CommonModel_CustomTable_Update(TableName NVARCHAR(255))
BEGIN
  SET @sql = CONCAT('CREATE TABLE IF NOT EXISTS `', REPLACE(TableName, '`', '``'), '` (ID INT AUTO_INCREMENT PRIMARY KEY, ',
    'UId INT NOT NULL DEFAULT 0, AddTime DATETIME DEFAULT now())');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

-- submissions of user @UId in the form's table
CREATE OR REPLACE PROCEDURE P_CommonModel_CustomForm_GetFormSubmit(TableName NVARCHAR(255), UId INT)
BEGIN
  DECLARE n INT;
  SET @sql = CONCAT('SELECT COUNT(*) INTO @n FROM `', REPLACE(TableName, '`', '``'), '` WHERE UId = ?');
  SET @uid = UId;
  PREPARE stmt FROM @sql;
  EXECUTE stmt USING @uid;
  DEALLOCATE PREPARE stmt;
  SET n = @n;
  SELECT n AS SubmitNum;
END //

-- ---- SuperLabel ----

CREATE OR REPLACE PROCEDURE proc_SuperLabel_Add(SuperName NVARCHAR(255), SuperTag NVARCHAR(255), SuperType INT, FatherSuperId INT,
  SuperDes NVARCHAR(1000), DataBaseConn BIT(1), HostTable NVARCHAR(255), SuperLink NVARCHAR(1000), SqlComm LONGTEXT, Fields LONGTEXT,
  AddTime DATETIME, ShowOrder INT, IsIn BIT(1), IsModelTable INT, InDataBase NVARCHAR(1000))
BEGIN
  INSERT INTO SuperLabel (SuperName, SuperTag, SuperType, FatherSuperId, SuperDes, DataBaseConn, HostTable, SuperLink, SqlComm, Fields,
    AddTime, ShowOrder, IsIn, IsModelTable, InDataBase)
  VALUES (SuperName, SuperTag, SuperType, FatherSuperId, SuperDes, IFNULL(DataBaseConn, 0), HostTable, SuperLink, SqlComm, Fields,
    AddTime, IFNULL(ShowOrder, 0), IFNULL(IsIn, 0), IFNULL(IsModelTable, 0), InDataBase);
END //

CREATE OR REPLACE PROCEDURE proc_SuperLabel_Update(SuperId INT, SuperName NVARCHAR(255), SuperTag NVARCHAR(255), SuperType INT,
  FatherSuperId INT, SuperDes NVARCHAR(1000), DataBaseConn BIT(1), HostTable NVARCHAR(255), SuperLink NVARCHAR(1000), SqlComm LONGTEXT,
  Fields LONGTEXT, AddTime DATETIME, ShowOrder INT, IsModelTable INT, IsIn BIT(1), InDataBase NVARCHAR(1000))
BEGIN
  UPDATE SuperLabel s SET s.SuperName = SuperName, s.SuperTag = SuperTag, s.SuperType = SuperType, s.FatherSuperId = FatherSuperId,
    s.SuperDes = SuperDes, s.DataBaseConn = IFNULL(DataBaseConn, 0), s.HostTable = HostTable, s.SuperLink = SuperLink,
    s.SqlComm = SqlComm, s.Fields = Fields, s.AddTime = AddTime, s.ShowOrder = IFNULL(ShowOrder, 0),
    s.IsModelTable = IFNULL(IsModelTable, 0), s.IsIn = IFNULL(IsIn, 0), s.InDataBase = InDataBase
  WHERE s.SuperId = SuperId;
END //

CREATE OR REPLACE PROCEDURE proc_SuperLabel_Delete(SuperId INT)
BEGIN
  DELETE s FROM SuperLabel s WHERE s.SuperId = SuperId;
END //

CREATE OR REPLACE PROCEDURE proc_SuperLabel_GetRecord(SuperId INT)
BEGIN
  SELECT s.* FROM SuperLabel s WHERE s.SuperId = SuperId;
END //

-- one page of labels, then the number of all labels
CREATE OR REPLACE PROCEDURE proc_SuperLabel_GetRecordList(currPage INT, pageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (currPage - 1) * pageSize;
  DECLARE recordCount INT;
  SELECT s.* FROM SuperLabel s ORDER BY s.ShowOrder, s.SuperId LIMIT skip, pageSize;
  SELECT COUNT(*) INTO recordCount FROM SuperLabel;
  SELECT recordCount;
END //

-- the number of labels of that name
CREATE OR REPLACE PROCEDURE proc_SuperLabel_CheckName(Name NVARCHAR(255))
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM SuperLabel s WHERE s.SuperName = Name;
  SELECT n;
END //

CREATE OR REPLACE PROCEDURE proc_SuperLabel_GetSuperIdByName(SuperName NVARCHAR(255))
BEGIN
  SELECT s.SuperId FROM SuperLabel s WHERE s.SuperName = SuperName ORDER BY s.SuperId LIMIT 1;
END //

-- 1 when the table is an info model's table
CREATE OR REPLACE PROCEDURE proc_SuperLabel_IsModelTable(TableName NVARCHAR(255))
BEGIN
  DECLARE r INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM InfoModel m WHERE m.TableName = TableName) THEN
    SET r = 1;
  END IF;
  SELECT r;
END //

-- @InSuperId: label ids, comma separated
CREATE OR REPLACE PROCEDURE proc_SuperLabel_Out(InSuperId NVARCHAR(4000))
BEGIN
  SELECT s.* FROM SuperLabel s WHERE FIND_IN_SET(s.SuperId, InSuperId) ORDER BY s.SuperId;
END //

-- ---- UserGroupModelField (names as the code sends and reads them) ----

-- Add: Lcqt123Xm = ModelId
CREATE OR REPLACE PROCEDURE Lcqt12wIThoQi(Lcqt123Xm INT, Lcqt123zYymQ NVARCHAR(255), Lcqt12gDqphMN NVARCHAR(255), Lcqt123UYIwur NVARCHAR(1000),
  Lcqt123FIDhYd BIT(1), Lcqt123Vxzqcs BIT(1), Lcqt123DjTbkU NVARCHAR(1000), Lcqt123BosFUA LONGTEXT, Lcqt123VAWVkq BIT(1),
  Lcqt123natHKy BIT(1), Lcqt123JnjYlA DATETIME)
BEGIN
  INSERT INTO UserGroupModelField (Lcqt123jnJPTZ, Lcqt123zYymQ, Lcqt12gDqphMN, Lcqt123UYIwur, Lcqt12FIDhYd, Lcqt123Vxzqcs, Lcqt12Y9tqTx,
    Lcqt12BosFUA, cck9uYOX, Lcqt123natHKy, FieldSort)
  VALUES (Lcqt123Xm, Lcqt123zYymQ, Lcqt12gDqphMN, Lcqt123UYIwur, IFNULL(Lcqt123FIDhYd, 0), IFNULL(Lcqt123Vxzqcs, 0), Lcqt123DjTbkU,
    Lcqt123BosFUA, IFNULL(Lcqt123VAWVkq, 0), IFNULL(Lcqt123natHKy, 0), Lcqt123JnjYlA);
END //

-- Update: Lcqt123Xm = FieldId, Lcqt123jnJPTZ = ModelId
CREATE OR REPLACE PROCEDURE Lcqt123AHpC0k(Lcqt123Xm INT, Lcqt123jnJPTZ INT, Lcqt12gDqphMN NVARCHAR(255), Lcqt123UYIwur NVARCHAR(1000),
  Lcqt123FIDhYd BIT(1), Lcqt123Vxzqcs BIT(1), Lcqt123BosFUA LONGTEXT, Lcqt123VAWVkq BIT(1), Lcqt123natHKy BIT(1), Lcqt123JnjYlA DATETIME)
BEGIN
  UPDATE UserGroupModelField u SET u.Lcqt123jnJPTZ = Lcqt123jnJPTZ, u.Lcqt12gDqphMN = Lcqt12gDqphMN, u.Lcqt123UYIwur = Lcqt123UYIwur,
    u.Lcqt12FIDhYd = IFNULL(Lcqt123FIDhYd, 0), u.Lcqt123Vxzqcs = IFNULL(Lcqt123Vxzqcs, 0), u.Lcqt12BosFUA = Lcqt123BosFUA,
    u.cck9uYOX = IFNULL(Lcqt123VAWVkq, 0), u.Lcqt123natHKy = IFNULL(Lcqt123natHKy, 0), u.FieldSort = Lcqt123JnjYlA
  WHERE u.FieldId = Lcqt123Xm;
END //

-- Del: Lcqt123Xm = FieldId
CREATE OR REPLACE PROCEDURE Lcqt123cwALCn(Lcqt123Xm INT)
BEGIN
  DELETE u FROM UserGroupModelField u WHERE u.FieldId = Lcqt123Xm;
END //

-- GetModel: Lcqt123Xm = FieldId; Lcqt123ocKZbn is sent as 1
CREATE OR REPLACE PROCEDURE Lcqt12CLGvxi(Lcqt123Xm INT, Lcqt123ocKZbn INT)
BEGIN
  SELECT u.* FROM UserGroupModelField u WHERE u.FieldId = Lcqt123Xm;
END //

-- GetList: the model's fields (Lcqt123Xm = ModelId)
CREATE OR REPLACE PROCEDURE Lcqt12YUSVbF(Lcqt123Xm INT)
BEGIN
  SELECT u.* FROM UserGroupModelField u WHERE u.Lcqt123jnJPTZ = Lcqt123Xm ORDER BY u.FieldSort, u.FieldId;
END //

-- GetIsUserList: the model's fields in use
CREATE OR REPLACE PROCEDURE Lcqt12YkrtOG(Lcqt123Xm INT)
BEGIN
  SELECT u.* FROM UserGroupModelField u WHERE u.Lcqt123jnJPTZ = Lcqt123Xm AND u.cck9uYOX = 1 ORDER BY u.FieldSort, u.FieldId;
END //

-- GetSelectPropertyTrue: the model's search fields
CREATE OR REPLACE PROCEDURE Lcqt12B2Q9aV(Lcqt123Xm INT)
BEGIN
  SELECT u.* FROM UserGroupModelField u WHERE u.Lcqt123jnJPTZ = Lcqt123Xm AND u.Lcqt123natHKy = 1 ORDER BY u.FieldSort, u.FieldId;
END //

-- GetTitleList: the model's field names and titles
CREATE OR REPLACE PROCEDURE Lcqt12wByTi8(Lcqt123Xm INT)
BEGIN
  SELECT u.FieldId, u.Lcqt123zYymQ, u.Lcqt12gDqphMN FROM UserGroupModelField u WHERE u.Lcqt123jnJPTZ = Lcqt123Xm ORDER BY u.FieldSort, u.FieldId;
END //

-- MoveField: Lcqt123Xm = ModelId, Lcqt123ocKZbn = FieldId, Lcqt123V85jHZ = 'up' or 'down'; swaps FieldSort with the next field that way
CREATE OR REPLACE PROCEDURE Lcqt123vydgeN(Lcqt123Xm INT, Lcqt123ocKZbn INT, Lcqt123V85jHZ NVARCHAR(20))
BEGIN
  DECLARE cur DATETIME;
  DECLARE otherId INT;
  DECLARE otherSort DATETIME;
  SELECT u.FieldSort INTO cur FROM UserGroupModelField u WHERE u.FieldId = Lcqt123ocKZbn AND u.Lcqt123jnJPTZ = Lcqt123Xm;
  IF LOWER(Lcqt123V85jHZ) = 'up' THEN
    SELECT u.FieldId, u.FieldSort INTO otherId, otherSort FROM UserGroupModelField u
    WHERE u.Lcqt123jnJPTZ = Lcqt123Xm AND u.FieldSort < cur ORDER BY u.FieldSort DESC LIMIT 1;
  ELSEIF LOWER(Lcqt123V85jHZ) = 'down' THEN
    SELECT u.FieldId, u.FieldSort INTO otherId, otherSort FROM UserGroupModelField u
    WHERE u.Lcqt123jnJPTZ = Lcqt123Xm AND u.FieldSort > cur ORDER BY u.FieldSort LIMIT 1;
  END IF;
  IF otherId IS NOT NULL THEN
    UPDATE UserGroupModelField u SET u.FieldSort = otherSort WHERE u.FieldId = Lcqt123ocKZbn;
    UPDATE UserGroupModelField u SET u.FieldSort = cur WHERE u.FieldId = otherId;
  END IF;
END //

-- ---- ExtendContent ----

-- an extend table: ChID, ColID, InfoID, EContent01..EContent35 and Bit
CREATE OR REPLACE PROCEDURE Proc_ExtendContentTable_Add(TableName NVARCHAR(50))
BEGIN
  DECLARE i INT DEFAULT 1;
  SET @sql = CONCAT('CREATE TABLE IF NOT EXISTS `', REPLACE(TableName, '`', '``'), '` (ID INT AUTO_INCREMENT PRIMARY KEY, ',
    'ChID INT, ColID INT, InfoID INT, Bit BIT(1) NOT NULL DEFAULT 0');
  WHILE i <= 35 DO
    SET @sql = CONCAT(@sql, ', EContent', LPAD(i, 2, '0'), ' LONGTEXT');
    SET i = i + 1;
  END WHILE;
  SET @sql = CONCAT(@sql, ', KEY (InfoID))');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

CREATE OR REPLACE PROCEDURE Proc_ExtendContent(TableName NVARCHAR(50), ChId INT, ColId INT, InfoId INT)
BEGIN
  SET @sql = CONCAT('SELECT * FROM `', REPLACE(TableName, '`', '``'), '` WHERE ChID = ? AND ColID = ? AND InfoID = ?');
  SET @ch = ChId, @col = ColId, @info = InfoId;
  PREPARE stmt FROM @sql;
  EXECUTE stmt USING @ch, @col, @info;
  DEALLOCATE PREPARE stmt;
END //

-- by column (@FieldId: the column's id; @ChId, @ColId, @InfoId are 0) or by one info (@FieldId 0)
CREATE OR REPLACE PROCEDURE Proc_ExtendContent_Del(TableName NVARCHAR(50), ChId INT, ColId INT, InfoId INT, FieldId INT)
BEGIN
  IF FieldId <> 0 THEN
    SET @sql = CONCAT('DELETE FROM `', REPLACE(TableName, '`', '``'), '` WHERE ColID = ?');
    SET @col = FieldId;
    PREPARE stmt FROM @sql;
    EXECUTE stmt USING @col;
  ELSE
    SET @sql = CONCAT('DELETE FROM `', REPLACE(TableName, '`', '``'), '` WHERE ChID = ? AND ColID = ? AND InfoID = ?');
    SET @ch = ChId, @col = ColId, @info = InfoId;
    PREPARE stmt FROM @sql;
    EXECUTE stmt USING @ch, @col, @info;
  END IF;
  DEALLOCATE PREPARE stmt;
END //

DELIMITER ;
