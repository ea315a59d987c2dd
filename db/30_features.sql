-- Site features (005): ads and their categories, links, label categories, notices, feedback, web
-- messages, votes, reports, site visit counts, superior accounts, plan assignments, the dictionary
-- and the duplicate check (CmsCommon). The forum's own tables are in db/bbs/bbs.sql.
CREATE TABLE IF NOT EXISTS Ad (
  AdId INT AUTO_INCREMENT PRIMARY KEY,
  Name NVARCHAR(100), Url NVARCHAR(1000), AdCategoryid INT, Content TEXT, PubDate DATETIME, Weight INT, CreateAdminId INT
);
CREATE TABLE IF NOT EXISTS AdCategory (
  AdCategoryId INT AUTO_INCREMENT PRIMARY KEY,
  Name NVARCHAR(50), Islock INT, Description NVARCHAR(12), ChancelType INT, WidthHeigth NVARCHAR(50)
);
CREATE TABLE IF NOT EXISTS Link (
  LinkId INT AUTO_INCREMENT PRIMARY KEY,
  AdminId INT, LinkName NVARCHAR(200), LinkUrl NVARCHAR(1000), LinkLogo NVARCHAR(255), LinkUrlCode NVARCHAR(255),
  LinkTypeId NVARCHAR(50), LinkWeight NVARCHAR(50), LinkRemark TEXT, AddTime DATETIME, SiteId INT, Checks BIT(1) NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS LbCategory (
  LbCategoryId INT AUTO_INCREMENT PRIMARY KEY,
  LbCategoryName NVARCHAR(100), ParentId INT NOT NULL DEFAULT 0, MsterId NVARCHAR(100)
);
-- TypeKeywords and TypeDescription are read by Notice.Show and written by no class
CREATE TABLE IF NOT EXISTS Notice (
  NoticeId INT AUTO_INCREMENT PRIMARY KEY,
  UserName NVARCHAR(100), Title TEXT, Lm_Text TEXT, TypeId INT, Author NVARCHAR(100), DateAndTime DATETIME, UserId INT,
  FileName NVARCHAR(500), AttSavePath DATETIME, AttSource INT, IsState NVARCHAR(10), TypeKeywords NVARCHAR(500), TypeDescription NVARCHAR(1000)
);
CREATE TABLE IF NOT EXISTS FeedBack (
  FeedBackId INT AUTO_INCREMENT PRIMARY KEY,
  Content TEXT, Email NVARCHAR(200), IsChecked INT NOT NULL DEFAULT 0, IsReply INT NOT NULL DEFAULT 0, IsOpen INT NOT NULL DEFAULT 0,
  ReplyContent TEXT, Author INT, InputTime DATETIME, SendTime DATETIME, ContactTel NVARCHAR(100)
);
CREATE TABLE IF NOT EXISTS Galretec_Web_Message (
  WMId INT AUTO_INCREMENT PRIMARY KEY,
  ReceiverId INT, Title NVARCHAR(200), SendId INT, SendName NVARCHAR(100), ReceiverName NVARCHAR(100), Content TEXT, ReplyId INT,
  Status INT NOT NULL DEFAULT 0, LifeId INT NOT NULL DEFAULT 0, DelStatus INT NOT NULL DEFAULT 0, ReadCount INT NOT NULL DEFAULT 0,
  Type INT, SendDate DATETIME, ReadDate DATETIME
);
CREATE TABLE IF NOT EXISTS VoteSubject (
  SubjectId INT AUTO_INCREMENT PRIMARY KEY,
  ItemTitle NVARCHAR(500), StartTime DATETIME, EndTime DATETIME, IsMaxLimit BIT(1) NOT NULL DEFAULT 0, RecId INT
);
CREATE TABLE IF NOT EXISTS Vote (
  VoteId INT AUTO_INCREMENT PRIMARY KEY,
  SubjectId INT, RelSubjectId INT, IsRel BIT(1) NOT NULL DEFAULT 0, SortId INT, ImageUrl NVARCHAR(500), ImageUrl1 NVARCHAR(500),
  ItemTitle1 NVARCHAR(500), ItemTitle2 NVARCHAR(500), ItemTitle3 NVARCHAR(500), ItemTitle4 NVARCHAR(500), ItemTitle5 NVARCHAR(500),
  OrderId INT NOT NULL DEFAULT 0, OrderId1 INT NOT NULL DEFAULT 0, OrderId2 INT NOT NULL DEFAULT 0, OrderId3 INT NOT NULL DEFAULT 0,
  OrderId4 INT NOT NULL DEFAULT 0, OrderId5 INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS VoteCategory (
  CategoryID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryName NVARCHAR(200)
);
CREATE TABLE IF NOT EXISTS Report (
  ReportId INT AUTO_INCREMENT PRIMARY KEY,
  MessageType INT, InformationId INT, ReportAbout NVARCHAR(500), Message TEXT, State INT NOT NULL DEFAULT 0, Mark NVARCHAR(500)
);
-- Visit counts: one row per day (by hour 0-23), week (by weekday 0-6), month (by day 1-31) and year
-- (by month 1-12); the key is the last column (SiteCount.GetData reads all columns but the last).
CREATE TABLE IF NOT EXISTS SiteCountDay (
  H0 INT NOT NULL DEFAULT 0, H1 INT NOT NULL DEFAULT 0, H2 INT NOT NULL DEFAULT 0, H3 INT NOT NULL DEFAULT 0, H4 INT NOT NULL DEFAULT 0,
  H5 INT NOT NULL DEFAULT 0, H6 INT NOT NULL DEFAULT 0, H7 INT NOT NULL DEFAULT 0, H8 INT NOT NULL DEFAULT 0, H9 INT NOT NULL DEFAULT 0,
  H10 INT NOT NULL DEFAULT 0, H11 INT NOT NULL DEFAULT 0, H12 INT NOT NULL DEFAULT 0, H13 INT NOT NULL DEFAULT 0, H14 INT NOT NULL DEFAULT 0,
  H15 INT NOT NULL DEFAULT 0, H16 INT NOT NULL DEFAULT 0, H17 INT NOT NULL DEFAULT 0, H18 INT NOT NULL DEFAULT 0, H19 INT NOT NULL DEFAULT 0,
  H20 INT NOT NULL DEFAULT 0, H21 INT NOT NULL DEFAULT 0, H22 INT NOT NULL DEFAULT 0, H23 INT NOT NULL DEFAULT 0,
  CountKey VARCHAR(15) PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS SiteCountWeek (
  W0 INT NOT NULL DEFAULT 0, W1 INT NOT NULL DEFAULT 0, W2 INT NOT NULL DEFAULT 0, W3 INT NOT NULL DEFAULT 0, W4 INT NOT NULL DEFAULT 0,
  W5 INT NOT NULL DEFAULT 0, W6 INT NOT NULL DEFAULT 0,
  CountKey VARCHAR(15) PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS SiteCountMonth (
  D1 INT NOT NULL DEFAULT 0, D2 INT NOT NULL DEFAULT 0, D3 INT NOT NULL DEFAULT 0, D4 INT NOT NULL DEFAULT 0, D5 INT NOT NULL DEFAULT 0,
  D6 INT NOT NULL DEFAULT 0, D7 INT NOT NULL DEFAULT 0, D8 INT NOT NULL DEFAULT 0, D9 INT NOT NULL DEFAULT 0, D10 INT NOT NULL DEFAULT 0,
  D11 INT NOT NULL DEFAULT 0, D12 INT NOT NULL DEFAULT 0, D13 INT NOT NULL DEFAULT 0, D14 INT NOT NULL DEFAULT 0, D15 INT NOT NULL DEFAULT 0,
  D16 INT NOT NULL DEFAULT 0, D17 INT NOT NULL DEFAULT 0, D18 INT NOT NULL DEFAULT 0, D19 INT NOT NULL DEFAULT 0, D20 INT NOT NULL DEFAULT 0,
  D21 INT NOT NULL DEFAULT 0, D22 INT NOT NULL DEFAULT 0, D23 INT NOT NULL DEFAULT 0, D24 INT NOT NULL DEFAULT 0, D25 INT NOT NULL DEFAULT 0,
  D26 INT NOT NULL DEFAULT 0, D27 INT NOT NULL DEFAULT 0, D28 INT NOT NULL DEFAULT 0, D29 INT NOT NULL DEFAULT 0, D30 INT NOT NULL DEFAULT 0,
  D31 INT NOT NULL DEFAULT 0,
  CountKey VARCHAR(15) PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS SiteCountYear (
  M1 INT NOT NULL DEFAULT 0, M2 INT NOT NULL DEFAULT 0, M3 INT NOT NULL DEFAULT 0, M4 INT NOT NULL DEFAULT 0, M5 INT NOT NULL DEFAULT 0,
  M6 INT NOT NULL DEFAULT 0, M7 INT NOT NULL DEFAULT 0, M8 INT NOT NULL DEFAULT 0, M9 INT NOT NULL DEFAULT 0, M10 INT NOT NULL DEFAULT 0,
  M11 INT NOT NULL DEFAULT 0, M12 INT NOT NULL DEFAULT 0,
  CountKey VARCHAR(15) PRIMARY KEY
);
CREATE TABLE IF NOT EXISTS Superior (
  id INT AUTO_INCREMENT PRIMARY KEY,
  Opername NVARCHAR(60), Remarks NVARCHAR(600), Psw NVARCHAR(60)
);
-- Name is read by PlanAssignMent.GetModel and written by no class
CREATE TABLE IF NOT EXISTS PlanAssignMent (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ADescription NVARCHAR(150), CareerLevel INT NOT NULL DEFAULT 0, DateFrom NVARCHAR(50), Description TEXT,
  PlanBeginDate DATETIME, PlanEndDate DATETIME, Name NVARCHAR(100)
);
CREATE TABLE IF NOT EXISTS Dictionary (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  DicName NVARCHAR(200), ParentId INT NOT NULL DEFAULT 0, Attribute INT NOT NULL DEFAULT 0
);

DELIMITER //

-- getdate() for the SQL text that proc_procResultSql runs (WebMessage.UpdateRead)
CREATE OR REPLACE FUNCTION getdate() RETURNS DATETIME NOT DETERMINISTIC
BEGIN
  RETURN NOW();
END //

-- One page of a table: whereStr is a condition ('' for all rows); pageSize 0 gives all rows
CREATE OR REPLACE PROCEDURE proc_Features_Page(tbl VARCHAR(64), whereStr TEXT, orderBy VARCHAR(200), pageIndex INT, pageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (GREATEST(IFNULL(pageIndex, 1), 1) - 1) * IFNULL(pageSize, 0);
  EXECUTE IMMEDIATE CONCAT('SELECT * FROM ', tbl, IF(IFNULL(whereStr, '') = '', '', CONCAT(' WHERE ', whereStr)), ' ORDER BY ', orderBy,
    IF(IFNULL(pageSize, 0) > 0, CONCAT(' LIMIT ', skip, ', ', pageSize), ''));
END //

-- Ad: Type 1 add, 2 update, 3 delete
CREATE OR REPLACE PROCEDURE cm_Ad_AddAndUpdateAndDel(Type INT, AdId INT, Name NVARCHAR(100), Url NVARCHAR(1000), AdCategoryid INT, Content TEXT, PubDate DATETIME, Weight INT, CreateAdminId INT)
BEGIN
  IF Type = 1 THEN
    INSERT INTO Ad (Name, Url, AdCategoryid, Content, PubDate, Weight, CreateAdminId) VALUES (Name, Url, AdCategoryid, Content, PubDate, Weight, CreateAdminId);
  ELSEIF Type = 2 THEN
    UPDATE Ad t SET t.Name = Name, t.Url = Url, t.AdCategoryid = AdCategoryid, t.Content = Content, t.PubDate = PubDate, t.Weight = Weight, t.CreateAdminId = CreateAdminId
    WHERE t.AdId = AdId;
  ELSEIF Type = 3 THEN
    DELETE FROM Ad WHERE Ad.AdId = AdId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE cm_AdPager(Type INT, PageSize INT, PageIndex INT, RecordCount INT, `where` TEXT)
BEGIN
  CALL proc_Features_Page('Ad', `where`, 'AdId DESC', PageIndex, PageSize);
END //

CREATE OR REPLACE PROCEDURE cm_Ad_GetModleByAdId(Type INT, AdId INT, AdCategoryid INT, PageIndex INT, `where` TEXT)
BEGIN
  SELECT t.* FROM Ad t WHERE t.AdId = AdId;
END //

-- AdCategory: Type 1 add, 2 update, 3 delete
CREATE OR REPLACE PROCEDURE cm_AdCategory_AddAndUpdateAndDel(Type INT, AdcateggoryId INT, Name NVARCHAR(50), Islock INT, Description NVARCHAR(12), ChancelType INT, WidthHeigth NVARCHAR(50))
BEGIN
  IF Type = 1 THEN
    INSERT INTO AdCategory (Name, Islock, Description, ChancelType, WidthHeigth) VALUES (Name, Islock, Description, ChancelType, WidthHeigth);
  ELSEIF Type = 2 THEN
    UPDATE AdCategory t SET t.Name = Name, t.Islock = Islock, t.Description = Description, t.ChancelType = ChancelType, t.WidthHeigth = WidthHeigth
    WHERE t.AdCategoryId = AdcateggoryId;
  ELSEIF Type = 3 THEN
    DELETE FROM AdCategory WHERE AdCategory.AdCategoryId = AdcateggoryId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE cm_AdCategoryPager(Type INT, PageSize INT, PageIndex INT, RecordCount INT, `where` TEXT)
BEGIN
  CALL proc_Features_Page('AdCategory', `where`, 'AdCategoryId DESC', PageIndex, PageSize);
END //

CREATE OR REPLACE PROCEDURE cm_AdCategory_GetModleByAdCateId(Type INT, AdcateggoryId INT, PageIndex INT, PageSize INT, `where` TEXT)
BEGIN
  SELECT t.* FROM AdCategory t WHERE t.AdCategoryId = AdcateggoryId;
END //

-- Link
CREATE OR REPLACE PROCEDURE sp_Link_Add(adminId INT, linkName NVARCHAR(200), linkUrl NVARCHAR(1000), linkLogo NVARCHAR(255), linkUrlCode NVARCHAR(255), linkTypeId NVARCHAR(50), linkWeight NVARCHAR(50), linkRemark TEXT, addTime DATETIME, siteId INT, checks BIT)
BEGIN
  INSERT INTO Link (AdminId, LinkName, LinkUrl, LinkLogo, LinkUrlCode, LinkTypeId, LinkWeight, LinkRemark, AddTime, SiteId, Checks)
  VALUES (adminId, linkName, linkUrl, linkLogo, linkUrlCode, linkTypeId, linkWeight, linkRemark, addTime, siteId, checks);
END //

CREATE OR REPLACE PROCEDURE sp_Link_Update(id INT, adminId INT, linkName NVARCHAR(200), linkUrl NVARCHAR(1000), linkLogo NVARCHAR(255), linkUrlCode NVARCHAR(255), linkTypeId NVARCHAR(50), linkWeight NVARCHAR(50), linkRemark TEXT, addTime DATETIME, siteId INT, checks BIT)
BEGIN
  UPDATE Link t SET t.AdminId = adminId, t.LinkName = linkName, t.LinkUrl = linkUrl, t.LinkLogo = linkLogo, t.LinkUrlCode = linkUrlCode, t.LinkTypeId = linkTypeId,
    t.LinkWeight = linkWeight, t.LinkRemark = linkRemark, t.AddTime = addTime, t.SiteId = siteId, t.Checks = checks
  WHERE t.LinkId = id;
END //

CREATE OR REPLACE PROCEDURE sp_Link_Get(linkId INT)
BEGIN
  SELECT t.* FROM Link t WHERE t.LinkId = linkId;
END //

CREATE OR REPLACE PROCEDURE sp_Link_List(PageSize INT, PageIndex INT, `Condition` TEXT)
BEGIN
  CALL proc_Features_Page('Link', `Condition`, 'LinkId DESC', PageIndex, PageSize);
END //

-- Type 0 unchecks, 1 checks, 2 deletes the link
CREATE OR REPLACE PROCEDURE sp_Link_set(linkId INT, Type INT)
BEGIN
  IF Type = 2 THEN
    DELETE FROM Link WHERE Link.LinkId = linkId;
  ELSE
    UPDATE Link t SET t.Checks = Type WHERE t.LinkId = linkId;
  END IF;
END //

-- LbCategory
CREATE OR REPLACE PROCEDURE sp_LbCategory_Add(lbCategoryName NVARCHAR(100), parentId INT, msterId NVARCHAR(100), OUT ReturnValue INT)
BEGIN
  INSERT INTO LbCategory (LbCategoryName, ParentId, MsterId) VALUES (lbCategoryName, parentId, msterId);
  SET ReturnValue = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE sp_LbCategory_Update(lbCategoryName NVARCHAR(100), parentId INT, msterId NVARCHAR(100), lbCategoryId INT)
BEGIN
  UPDATE LbCategory t SET t.LbCategoryName = lbCategoryName, t.ParentId = parentId, t.MsterId = msterId WHERE t.LbCategoryId = lbCategoryId;
END //

CREATE OR REPLACE PROCEDURE proc_LbCategory_Delete(lbCategoryId INT)
BEGIN
  DELETE FROM LbCategory WHERE LbCategory.LbCategoryId = lbCategoryId;
END //

-- the sub-categories of lbCategoryId, at every depth
CREATE OR REPLACE PROCEDURE sp_LbCategory_DeleteSon(lbCategoryId INT)
BEGIN
  DELETE FROM LbCategory WHERE LbCategory.LbCategoryId IN (
    WITH RECURSIVE s AS (SELECT c.LbCategoryId FROM LbCategory c WHERE c.ParentId = lbCategoryId
      UNION ALL SELECT c.LbCategoryId FROM LbCategory c JOIN s ON c.ParentId = s.LbCategoryId)
    SELECT s.LbCategoryId FROM s);
END //

CREATE OR REPLACE PROCEDURE sp_GetLabelCategoryInfo(lbCategoryId INT)
BEGIN
  SELECT t.* FROM LbCategory t WHERE t.LbCategoryId = lbCategoryId;
END //

CREATE OR REPLACE PROCEDURE sp_GetLabelCategortList(parentId INT)
BEGIN
  SELECT t.* FROM LbCategory t WHERE t.ParentId = parentId ORDER BY t.LbCategoryId;
END //

CREATE OR REPLACE PROCEDURE sp_GetListItemLabelId()
BEGIN
  SELECT * FROM LbCategory ORDER BY LbCategoryId;
END //

-- Notice (UserId is not used: the code sends fixed numbers there)
CREATE OR REPLACE PROCEDURE QB_Notice_Insert(UserName NVARCHAR(100), Title TEXT, TypeId INT, Author NVARCHAR(100), DateAndTime DATETIME, UserId INT, Att NVARCHAR(500), AttSavePath DATETIME, AttSource INT, Lm_Text TEXT)
BEGIN
  INSERT INTO Notice (UserName, Title, TypeId, Author, DateAndTime, UserId, FileName, AttSavePath, AttSource, Lm_Text)
  VALUES (UserName, Title, TypeId, Author, DateAndTime, UserId, Att, AttSavePath, AttSource, Lm_Text);
END //

CREATE OR REPLACE PROCEDURE QB_Notice_Update(NoticeId INT, UserName NVARCHAR(100), Title TEXT, TypeId INT, Author NVARCHAR(100), DateAndTime DATETIME, Userid INT, Att NVARCHAR(500), AttSavePath DATETIME, AttSource INT, Lm_Text TEXT)
BEGIN
  UPDATE Notice t SET t.UserName = UserName, t.Title = Title, t.TypeId = TypeId, t.Author = Author, t.DateAndTime = DateAndTime, t.UserId = Userid,
    t.FileName = Att, t.AttSavePath = AttSavePath, t.AttSource = AttSource, t.Lm_Text = Lm_Text
  WHERE t.NoticeId = NoticeId;
END //

CREATE OR REPLACE PROCEDURE QB_Notice_UpdateIsState(NoticeId INT, IsState NVARCHAR(10), UserId INT)
BEGIN
  UPDATE Notice t SET t.IsState = IsState WHERE t.NoticeId = NoticeId;
END //

CREATE OR REPLACE PROCEDURE QB_Notice_Del(NoticeId INT, UserId INT)
BEGIN
  DELETE FROM Notice WHERE Notice.NoticeId = NoticeId;
END //

CREATE OR REPLACE PROCEDURE QB_Notice_Show(NoticeId INT, UserId INT)
BEGIN
  SELECT t.* FROM Notice t WHERE t.NoticeId = NoticeId;
END //

CREATE OR REPLACE PROCEDURE QB_Notice_GetList(currPage INT, pageSize INT, WhereStr NVARCHAR(1000))
BEGIN
  CALL proc_Features_Page('Notice', WhereStr, 'NoticeId DESC', currPage, pageSize);
END //

CREATE OR REPLACE PROCEDURE QB_Notice_GetTop(TopValue INT)
BEGIN
  SELECT * FROM Notice ORDER BY NoticeId DESC LIMIT TopValue;
END //

CREATE OR REPLACE PROCEDURE QB_Notice_Manage(TypeId INT)
BEGIN
  SELECT t.* FROM Notice t WHERE t.TypeId = TypeId ORDER BY t.NoticeId DESC;
END //

-- FeedBack: sp_FeedBackAMI adds (FeedBackId 0) or changes a feedback
CREATE OR REPLACE PROCEDURE sp_FeedBackAMI(FeedBackId INT, Content TEXT, Email NVARCHAR(200), IsChecked INT, IsReply INT, IsOpen INT, ReplyContent TEXT, Author INT, InputTime DATETIME, SendTime DATETIME, ContactTel NVARCHAR(100))
BEGIN
  IF IFNULL(FeedBackId, 0) = 0 THEN
    INSERT INTO FeedBack (Content, Email, IsChecked, IsReply, IsOpen, ReplyContent, Author, InputTime, SendTime, ContactTel)
    VALUES (Content, Email, IsChecked, IsReply, IsOpen, ReplyContent, Author, InputTime, SendTime, ContactTel);
  ELSE
    UPDATE FeedBack t SET t.Content = Content, t.Email = Email, t.IsChecked = IsChecked, t.IsReply = IsReply, t.IsOpen = IsOpen, t.ReplyContent = ReplyContent,
      t.Author = Author, t.InputTime = InputTime, t.SendTime = SendTime, t.ContactTel = ContactTel
    WHERE t.FeedBackId = FeedBackId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_FeedBackCount()
BEGIN
  SELECT CAST(COUNT(*) AS INT) AS AllCount, CAST(IFNULL(SUM(IsChecked = 0), 0) AS INT) AS NoCheckCount, CAST(IFNULL(SUM(IsReply = 0), 0) AS INT) AS NoReplyCount FROM FeedBack;
END //

CREATE OR REPLACE PROCEDURE sp_FeedBackDelete(FeedBackId INT)
BEGIN
  DELETE FROM FeedBack WHERE FeedBack.FeedBackId = FeedBackId;
END //

-- Type 1: the feedback FeedBackId; Type 2: the feedback that author ID answered
CREATE OR REPLACE PROCEDURE sp_FeedBackById(FeedBackId INT, Type INT, ID NVARCHAR(50))
BEGIN
  IF Type = 1 THEN
    SELECT t.* FROM FeedBack t WHERE t.FeedBackId = FeedBackId;
  ELSE
    SELECT t.* FROM FeedBack t WHERE t.Author = ID ORDER BY t.FeedBackId DESC;
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_FeedBackList_Pages(pageSize INT, pageIndex INT, `where` TEXT)
BEGIN
  CALL proc_Features_Page('FeedBack', `where`, 'FeedBackId DESC', pageIndex, pageSize);
END //

-- Type 1 sets IsChecked, 2 IsReply, 3 IsOpen
CREATE OR REPLACE PROCEDURE sp_FeedBackState(FeedBackId INT, Type INT, Value INT)
BEGIN
  UPDATE FeedBack t SET t.IsChecked = IF(Type = 1, Value, t.IsChecked), t.IsReply = IF(Type = 2, Value, t.IsReply), t.IsOpen = IF(Type = 3, Value, t.IsOpen)
  WHERE t.FeedBackId = FeedBackId;
END //

-- WebMessage: runs the SQL text strSql
CREATE OR REPLACE PROCEDURE proc_procResultSql(strSql TEXT)
BEGIN
  EXECUTE IMMEDIATE strSql;
END //

CREATE OR REPLACE PROCEDURE GetPageData(currPage INT, pageSize INT, WhereStr NVARCHAR(1000))
BEGIN
  CALL proc_Features_Page('Galretec_Web_Message', WhereStr, 'WMId DESC', currPage, pageSize);
END //

-- Vote
CREATE OR REPLACE PROCEDURE Up_VoteSubject_Add(ItemTitle NVARCHAR(500), StartTime DATETIME, EndTime DATETIME, IsMaxLimit BIT, SubjectId INT, OUT Result INT)
BEGIN
  INSERT INTO VoteSubject (ItemTitle, StartTime, EndTime, IsMaxLimit, RecId) VALUES (ItemTitle, StartTime, EndTime, IsMaxLimit, SubjectId);
  SET Result = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE Up_VoteSubject_Update(SubjectId INT, ItemTitle NVARCHAR(500), StartTime DATETIME, EndTime DATETIME, IsMaxLimit BIT, Recid INT)
BEGIN
  UPDATE VoteSubject t SET t.ItemTitle = ItemTitle, t.StartTime = StartTime, t.EndTime = EndTime, t.IsMaxLimit = IsMaxLimit, t.RecId = Recid
  WHERE t.SubjectId = SubjectId;
END //

CREATE OR REPLACE PROCEDURE Up_VoteSubject_Delete(SubjectId INT)
BEGIN
  DELETE FROM Vote WHERE Vote.SubjectId = SubjectId;
  DELETE FROM VoteSubject WHERE VoteSubject.SubjectId = SubjectId;
END //

CREATE OR REPLACE PROCEDURE Up_VoteSubject_GetAll()
BEGIN
  SELECT * FROM VoteSubject ORDER BY SubjectId DESC;
END //

CREATE OR REPLACE PROCEDURE Up_VoteSubject_PageGet(AllRecord INT, CurrPage INT, PageSize INT, PageIndex INT, WhereSql VARCHAR(100), OUT TotCount INT)
BEGIN
  DECLARE w TEXT DEFAULT IF(IFNULL(WhereSql, '') = '', '', CONCAT(' WHERE ', WhereSql));
  EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) INTO @VoteSubjectCount FROM VoteSubject', w);
  SET TotCount = @VoteSubjectCount;
  CALL proc_Features_Page('VoteSubject', WhereSql, 'SubjectId DESC', PageIndex, PageSize);
END //

-- the subject with its items (IsRel is not used: the code sends a fixed number there)
CREATE OR REPLACE PROCEDURE Up_VoteItem_GetFile(SubjectId INT, IsRel INT)
BEGIN
  SELECT s.ItemTitle, s.StartTime, s.EndTime, s.IsMaxLimit, s.RecId, v.*
  FROM VoteSubject s LEFT JOIN Vote v ON v.SubjectId = s.SubjectId WHERE s.SubjectId = SubjectId ORDER BY v.SortId, v.VoteId;
END //

CREATE OR REPLACE PROCEDURE Up_Vote_Add(SubjectId INT, ItemTitle1 NVARCHAR(500), RelSubjectId INT, IsRel BIT, SortId INT, ImageUrl NVARCHAR(500), OrderId INT, ItemTitle2 NVARCHAR(500), OrderId1 INT, ImageUrl1 NVARCHAR(500), OrderId2 INT, ItemTitle3 NVARCHAR(500), OrderId3 INT, ItemTitle4 NVARCHAR(500), OrderId4 INT, ItemTitle5 NVARCHAR(500), OrderId5 INT)
BEGIN
  INSERT INTO Vote (SubjectId, ItemTitle1, RelSubjectId, IsRel, SortId, ImageUrl, OrderId, ItemTitle2, OrderId1, ImageUrl1, OrderId2, ItemTitle3, OrderId3, ItemTitle4, OrderId4, ItemTitle5, OrderId5)
  VALUES (SubjectId, ItemTitle1, RelSubjectId, IsRel, SortId, ImageUrl, OrderId, ItemTitle2, OrderId1, ImageUrl1, OrderId2, ItemTitle3, OrderId3, ItemTitle4, OrderId4, ItemTitle5, OrderId5);
END //

CREATE OR REPLACE PROCEDURE Up_Vote_Update(VoteId INT, ItemTitle1 NVARCHAR(500), IsRel BIT, ImageUrl NVARCHAR(500), OrderId INT, ItemTitle2 NVARCHAR(500), OrderId1 INT, ImageUrl1 NVARCHAR(500), OrderId2 INT, ItemTitle3 NVARCHAR(500), OrderId3 INT, ItemTitle4 NVARCHAR(500), OrderId4 INT, ItemTitle5 NVARCHAR(500), OrderId5 INT)
BEGIN
  UPDATE Vote t SET t.ItemTitle1 = ItemTitle1, t.IsRel = IsRel, t.ImageUrl = ImageUrl, t.OrderId = OrderId, t.ItemTitle2 = ItemTitle2, t.OrderId1 = OrderId1,
    t.ImageUrl1 = ImageUrl1, t.OrderId2 = OrderId2, t.ItemTitle3 = ItemTitle3, t.OrderId3 = OrderId3, t.ItemTitle4 = ItemTitle4, t.OrderId4 = OrderId4,
    t.ItemTitle5 = ItemTitle5, t.OrderId5 = OrderId5
  WHERE t.VoteId = VoteId;
END //

CREATE OR REPLACE PROCEDURE Up_Vote_GetInfo(VoteId INT)
BEGIN
  SELECT t.* FROM Vote t WHERE t.VoteId = VoteId;
END //

-- VoteCategory (RelCategoryID is not used: the code sends fixed numbers there)
CREATE OR REPLACE PROCEDURE Up_VoteCategory_Add(CategoryName NVARCHAR(200), RelCategoryID INT)
BEGIN
  INSERT INTO VoteCategory (CategoryName) VALUES (CategoryName);
END //

CREATE OR REPLACE PROCEDURE Up_VoteCategory_Update(CategoryID INT, CategoryName NVARCHAR(200), RelCategoryID INT)
BEGIN
  UPDATE VoteCategory t SET t.CategoryName = CategoryName WHERE t.CategoryID = CategoryID;
END //

CREATE OR REPLACE PROCEDURE Up_VoteCategory_Delete(CategoryID INT, RelCategoryID INT)
BEGIN
  DELETE FROM VoteCategory WHERE VoteCategory.CategoryID = CategoryID;
END //

CREATE OR REPLACE PROCEDURE Up_VoteCategory_Get(CategoryID INT, RelCategoryID INT)
BEGIN
  SELECT t.* FROM VoteCategory t WHERE t.CategoryID = CategoryID;
END //

CREATE OR REPLACE PROCEDURE Up_VoteCategory_GetList(RelCategoryID INT)
BEGIN
  SELECT * FROM VoteCategory ORDER BY CategoryID;
END //

-- Report
CREATE OR REPLACE PROCEDURE Sytavex_Report_Add(MessageType INT, InformationId INT, ReportAbout NVARCHAR(500), Message TEXT, State INT, Mark NVARCHAR(500))
BEGIN
  INSERT INTO Report (MessageType, InformationId, ReportAbout, Message, State, Mark) VALUES (MessageType, InformationId, ReportAbout, Message, State, Mark);
END //

CREATE OR REPLACE PROCEDURE Sytavex_Report_Delete(ReportId INT)
BEGIN
  DELETE FROM Report WHERE Report.ReportId = ReportId;
END //

CREATE OR REPLACE PROCEDURE Sytavex_Report_GetList(pageIndex INT, pageSize INT, strWhere TEXT)
BEGIN
  CALL proc_Features_Page('Report', strWhere, 'ReportId DESC', pageIndex, pageSize);
END //

CREATE OR REPLACE PROCEDURE Sytavex_Report_SetStatus(ReportId INT, State INT)
BEGIN
  UPDATE Report t SET t.State = State WHERE t.ReportId = ReportId;
END //

-- SiteCount: one more visit in column col of the row countKey of table tbl
CREATE OR REPLACE PROCEDURE proc_SiteCount_Add(tbl VARCHAR(64), countKey VARCHAR(15), col VARCHAR(10))
BEGIN
  EXECUTE IMMEDIATE CONCAT('INSERT INTO ', tbl, ' (CountKey, ', col, ') VALUES (?, 1) ON DUPLICATE KEY UPDATE ', col, ' = ', col, ' + 1') USING countKey;
END //

CREATE OR REPLACE PROCEDURE Proc_SiteCount_AddDayCount(CurrHour VARCHAR(10), CurrDay VARCHAR(15))
BEGIN
  CALL proc_SiteCount_Add('SiteCountDay', CurrDay, CONCAT('H', CAST(CurrHour AS UNSIGNED)));
END //

CREATE OR REPLACE PROCEDURE Proc_SiteCount_AddWeekCount(CurrWeekDay VARCHAR(10), CurrDate VARCHAR(15))
BEGIN
  CALL proc_SiteCount_Add('SiteCountWeek', CurrDate, CONCAT('W', CAST(CurrWeekDay AS UNSIGNED)));
END //

CREATE OR REPLACE PROCEDURE Proc_SiteCount_AddMonthCount(CurrMonth VARCHAR(15), CurrDay VARCHAR(10))
BEGIN
  CALL proc_SiteCount_Add('SiteCountMonth', CurrMonth, CONCAT('D', CAST(CurrDay AS UNSIGNED)));
END //

CREATE OR REPLACE PROCEDURE Proc_SiteCount_AddYearCount(CurrYear VARCHAR(15), CurrMonth VARCHAR(10))
BEGIN
  CALL proc_SiteCount_Add('SiteCountYear', CurrYear, CONCAT('M', CAST(CurrMonth AS UNSIGNED)));
END //

-- DataType: Day, Week, Month or Year; Filter: the row's key
CREATE OR REPLACE PROCEDURE Proc_SiteCount_GetData(DataType VARCHAR(10), Filter VARCHAR(15))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT * FROM SiteCount', DataType, ' WHERE CountKey = ?') USING Filter;
END //

-- Superior
CREATE OR REPLACE PROCEDURE Sp_Superior_Add(Opername NVARCHAR(60), Remarks NVARCHAR(600), psw NVARCHAR(60))
BEGIN
  INSERT INTO Superior (Opername, Remarks, Psw) VALUES (Opername, Remarks, psw);
END //

CREATE OR REPLACE PROCEDURE Sp_Superior_Update(id INT, Opername NVARCHAR(60), Remarks NVARCHAR(600), psw NVARCHAR(60))
BEGIN
  UPDATE Superior t SET t.Opername = Opername, t.Remarks = Remarks, t.Psw = psw WHERE t.id = id;
END //

CREATE OR REPLACE PROCEDURE Sp_Superior_Delete(id INT)
BEGIN
  DELETE FROM Superior WHERE Superior.id = id;
END //

CREATE OR REPLACE PROCEDURE Sp_Superior_GetList()
BEGIN
  SELECT * FROM Superior ORDER BY id;
END //

CREATE OR REPLACE PROCEDURE Sp_Superior_GetbyIdString(id INT)
BEGIN
  SELECT t.* FROM Superior t WHERE t.id = id;
END //

-- PlanAssignMent
CREATE OR REPLACE PROCEDURE procPlan_Assignment_Add(ADescription NVARCHAR(150), CareerLevel INT, DateFrom NVARCHAR(50), Description TEXT, PlanBeginDate DATETIME, PlanEndDate DATETIME)
BEGIN
  INSERT INTO PlanAssignMent (ADescription, CareerLevel, DateFrom, Description, PlanBeginDate, PlanEndDate)
  VALUES (ADescription, CareerLevel, DateFrom, Description, PlanBeginDate, PlanEndDate);
  SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE procPlan_Assignment_Update(Id INT, ADescription NVARCHAR(150), CareerLevel INT, DateFrom NVARCHAR(50), Description TEXT, PlanBeginDate DATETIME, PlanEndDate DATETIME)
BEGIN
  UPDATE PlanAssignMent t SET t.ADescription = ADescription, t.CareerLevel = CareerLevel, t.DateFrom = DateFrom, t.Description = Description,
    t.PlanBeginDate = PlanBeginDate, t.PlanEndDate = PlanEndDate
  WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE procPlan_Assignment_Delete(Id INT)
BEGIN
  DELETE FROM PlanAssignMent WHERE PlanAssignMent.Id = Id;
END //

CREATE OR REPLACE PROCEDURE procPlan_Assignment_GetModel(Id INT)
BEGIN
  SELECT t.* FROM PlanAssignMent t WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE procPlan_Assignment_GetList(pageSize INT, pageNumber INT)
BEGIN
  CALL proc_Features_Page('PlanAssignMent', '', 'Id DESC', pageNumber, pageSize);
END //

-- Dictionary: Get Type 1 one entry, 2 a page; Set Type 1 add (IDENTITY: the new id), 2 update, 3 delete
CREATE OR REPLACE PROCEDURE Proc_M_Dictionary_Get(Type INT, PageSize INT, PageIndex INT, WhereStr TEXT, id INT)
BEGIN
  IF Type = 1 THEN
    SELECT t.* FROM Dictionary t WHERE t.ID = id;
  ELSE
    CALL proc_Features_Page('Dictionary', WhereStr, 'ID DESC', PageIndex, PageSize);
  END IF;
END //

CREATE OR REPLACE PROCEDURE Proc_M_Dictionary_Set(Type INT, Attribute INT, ParentId INT, DicName NVARCHAR(200), ID INT, OUT `IDENTITY` INT)
BEGIN
  IF Type = 1 THEN
    INSERT INTO Dictionary (DicName, ParentId, Attribute) VALUES (DicName, ParentId, Attribute);
    SET `IDENTITY` = LAST_INSERT_ID();
  ELSEIF Type = 2 THEN
    UPDATE Dictionary t SET t.DicName = DicName, t.ParentId = ParentId, t.Attribute = Attribute WHERE t.ID = ID;
  ELSEIF Type = 3 THEN
    DELETE FROM Dictionary WHERE Dictionary.ID = ID;
  END IF;
END //

-- CmsCommon: 1 if a row of TableName has InputValue in FileldName (Has1: other than the row KeyName = KeyValue), else 0
CREATE OR REPLACE PROCEDURE CMS_Common_Check_Has(InputValue NVARCHAR(4000), FileldName VARCHAR(64), TableName VARCHAR(64))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT CAST(EXISTS(SELECT 1 FROM ', TableName, ' WHERE ', FileldName, ' = ?) AS INT)') USING InputValue;
END //

CREATE OR REPLACE PROCEDURE CMS_Common_Check_Has1(InputValue NVARCHAR(4000), FileldName VARCHAR(64), TableName VARCHAR(64), KeyValue NVARCHAR(100), KeyName VARCHAR(64))
BEGIN
  EXECUTE IMMEDIATE CONCAT('SELECT CAST(EXISTS(SELECT 1 FROM ', TableName, ' WHERE ', FileldName, ' = ? AND ', KeyName, ' <> ?) AS INT)') USING InputValue, KeyValue;
END //

DELIMITER ;
