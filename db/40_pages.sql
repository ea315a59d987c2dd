-- Page generation (005 Create), styles (StyleManager), label contents (LabelContent), the page
-- generation queue (TempTable), collection (Collection, CollectionAddress) and the user group
-- models (UserGroupModel).
CREATE TABLE IF NOT EXISTS Style (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  StyleName NVARCHAR(225), StylePath NVARCHAR(500), StyleContent LONGTEXT, ParentID INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS StyleSearch (
  ModelID INT PRIMARY KEY, Content LONGTEXT
);
CREATE TABLE IF NOT EXISTS LabelContent (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Name NVARCHAR(100), Description TEXT, Type INT, LabelCategoryId INT, IsPlan INT NOT NULL DEFAULT 0,
  Content LONGTEXT, ModelId INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TempTable (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ChannelID INT, ChannelName NVARCHAR(200), ChannelType NVARCHAR(6), RootID INT, ParentID INT,
  ParentPath VARCHAR(255), InfoID INT, InfoTitle NVARCHAR(20), IsSpecial INT, InfoType INT, KeyWord NVARCHAR(50),
  InfoHits INT, InfoStars INT, InfoDateTime DATETIME, InfoDateTimeCreated DATETIME, InfoChecked VARCHAR(255),
  InfoCheckedLevel INT, InfoHasImg BIT(1), InfoImgCount INT, InfoMovieCount INT, InfoFilesCount INT, InfoPow INT,
  InfoSortID INT, SubSiteID INT, RootChannelPath NVARCHAR(300), ChannelUrl VARCHAR(200), IsAccount BIT(1),
  IsDynamic BIT(1), IsMyList BIT(1), IsRecycle BIT(1), IsDel BIT(1), InfoUrl VARCHAR(300), InfoTitleFull NVARCHAR(300),
  IsSep BIT(1), InfoImg VARCHAR(200), InfoImgList LONGTEXT, InfoImgItem LONGTEXT, InfoAddUser NVARCHAR(50),
  InfoItemsCount INT, InfoCommCount INT, InfoSendClient BIT(1), InfoClickTime DATETIME, NewLevel INT
);
CREATE TABLE IF NOT EXISTS Collection (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  CollTitle NVARCHAR(255), CollDescribe NVARCHAR(1000), CollType INT, SpecialId NVARCHAR(255), CollAuthor NVARCHAR(255),
  CollSource NVARCHAR(255), CollxmlUrl NVARCHAR(500), CollMessage TEXT, CollAllUrl LONGTEXT, CollStartUrl LONGTEXT,
  CollEndUrl LONGTEXT, HTML LONGTEXT, WebCharSet NVARCHAR(50), ContentCharset NVARCHAR(50), CollContent LONGTEXT,
  ContentStart NVARCHAR(1000), ContentEnd NVARCHAR(1000), ContentDel NVARCHAR(1000), ContentFilter NVARCHAR(1000),
  ListEndCode NVARCHAR(1000), ComplexityFilterRule TEXT, State INT
);
-- Id: the collection the address belongs to
CREATE TABLE IF NOT EXISTS CollectionAddress (
  AddressId INT AUTO_INCREMENT PRIMARY KEY,
  Id INT NOT NULL, address NVARCHAR(1000), state BIT(1) NOT NULL DEFAULT 0, KEY (Id)
);
CREATE TABLE IF NOT EXISTS UserGroupModel (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ModelName NVARCHAR(255), TableName NVARCHAR(255), ModelContent NVARCHAR(1000), ModelType INT, ModelHtml LONGTEXT,
  CreateTime DATETIME, AllowIntegration BIT(1) NOT NULL DEFAULT 0, AllowLogon BIT(1) NOT NULL DEFAULT 0, UserGroupId INT
);
-- the "digg" count of an info (Create.GetDigCount, SetDigCount)
CREATE TABLE IF NOT EXISTS Dig (
  ModelID INT NOT NULL, InfoID INT NOT NULL, DigCount INT NOT NULL DEFAULT 0, PRIMARY KEY (ModelID, InfoID)
);
-- the info columns that Create reads from a content table (db/20_content.sql): InfoID, ColumnID, AddDate,
-- Summary and ReadCount are the article's Id, ClassId, AddTime, Zhaiyao and ViewCount
ALTER TABLE Sytavex_Article
  ADD COLUMN IF NOT EXISTS InfoID INT AS (Id) VIRTUAL, ADD COLUMN IF NOT EXISTS ColumnID INT AS (ClassId) VIRTUAL,
  ADD COLUMN IF NOT EXISTS AddDate DATETIME AS (AddTime) VIRTUAL, ADD COLUMN IF NOT EXISTS Summary VARCHAR(255) AS (Zhaiyao) VIRTUAL,
  ADD COLUMN IF NOT EXISTS ReadCount INT AS (ViewCount) VIRTUAL,
  ADD COLUMN IF NOT EXISTS ChannelID INT NOT NULL DEFAULT 0, ADD COLUMN IF NOT EXISTS SpecialID NVARCHAR(255),
  ADD COLUMN IF NOT EXISTS ChannelName NVARCHAR(100), ADD COLUMN IF NOT EXISTS ColumnName NVARCHAR(100),
  ADD COLUMN IF NOT EXISTS ReferenceID INT NOT NULL DEFAULT 0, ADD COLUMN IF NOT EXISTS FileName NVARCHAR(255),
  ADD COLUMN IF NOT EXISTS ClassPath NVARCHAR(255), ADD COLUMN IF NOT EXISTS Origin NVARCHAR(100),
  ADD COLUMN IF NOT EXISTS HtmlUrl NVARCHAR(255), ADD COLUMN IF NOT EXISTS EliteLevel INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS Editor NVARCHAR(100), ADD COLUMN IF NOT EXISTS ChannelIcon NVARCHAR(255),
  ADD COLUMN IF NOT EXISTS InefficientDate DATETIME, ADD COLUMN IF NOT EXISTS ModelType INT NOT NULL DEFAULT 1,
  ADD COLUMN IF NOT EXISTS UserName NVARCHAR(100), ADD COLUMN IF NOT EXISTS Into_ChannelID INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ExtField1 NVARCHAR(255), ADD COLUMN IF NOT EXISTS ExtField2 NVARCHAR(255),
  ADD COLUMN IF NOT EXISTS ExtField3 NVARCHAR(255), ADD COLUMN IF NOT EXISTS ExtNum1 INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ExtNum2 INT NOT NULL DEFAULT 0, ADD COLUMN IF NOT EXISTS SortID INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ClickCount INT NOT NULL DEFAULT 0;

DELIMITER //

-- ---- Create: the info lists of page generation, on the content table that @tableName names ----
-- dateStr: the time limit in days ('' or 0: none); typeStr, preWhe, proWhe: a flag column (> 0);
-- colIdStr, chIdStr: comma-separated ids; orderStr: an ORDER BY list (default InfoID DESC)

CREATE OR REPLACE FUNCTION DZ_DateWhere(dateStr NVARCHAR(50)) RETURNS VARCHAR(100)
  RETURN IF(dateStr REGEXP '^[0-9]+$' AND CAST(dateStr AS SIGNED) > 0,
    CONCAT(' AND AddDate >= NOW() - INTERVAL ', CAST(dateStr AS SIGNED), ' DAY'), '') //

CREATE OR REPLACE FUNCTION DZ_PropWhere(prop NVARCHAR(100)) RETURNS VARCHAR(200)
  RETURN IF(IFNULL(prop, '') = '', '', CONCAT(' AND `', REPLACE(prop, '`', '``'), '` > 0')) //

-- SELECT * FROM <table> WHERE 1 = 1 <whereSql> ORDER BY <orderStr> [LIMIT skip, size] (size NULL: all rows);
-- whereSql takes its values from the session variables @dz_*
CREATE OR REPLACE PROCEDURE DZ_Select(tableName NVARCHAR(255), whereSql TEXT, orderStr NVARCHAR(500), skip INT, size INT)
BEGIN
  SET @dz_sql = CONCAT('SELECT * FROM `', REPLACE(tableName, '`', '``'), '` WHERE 1 = 1', IFNULL(whereSql, ''),
    ' ORDER BY ', IF(IFNULL(orderStr, '') = '', 'InfoID DESC', orderStr),
    IF(size IS NULL, '', CONCAT(' LIMIT ', GREATEST(IFNULL(skip, 0), 0), ', ', GREATEST(size, 0))));
  PREPARE dz_stmt FROM @dz_sql;
  EXECUTE dz_stmt;
  DEALLOCATE PREPARE dz_stmt;
END //

CREATE OR REPLACE PROCEDURE DZ_Count(tableName NVARCHAR(255), whereSql TEXT, OUT num INT)
BEGIN
  SET @dz_sql = CONCAT('SELECT COUNT(*) INTO @dz_num FROM `', REPLACE(tableName, '`', '``'), '` WHERE 1 = 1', IFNULL(whereSql, ''));
  PREPARE dz_stmt FROM @dz_sql;
  EXECUTE dz_stmt;
  DEALLOCATE PREPARE dz_stmt;
  SET num = @dz_num;
END //

-- the top articles of a column
CREATE OR REPLACE PROCEDURE sp_DZ_GetArticle_Header(SelectCount INT, colid INT, isImg BIT(1))
BEGIN
  SELECT a.* FROM Sytavex_Article a WHERE a.ColumnID = colid AND a.IsTop = 1 AND (isImg = 0 OR a.IsImg = 1)
  ORDER BY a.AddDate DESC, a.Id DESC LIMIT SelectCount;
END //

-- the newest @count articles of each column of the channel (of @colIdStr only, when given)
CREATE OR REPLACE PROCEDURE sp_DZ_GetChannel_Column_InfoList(chId INT, `count` INT, colIdStr NVARCHAR(4000))
BEGIN
  SELECT x.* FROM (SELECT a.*, ROW_NUMBER() OVER (PARTITION BY a.ColumnID ORDER BY a.AddDate DESC, a.Id DESC) AS RowNo
    FROM Sytavex_Article a WHERE a.ColumnID IN (SELECT c.ColumnID FROM `Column` c WHERE c.ChannelID = chId)
    AND (IFNULL(colIdStr, '') = '' OR FIND_IN_SET(a.ColumnID, REPLACE(colIdStr, ' ', '')))) x
  WHERE x.RowNo <= `count` ORDER BY x.ColumnID, x.RowNo;
END //

-- the newest @colCount articles of each child column
CREATE OR REPLACE PROCEDURE sp_DZ_GetColumn_ChildCol_InfoList(colId INT, colCount INT)
BEGIN
  SELECT x.* FROM (SELECT a.*, ROW_NUMBER() OVER (PARTITION BY a.ColumnID ORDER BY a.AddDate DESC, a.Id DESC) AS RowNo
    FROM Sytavex_Article a WHERE a.ColumnID IN (SELECT c.ColumnID FROM `Column` c WHERE c.ParentID = colId)) x
  WHERE x.RowNo <= colCount ORDER BY x.ColumnID, x.RowNo;
END //

-- "Finally": published (Status > 0)
CREATE OR REPLACE PROCEDURE sp_DZ_GetChannel_FinallyInfoCount(tableName NVARCHAR(255), chidStr NVARCHAR(4000), dateStr NVARCHAR(50))
BEGIN
  DECLARE num INT;
  SET @dz_ids = REPLACE(chidStr, ' ', '');
  CALL DZ_Count(tableName, CONCAT(' AND Status > 0 AND FIND_IN_SET(ChannelID, @dz_ids)', DZ_DateWhere(dateStr)), num);
  SELECT num;
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetChannel_FinallyInfoList(tableName NVARCHAR(255), chIdStr NVARCHAR(4000), dateStr NVARCHAR(50),
  orderStr NVARCHAR(500), isPadding BIT(1), pageIndex INT, pageSize INT)
BEGIN
  SET @dz_ids = REPLACE(chIdStr, ' ', '');
  CALL DZ_Select(tableName, CONCAT(' AND Status > 0 AND FIND_IN_SET(ChannelID, @dz_ids)', DZ_DateWhere(dateStr)), orderStr,
    (pageIndex - 1) * pageSize, IF(isPadding, pageSize, NULL));
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetColumn_FinallyInfoCount(tableName NVARCHAR(255), colIdStr NVARCHAR(4000), dateStr NVARCHAR(50))
BEGIN
  DECLARE num INT;
  SET @dz_ids = REPLACE(colIdStr, ' ', '');
  CALL DZ_Count(tableName, CONCAT(' AND Status > 0 AND FIND_IN_SET(ColumnID, @dz_ids)', DZ_DateWhere(dateStr)), num);
  SELECT num;
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetColumn_FinallyInfoList(tableName NVARCHAR(255), colIdStr NVARCHAR(4000), dateStr NVARCHAR(50),
  orderStr NVARCHAR(500), isPadding BIT(1), pageIndex INT, pageSize INT)
BEGIN
  SET @dz_ids = REPLACE(colIdStr, ' ', '');
  CALL DZ_Select(tableName, CONCAT(' AND Status > 0 AND FIND_IN_SET(ColumnID, @dz_ids)', DZ_DateWhere(dateStr)), orderStr,
    (pageIndex - 1) * pageSize, IF(isPadding, pageSize, NULL));
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetChannel_InfoList(tableName NVARCHAR(255), infoCount INT, chid INT, typeStr NVARCHAR(100),
  dateStr NVARCHAR(50), orderStr NVARCHAR(500))
BEGIN
  SET @dz_id = chid;
  CALL DZ_Select(tableName, CONCAT(' AND ChannelID = @dz_id', DZ_PropWhere(typeStr), DZ_DateWhere(dateStr)), orderStr, 0, NULLIF(infoCount, 0));
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetColumn_InfoList(tableName NVARCHAR(255), infoCount INT, colIdStr NVARCHAR(4000), typeStr NVARCHAR(100),
  dateStr NVARCHAR(50), orderStr NVARCHAR(500))
BEGIN
  SET @dz_ids = REPLACE(colIdStr, ' ', '');
  CALL DZ_Select(tableName, CONCAT(' AND FIND_IN_SET(ColumnID, @dz_ids)', DZ_PropWhere(typeStr), DZ_DateWhere(dateStr)), orderStr, 0, NULLIF(infoCount, 0));
END //

-- the infos with a flash, of the channel (@chId 0: any) and of @colIdStr ('': any)
CREATE OR REPLACE PROCEDURE sp_DZ_GetColumn_FlashInfoList(tableName NVARCHAR(255), chId INT, colIdStr NVARCHAR(4000), infoCount INT)
BEGIN
  SET @dz_id = chId, @dz_ids = REPLACE(IFNULL(colIdStr, ''), ' ', '');
  CALL DZ_Select(tableName, ' AND IFNULL(flash, '''') <> '''' AND (@dz_id = 0 OR ChannelID = @dz_id) AND (@dz_ids = '''' OR FIND_IN_SET(ColumnID, @dz_ids))',
    NULL, 0, NULLIF(infoCount, 0));
END //

-- @specialIdStr: a part of the SpecialID list
CREATE OR REPLACE PROCEDURE sp_DZ_GetChannel_SpecialInfoCount(tableName NVARCHAR(255), infoCount INT, specialIdStr NVARCHAR(255), dateStr NVARCHAR(50))
BEGIN
  DECLARE num INT;
  SET @dz_like = CONCAT('%', specialIdStr, '%');
  CALL DZ_Count(tableName, CONCAT(' AND SpecialID LIKE @dz_like', DZ_DateWhere(dateStr)), num);
  SELECT IF(infoCount > 0, LEAST(num, infoCount), num) INTO num;
  SELECT num;
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetChannel_SpecialInfoList(tableName NVARCHAR(255), infoCount INT, specialIdStr NVARCHAR(255),
  dateStr NVARCHAR(50), orderStr NVARCHAR(500))
BEGIN
  SET @dz_like = CONCAT('%', specialIdStr, '%');
  CALL DZ_Select(tableName, CONCAT(' AND SpecialID LIKE @dz_like', DZ_DateWhere(dateStr)), orderStr, 0, NULLIF(infoCount, 0));
END //

-- the info before (@direct 'prew') or after ('next') @id in its column
CREATE OR REPLACE PROCEDURE sp_DZ_GetCloseInfo(tableName NVARCHAR(255), id INT, colid INT, direct NVARCHAR(10))
BEGIN
  SET @dz_id = id, @dz_col = colid;
  IF direct = 'next' THEN
    CALL DZ_Select(tableName, ' AND ColumnID = @dz_col AND InfoID > @dz_id', 'InfoID', 0, 1);
  ELSE
    CALL DZ_Select(tableName, ' AND ColumnID = @dz_col AND InfoID < @dz_id', 'InfoID DESC', 0, 1);
  END IF;
END //

-- the infos of a column and of its child columns
CREATE OR REPLACE PROCEDURE sp_DZ_GetColumnAll(tableName NVARCHAR(255), colId NVARCHAR(50), PageNumber INT, PageSize INT)
BEGIN
  SET @dz_col = colId;
  CALL DZ_Select(tableName, ' AND (ColumnID = @dz_col OR ColumnID IN (SELECT c.ColumnID FROM `Column` c WHERE c.ParentID = @dz_col))',
    NULL, (PageNumber - 1) * PageSize, PageSize);
END //

-- added from @startDate to @endDate (both days included)
CREATE OR REPLACE PROCEDURE sp_DZ_GetDateRange(tableName NVARCHAR(255), startDate NVARCHAR(15), endDate NVARCHAR(15), PageNumber INT, PageSize INT)
BEGIN
  SET @dz_from = startDate, @dz_to = endDate;
  CALL DZ_Select(tableName, ' AND AddDate >= @dz_from AND AddDate < DATE_ADD(@dz_to, INTERVAL 1 DAY)', NULL, (PageNumber - 1) * PageSize, PageSize);
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetIdRange(tableName NVARCHAR(255), startId INT, endId INT, PageNumber INT, PageSize INT)
BEGIN
  SET @dz_from = startId, @dz_to = endId;
  CALL DZ_Select(tableName, ' AND InfoID BETWEEN @dz_from AND @dz_to', 'InfoID', (PageNumber - 1) * PageSize, PageSize);
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetInfo(PageIndex INT, PageSize INT, tableName NVARCHAR(255))
BEGIN
  CALL DZ_Select(tableName, NULL, 'InfoID', (PageIndex - 1) * PageSize, PageSize);
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetInfoById(id INT, tableName NVARCHAR(255))
BEGIN
  SET @dz_id = id;
  CALL DZ_Select(tableName, ' AND InfoID = @dz_id', NULL, 0, 1);
END //

-- @whereStr: "<field>:<ids>" (colId, chId or a column name; ids comma-separated)
CREATE OR REPLACE PROCEDURE sp_DZ_GetInfo_RelationInfoList(tableName NVARCHAR(255), infoCount INT, whereStr NVARCHAR(1000))
BEGIN
  DECLARE field NVARCHAR(100) DEFAULT SUBSTRING_INDEX(whereStr, ':', 1);
  SET @dz_ids = REPLACE(SUBSTRING_INDEX(whereStr, ':', -1), ' ', '');
  SET field = CASE LOWER(field) WHEN 'colid' THEN 'ColumnID' WHEN 'chid' THEN 'ChannelID' ELSE field END;
  CALL DZ_Select(tableName, IF(LOCATE(':', IFNULL(whereStr, '')) = 0, '',
    CONCAT(' AND FIND_IN_SET(`', REPLACE(field, '`', '``'), '`, @dz_ids)')), 'AddDate DESC', 0, NULLIF(infoCount, 0));
END //

-- the irregular infos (IrregularId > 0) of a channel: one page, then their number
CREATE OR REPLACE PROCEDURE sp_DZ_Irregularr(chId INT, tableName NVARCHAR(255), pageIndex INT, pageSize INT)
BEGIN
  DECLARE num INT;
  SET @dz_id = chId;
  CALL DZ_Select(tableName, ' AND ChannelID = @dz_id AND IrregularId > 0', NULL, (pageIndex - 1) * pageSize, pageSize);
  CALL DZ_Count(tableName, ' AND ChannelID = @dz_id AND IrregularId > 0', num);
  SELECT num AS RecordCount;
END //

-- one page of the @TopNum newest infos
CREATE OR REPLACE PROCEDURE sp_DZ_GetNewRecordNum(tableName NVARCHAR(255), TopNum INT, PageNumber INT, PageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (PageNumber - 1) * PageSize;
  CALL DZ_Select(tableName, NULL, 'AddDate DESC, InfoID DESC', skip, LEAST(PageSize, TopNum - skip));
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetPropertyCount(tableName NVARCHAR(255), preWhe NVARCHAR(100), dateStr NVARCHAR(50))
BEGIN
  DECLARE num INT;
  CALL DZ_Count(tableName, CONCAT(DZ_PropWhere(preWhe), DZ_DateWhere(dateStr)), num);
  SELECT num;
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetPropertyList(tableName NVARCHAR(255), infoCount INT, proWhe NVARCHAR(100), dateStr NVARCHAR(50),
  orderStr NVARCHAR(500), isPage INT, pageIndex INT, pageSize INT)
BEGIN
  CALL DZ_Select(tableName, CONCAT(DZ_PropWhere(proWhe), DZ_DateWhere(dateStr)), orderStr,
    IF(isPage = 1, (pageIndex - 1) * pageSize, 0), IF(isPage = 1, pageSize, NULLIF(infoCount, 0)));
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetField_RecordCount(WhereStr NVARCHAR(4000), OUT RecordCount INT, TableName NVARCHAR(255))
BEGIN
  CALL DZ_Count(TableName, IF(IFNULL(WhereStr, '') = '', '', CONCAT(' AND (', WhereStr, ')')), RecordCount);
END //

-- the number of infos, at most @TopNum
CREATE OR REPLACE PROCEDURE sp_DZ_LastInfoCount(tableName NVARCHAR(255), TopNum INT)
BEGIN
  DECLARE num INT;
  CALL DZ_Count(tableName, NULL, num);
  SELECT LEAST(num, TopNum) INTO num;
  SELECT num;
END //

CREATE OR REPLACE PROCEDURE sp_DZ_GetDigCount(modelId INT, infoId INT)
BEGIN
  SELECT d.DigCount FROM Dig d WHERE d.ModelID = modelId AND d.InfoID = infoId;
END //

CREATE OR REPLACE PROCEDURE sp_DZ_SetDigCount(modelId INT, infoId INT)
BEGIN
  INSERT INTO Dig (ModelID, InfoID, DigCount) VALUES (modelId, infoId, 1) ON DUPLICATE KEY UPDATE DigCount = DigCount + 1;
END //

-- ---- StyleManager ----

CREATE OR REPLACE PROCEDURE ZL_Style_Add(StyleName NVARCHAR(225), StylePath NVARCHAR(500), StyleContent LONGTEXT, ParentID INT, OUT ID INT)
BEGIN
  INSERT INTO Style (StyleName, StylePath, StyleContent, ParentID) VALUES (StyleName, StylePath, StyleContent, ParentID);
  SET ID = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE ZL_Style_Update(ID INT, StyleName NVARCHAR(225), StylePath NVARCHAR(500), StyleContent LONGTEXT, ParentID INT)
BEGIN
  UPDATE Style s SET s.StyleName = StyleName, s.StylePath = StylePath, s.StyleContent = StyleContent, s.ParentID = ParentID
  WHERE s.ID = ID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_Delete(ID INT)
BEGIN
  DELETE s FROM Style s WHERE s.ID = ID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_GetOne(ID INT)
BEGIN
  SELECT s.* FROM Style s WHERE s.ID = ID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_GetChName(ID INT)
BEGIN
  SELECT s.StyleName FROM Style s WHERE s.ID = ID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_GetAll()
BEGIN
  SELECT s.* FROM Style s ORDER BY s.ID;
END //

-- by @StyleID (one style) or by @ParentID (the styles under a node)
CREATE OR REPLACE PROCEDURE ZL_Style_GetList(StyleID INT, ParentID INT)
BEGIN
  IF StyleID IS NOT NULL THEN
    SELECT s.* FROM Style s WHERE s.ID = StyleID;
  ELSE
    SELECT s.* FROM Style s WHERE s.ParentID = ParentID ORDER BY s.ID;
  END IF;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_GetListByModel(ModelID INT)
BEGIN
  SELECT s.* FROM Style s WHERE s.ParentID = ModelID ORDER BY s.ID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_SelByKey(`key` VARCHAR(50), pageIndex INT, pageSize INT, OUT recordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  SELECT COUNT(*) INTO recordCount FROM Style s WHERE s.StyleName LIKE CONCAT('%', `key`, '%');
  SELECT s.* FROM Style s WHERE s.StyleName LIKE CONCAT('%', `key`, '%') ORDER BY s.ID LIMIT skip, pageSize;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_UpdateModelID(oldModelID INT, newModelID INT)
BEGIN
  UPDATE Style s SET s.ParentID = newModelID WHERE s.ParentID = oldModelID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_SearchSel(ModelID INT)
BEGIN
  SELECT s.* FROM StyleSearch s WHERE s.ModelID = ModelID;
END //

CREATE OR REPLACE PROCEDURE ZL_Style_SearchUpdate(ModelID INT, content LONGTEXT)
BEGIN
  INSERT INTO StyleSearch (ModelID, Content) VALUES (ModelID, content) ON DUPLICATE KEY UPDATE Content = VALUES(Content);
END //

-- ---- LabelContent ----

CREATE OR REPLACE PROCEDURE CMS_LabelContent_Add(Name NVARCHAR(100), Description TEXT, Type INT, LabelCategoryId INT, IsPlan INT, Content LONGTEXT)
BEGIN
  INSERT INTO LabelContent (Name, Description, Type, LabelCategoryId, IsPlan, Content)
  VALUES (Name, Description, Type, LabelCategoryId, IsPlan, Content);
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_Update(Name NVARCHAR(100), Description TEXT, Type INT, LabelCategoryId INT, IsPlan INT, Content LONGTEXT)
BEGIN
  UPDATE LabelContent l SET l.Name = Name, l.Description = Description, l.Type = Type, l.IsPlan = IsPlan, l.Content = Content
  WHERE l.LabelCategoryId = LabelCategoryId;
END //

-- @LabelCategoryId: one category id or a comma-separated list
CREATE OR REPLACE PROCEDURE CMS_LabelContent_Delete(LabelCategoryId VARCHAR(500))
BEGIN
  DELETE l FROM LabelContent l WHERE FIND_IN_SET(l.LabelCategoryId, REPLACE(LabelCategoryId, ' ', ''));
END //

CREATE OR REPLACE PROCEDURE CMS_GetLabel_ByModelId(ModelId INT)
BEGIN
  SELECT l.* FROM LabelContent l WHERE l.ModelId = ModelId ORDER BY l.Id;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_GetContent(LabelCategoryId INT)
BEGIN
  SELECT l.Content FROM LabelContent l WHERE l.LabelCategoryId = LabelCategoryId;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_GetContentByName(Name NVARCHAR(100))
BEGIN
  SELECT l.Content FROM LabelContent l WHERE l.Name = Name;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_GetContentId(LabelCategoryId INT)
BEGIN
  SELECT l.* FROM LabelContent l WHERE l.LabelCategoryId = LabelCategoryId;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_GetList()
BEGIN
  SELECT l.* FROM LabelContent l ORDER BY l.Id;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_GetListId(ModeTemplateId INT, CursorPage INT, PageSize INT, OUT RecordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (CursorPage - 1) * PageSize;
  SELECT COUNT(*) INTO RecordCount FROM LabelContent l WHERE l.LabelCategoryId = ModeTemplateId;
  SELECT l.* FROM LabelContent l WHERE l.LabelCategoryId = ModeTemplateId ORDER BY l.Id LIMIT skip, PageSize;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_GetNameId(LabelName VARCHAR(100), CursorPage INT, PageSize INT, OUT RecordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (CursorPage - 1) * PageSize;
  SELECT COUNT(*) INTO RecordCount FROM LabelContent l WHERE l.Name LIKE CONCAT('%', LabelName, '%');
  SELECT l.* FROM LabelContent l WHERE l.Name LIKE CONCAT('%', LabelName, '%') ORDER BY l.Id LIMIT skip, PageSize;
END //

CREATE OR REPLACE PROCEDURE CMS_LabelContent_UpdateModelId(OldModelId INT, NewModelId INT)
BEGIN
  UPDATE LabelContent l SET l.ModelId = NewModelId WHERE l.ModelId = OldModelId;
END //

-- ---- TempTable ----

-- @ID is not stored: the queue numbers its rows itself
CREATE OR REPLACE PROCEDURE Proc_TempTable_Add(ID INT, ChannelID INT, ChannelName NVARCHAR(200), ChannelType NVARCHAR(6),
  RootID INT, ParentID INT, ParentPath VARCHAR(255), InfoID INT, InfoTitle NVARCHAR(20), IsSpecial INT, InfoType INT,
  KeyWord NVARCHAR(50), InfoHits INT, InfoStars INT, InfoDateTime DATETIME, InfoDateTimeCreated DATETIME,
  InfoChecked VARCHAR(255), InfoCheckedLevel INT, InfoHasImg BIT(1), InfoImgCount INT, InfoMovieCount INT,
  InfoFilesCount INT, InfoPow INT, InfoSortID INT, SubSiteID INT, RootChannelPath NVARCHAR(300), ChannelUrl VARCHAR(200),
  IsAccount BIT(1), IsDynamic BIT(1), IsMyList BIT(1), IsRecycle BIT(1), IsDel BIT(1), InfoUrl VARCHAR(300),
  InfoTitleFull NVARCHAR(300), IsSep BIT(1), InfoImg VARCHAR(200), InfoImgList LONGTEXT, InfoImgItem LONGTEXT,
  InfoAddUser NVARCHAR(50), InfoItemsCount INT, InfoCommCount INT, InfoSendClient BIT(1), InfoClickTime DATETIME, NewLevel INT)
BEGIN
  INSERT INTO TempTable (ChannelID, ChannelName, ChannelType, RootID, ParentID, ParentPath, InfoID, InfoTitle, IsSpecial,
    InfoType, KeyWord, InfoHits, InfoStars, InfoDateTime, InfoDateTimeCreated, InfoChecked, InfoCheckedLevel, InfoHasImg,
    InfoImgCount, InfoMovieCount, InfoFilesCount, InfoPow, InfoSortID, SubSiteID, RootChannelPath, ChannelUrl, IsAccount,
    IsDynamic, IsMyList, IsRecycle, IsDel, InfoUrl, InfoTitleFull, IsSep, InfoImg, InfoImgList, InfoImgItem, InfoAddUser,
    InfoItemsCount, InfoCommCount, InfoSendClient, InfoClickTime, NewLevel)
  VALUES (ChannelID, ChannelName, ChannelType, RootID, ParentID, ParentPath, InfoID, InfoTitle, IsSpecial,
    InfoType, KeyWord, InfoHits, InfoStars, InfoDateTime, InfoDateTimeCreated, InfoChecked, InfoCheckedLevel, InfoHasImg,
    InfoImgCount, InfoMovieCount, InfoFilesCount, InfoPow, InfoSortID, SubSiteID, RootChannelPath, ChannelUrl, IsAccount,
    IsDynamic, IsMyList, IsRecycle, IsDel, InfoUrl, InfoTitleFull, IsSep, InfoImg, InfoImgList, InfoImgItem, InfoAddUser,
    InfoItemsCount, InfoCommCount, InfoSendClient, InfoClickTime, NewLevel);
END //

CREATE OR REPLACE PROCEDURE Proc_TempTable_Delete(Id INT)
BEGIN
  DELETE t FROM TempTable t WHERE t.ID = Id;
END //

CREATE OR REPLACE PROCEDURE Proc_TempTable_Exists(outUrl NVARCHAR(300))
BEGIN
  DECLARE num INT;
  SELECT COUNT(*) INTO num FROM TempTable t WHERE t.InfoUrl = outUrl;
  SELECT num;
END //

-- by @idStr (comma-separated ids) or one page of the queue
CREATE OR REPLACE PROCEDURE Proc_TempTable_GetList(idStr NVARCHAR(4000), pageIndex INT, pageSize INT, OUT recordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  IF idStr IS NOT NULL THEN
    SELECT t.* FROM TempTable t WHERE FIND_IN_SET(t.ID, REPLACE(idStr, ' ', '')) ORDER BY t.ID;
  ELSE
    SELECT COUNT(*) INTO recordCount FROM TempTable;
    SELECT t.* FROM TempTable t ORDER BY t.ID DESC LIMIT skip, pageSize;
  END IF;
END //

-- sent: the queued page of that sub-site, column and info is marked as sent (Proc_TempTable_UpdateSate)
CREATE OR REPLACE PROCEDURE Proc_TempTable_IsSend(subSiteId INT, colId INT, infoId INT)
BEGIN
  DECLARE num INT;
  SELECT COUNT(*) INTO num FROM TempTable t
  WHERE t.SubSiteID = subSiteId AND t.ChannelID = colId AND t.InfoID = infoId AND t.InfoSendClient = 1;
  SELECT num;
END //

CREATE OR REPLACE PROCEDURE Proc_TempTable_Update(chid INT, colid INT, idStr NVARCHAR(4000))
BEGIN
  UPDATE TempTable t SET t.RootID = chid, t.ChannelID = colid WHERE FIND_IN_SET(t.ID, REPLACE(idStr, ' ', ''));
END //

CREATE OR REPLACE PROCEDURE Proc_TempTable_UpdateSate(idStr NVARCHAR(4000))
BEGIN
  UPDATE TempTable t SET t.InfoSendClient = 1 WHERE FIND_IN_SET(t.ID, REPLACE(idStr, ' ', ''));
END //

-- ---- Collection ----

CREATE OR REPLACE PROCEDURE Coll_Collection_Insert(CollTitle NVARCHAR(255), CollDescribe NVARCHAR(1000), CollType INT,
  CollAuthor NVARCHAR(255), CollSource NVARCHAR(255), CollxmlUrl NVARCHAR(500), CollMessage TEXT, CollAllUrl LONGTEXT,
  CollStartUrl LONGTEXT, CollEndUrl LONGTEXT, HTML LONGTEXT, WebCharSet NVARCHAR(50), ContentCharset NVARCHAR(50),
  CollContent LONGTEXT, ContentStart NVARCHAR(1000), ContentEnd NVARCHAR(1000), ContentDel NVARCHAR(1000),
  ContentFilter NVARCHAR(1000), State INT)
BEGIN
  INSERT INTO Collection (CollTitle, CollDescribe, CollType, CollAuthor, CollSource, CollxmlUrl, CollMessage, CollAllUrl,
    CollStartUrl, CollEndUrl, HTML, WebCharSet, ContentCharset, CollContent, ContentStart, ContentEnd, ContentDel,
    ContentFilter, State)
  VALUES (CollTitle, CollDescribe, CollType, CollAuthor, CollSource, CollxmlUrl, CollMessage, CollAllUrl,
    CollStartUrl, CollEndUrl, HTML, WebCharSet, ContentCharset, CollContent, ContentStart, ContentEnd, ContentDel,
    ContentFilter, State);
END //

CREATE OR REPLACE PROCEDURE Coll_Collection_Update(Id INT, CollTitle NVARCHAR(255), CollDescribe NVARCHAR(1000), CollType INT,
  CollAuthor NVARCHAR(255), CollSource NVARCHAR(255), CollxmlUrl NVARCHAR(500), CollMessage TEXT, CollAllUrl LONGTEXT,
  CollStartUrl LONGTEXT, CollEndUrl LONGTEXT, HTML LONGTEXT, WebCharSet NVARCHAR(50), ContentCharset NVARCHAR(50),
  CollContent LONGTEXT, ContentStart NVARCHAR(1000), ContentEnd NVARCHAR(1000), ContentDel NVARCHAR(1000),
  ContentFilter NVARCHAR(1000), State INT)
BEGIN
  UPDATE Collection c SET c.CollTitle = CollTitle, c.CollDescribe = CollDescribe, c.CollType = CollType,
    c.CollAuthor = CollAuthor, c.CollSource = CollSource, c.CollxmlUrl = CollxmlUrl, c.CollMessage = CollMessage,
    c.CollAllUrl = CollAllUrl, c.CollStartUrl = CollStartUrl, c.CollEndUrl = CollEndUrl, c.HTML = HTML,
    c.WebCharSet = WebCharSet, c.ContentCharset = ContentCharset, c.CollContent = CollContent,
    c.ContentStart = ContentStart, c.ContentEnd = ContentEnd, c.ContentDel = ContentDel,
    c.ContentFilter = ContentFilter, c.State = State
  WHERE c.Id = Id;
END //

CREATE OR REPLACE PROCEDURE Coll_Collection_Delete(Id INT)
BEGIN
  DELETE c FROM Collection c WHERE c.Id = Id;
END //

CREATE OR REPLACE PROCEDURE Coll_Collection_Select(Id INT)
BEGIN
  SELECT c.* FROM Collection c WHERE c.Id = Id;
END //

CREATE OR REPLACE PROCEDURE Coll_Collection_List()
BEGIN
  SELECT c.* FROM Collection c ORDER BY c.Id;
END //

-- ---- CollectionAddress ----

CREATE OR REPLACE PROCEDURE CB_CollId_Insert(Id INT, address NVARCHAR(1000), state BIT(1))
BEGIN
  INSERT INTO CollectionAddress (Id, address, state) VALUES (Id, address, state);
END //

CREATE OR REPLACE PROCEDURE CB_CollId_Delete(collid INT, state BIT(1))
BEGIN
  DELETE a FROM CollectionAddress a WHERE a.Id = collid AND a.state = state;
END //

CREATE OR REPLACE PROCEDURE CB_CollId_Select(id INT)
BEGIN
  SELECT a.* FROM CollectionAddress a WHERE a.Id = id ORDER BY a.AddressId;
END //

-- @pageCount: the number of addresses found
CREATE OR REPLACE PROCEDURE CB_CollId_SelectList(collid INT, state BIT(1), pageIndex INT, pagesize INT, OUT pageCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pagesize;
  SELECT COUNT(*) INTO pageCount FROM CollectionAddress a WHERE a.Id = collid AND a.state = state;
  SELECT a.* FROM CollectionAddress a WHERE a.Id = collid AND a.state = state ORDER BY a.AddressId LIMIT skip, pagesize;
END //

CREATE OR REPLACE PROCEDURE CB_CollAddress_IsCheck(address NVARCHAR(1000))
BEGIN
  SELECT a.* FROM CollectionAddress a WHERE a.address = address;
END //

CREATE OR REPLACE PROCEDURE CB_CollAddress_UpdateState(address NVARCHAR(1000))
BEGIN
  UPDATE CollectionAddress a SET a.state = 1 WHERE a.address = address;
END //

-- ---- UserGroupModel ----

CREATE OR REPLACE PROCEDURE Sytavex_usp_UserGroup_Add(ModelName NVARCHAR(255), TableName NVARCHAR(255), ModelContent NVARCHAR(1000),
  ModelType INT, ModelHtml LONGTEXT, CreateTime DATETIME, AllowIntegration BIT(1), AllowLogon BIT(1), UserGroupId INT)
BEGIN
  DECLARE newId INT;
  INSERT INTO UserGroupModel (ModelName, TableName, ModelContent, ModelType, ModelHtml, CreateTime, AllowIntegration, AllowLogon, UserGroupId)
  VALUES (ModelName, TableName, ModelContent, ModelType, ModelHtml, CreateTime, AllowIntegration, AllowLogon, UserGroupId);
  SET newId = LAST_INSERT_ID();
  SELECT newId;
END //

CREATE OR REPLACE PROCEDURE Sytavex_usp_UserGroup_Update(ModelName NVARCHAR(255), TableName NVARCHAR(255), ModelContent NVARCHAR(1000),
  ModelType INT, ModelHtml LONGTEXT, ID INT, AllowIntegration BIT(1), AllowLogon BIT(1), UserGroupId INT)
BEGIN
  UPDATE UserGroupModel m SET m.ModelName = ModelName, m.TableName = TableName, m.ModelContent = ModelContent,
    m.ModelType = ModelType, m.ModelHtml = ModelHtml, m.AllowIntegration = AllowIntegration, m.AllowLogon = AllowLogon,
    m.UserGroupId = UserGroupId
  WHERE m.ID = ID;
END //

CREATE OR REPLACE PROCEDURE Sytavex_usp_UserGroup_Delete(ID INT)
BEGIN
  DELETE m FROM UserGroupModel m WHERE m.ID = ID;
END //

CREATE OR REPLACE PROCEDURE Sytavex_usp_UserGroup_GetAll()
BEGIN
  SELECT m.* FROM UserGroupModel m ORDER BY m.ID;
END //

CREATE OR REPLACE PROCEDURE Sytavex_usp_UserGroup_GetModel(ID INT)
BEGIN
  SELECT m.* FROM UserGroupModel m WHERE m.ID = ID;
END //

CREATE OR REPLACE PROCEDURE Sytavex_mscs_UserGroup_UpdateModelHtml(ModelHtml LONGTEXT, ID INT)
BEGIN
  UPDATE UserGroupModel m SET m.ModelHtml = ModelHtml WHERE m.ID = ID;
END //

CREATE OR REPLACE PROCEDURE Sytavex_mscs_UserGroup_UpdateUserGroupId(ID INT, UserGroupId INT)
BEGIN
  UPDATE UserGroupModel m SET m.UserGroupId = UserGroupId WHERE m.ID = ID;
END //

-- the model's fields (db/50_models.sql: Lcqt123jnJPTZ is the field's ModelId)
CREATE OR REPLACE PROCEDURE Sytavex_mscs_UserGroupModelField_GetTextType(ModelId INT)
BEGIN
  SELECT u.* FROM UserGroupModelField u WHERE u.Lcqt123jnJPTZ = ModelId ORDER BY u.FieldSort, u.FieldId;
END //

-- the model's own table UserGroupInfoModel_<TableName>: one row per record, its fields are added by UserGroupModelField
CREATE OR REPLACE PROCEDURE Sytavex_mscs_UserGroupModel_AddTable(TableName NVARCHAR(255))
BEGIN
  SET @sql = CONCAT('CREATE TABLE IF NOT EXISTS `UserGroupInfoModel_', REPLACE(TableName, '`', '``'),
    '` (ID INT AUTO_INCREMENT PRIMARY KEY, ModelName NVARCHAR(255))');
  PREPARE stmt FROM @sql;
  EXECUTE stmt;
  DEALLOCATE PREPARE stmt;
END //

DELIMITER ;
