-- CMS accounts (005): administrators and their power groups, power columns, members and member
-- groups, member logs, messages, albums, photos, favorites, the system log, cards, enterprise
-- pages and anomaly marks.
CREATE TABLE IF NOT EXISTS PowerGroup (
  PowerId INT AUTO_INCREMENT PRIMARY KEY,
  Name NVARCHAR(50), News TEXT, Infor TEXT, Article TEXT, AddUser NVARCHAR(50), AddTime DATETIME,
  IsLook INT NOT NULL DEFAULT 0, IsAuditing INT NOT NULL DEFAULT 0, Temp TEXT, Tool TEXT, Special TEXT,
  PowerAuding TEXT, SiteId INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS PowerColumn (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ColumnName NVARCHAR(50), ColumnErrorCodes NVARCHAR(500)
);
CREATE TABLE IF NOT EXISTS Admin (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  LoginName NVARCHAR(20) NOT NULL, LoginPwd NVARCHAR(50), Email VARCHAR(200), GroupID INT, Remark NVARCHAR(50),
  AllowChange BIT(1) NOT NULL DEFAULT 0, SiteId INT NOT NULL DEFAULT 0, Contact NVARCHAR(150), FilterIP INT,
  State BIT(1) NOT NULL DEFAULT 0, AddUser NVARCHAR(50), UserName NVARCHAR(50), Rights TEXT,
  LoginCount INT NOT NULL DEFAULT 0, LoginDate DATETIME, LoginIP NVARCHAR(50), EditDatetime DATETIME, CheckCount INT,
  UNIQUE KEY (LoginName)
);
CREATE TABLE IF NOT EXISTS Users (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  UserName NVARCHAR(50), GroupId INT NOT NULL DEFAULT 0,
  Money DECIMAL(18,2) NOT NULL DEFAULT 0, Point INT NOT NULL DEFAULT 0, ExpireTime DATETIME
);
CREATE TABLE IF NOT EXISTS UserGroup (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  GroupName NVARCHAR(100), GroupParent NVARCHAR(100), IsSystem INT NOT NULL DEFAULT 0, Description TEXT,
  GroupPower TEXT, UserNums INT, CreateDate DATETIME, GroupPic TEXT, GroupRoom TEXT, GroupInfo TEXT
);
CREATE TABLE IF NOT EXISTS UserLog (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  UserId INT, CheckPayType INT, LogType INT, PublicNumber INT, Point INT, PageUrl NVARCHAR(500), CreatedTime DATETIME
);
CREATE TABLE IF NOT EXISTS UserMessage (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  FatherId INT, Sender NVARCHAR(50), SenderName NVARCHAR(50), Title TEXT, Message TEXT, ReceiverId INT,
  ReceiverName NVARCHAR(50), DateCreated DATETIME, IsRead BIT(1) NOT NULL DEFAULT 0, IsReceiverDel BIT(1) NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS UserAlbum (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  UAName NVARCHAR(100), ShowPath NVARCHAR(500), AlbumDes NVARCHAR(500), UserId INT, UserName NVARCHAR(50),
  HitNums INT NOT NULL DEFAULT 0, IsLock NVARCHAR(10), LockCause NVARCHAR(200), UASort INT NOT NULL DEFAULT 0, UATemplate NVARCHAR(200)
);
CREATE TABLE IF NOT EXISTS UserPhoto (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  AlbumId INT, UserId INT, AdminId INT, DirPath NVARCHAR(500), FileName NVARCHAR(200), ExtName NVARCHAR(20),
  Title NVARCHAR(200), Description NVARCHAR(500), Verifystatus INT NOT NULL DEFAULT 0, InputType INT
);
CREATE TABLE IF NOT EXISTS UserFavorite (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  URLName NVARCHAR(200), URLPath NVARCHAR(500), CreateDate DATETIME
);
CREATE TABLE IF NOT EXISTS Log (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  LogType INT, LoginUserName NVARCHAR(50), LoginUserId INT, Description NVARCHAR(2000), IpAddress NVARCHAR(50), LogTime DATETIME
);
CREATE TABLE IF NOT EXISTS Card (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  SiteID INT, Account VARCHAR(20) NOT NULL, Password VARCHAR(200), Flag BIT(1) NOT NULL DEFAULT 0, AdminId INT,
  AdminName NVARCHAR(50), `Limit` INT, GroupId INT, UserName VARCHAR(50), CreateDate DATETIME,
  UNIQUE KEY (Account)
);
CREATE TABLE IF NOT EXISTS Enterprise (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserId INT, Name NVARCHAR(200), Word TEXT, EnterPrisePic NVARCHAR(500), PageId INT
);
CREATE TABLE IF NOT EXISTS Anomaly (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ChannelId INT, InfoId INT, Note NVARCHAR(500), Url VARCHAR(200)
);

DELIMITER //

-- Admin: one row per administrator; GroupName comes from the power group (GroupID = PowerId)
CREATE OR REPLACE PROCEDURE CMS_Admin_Add(LoginName NVARCHAR(20), LoginPwd NVARCHAR(50), Email VARCHAR(200), GroupID INT, Remark NVARCHAR(50), AllowChange BIT(1), SiteId INT, Contact NVARCHAR(150), FilterIP INT, State BIT(1), OUT `Returns` BIT(1))
BEGIN
  IF EXISTS (SELECT 1 FROM Admin a WHERE a.LoginName = LoginName) THEN
    SET `Returns` = 0;
  ELSE
    INSERT INTO Admin (LoginName, LoginPwd, Email, GroupID, Remark, AllowChange, SiteId, Contact, FilterIP, State)
    VALUES (LoginName, LoginPwd, Email, GroupID, Remark, AllowChange, SiteId, Contact, FilterIP, State);
    SET `Returns` = 1;
  END IF;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_Delete(ID INT)
BEGIN
  DELETE FROM Admin WHERE Admin.ID = ID;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_SelectListByGroupID(GroupID INT)
BEGIN
  SELECT a.*, p.Name AS GroupName FROM Admin a LEFT JOIN PowerGroup p ON p.PowerId = a.GroupID WHERE a.GroupID = GroupID ORDER BY a.ID;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_GetListByID()
BEGIN
  SELECT a.*, p.Name AS GroupName FROM Admin a LEFT JOIN PowerGroup p ON p.PowerId = a.GroupID ORDER BY a.ID;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_GetGroupAdminCount(GroupID INT)
BEGIN
  SELECT COUNT(*) FROM Admin a WHERE a.GroupID = GroupID;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_GetModel(ID INT)
BEGIN
  SELECT a.*, p.Name AS GroupName FROM Admin a LEFT JOIN PowerGroup p ON p.PowerId = a.GroupID WHERE a.ID = ID;
END //

-- the password compares byte for byte (case and trailing spaces count)
CREATE OR REPLACE PROCEDURE CMS_Admin_GetModelByName(LoginName NVARCHAR(20), PassWord NVARCHAR(50))
BEGIN
  SELECT a.*, p.Name AS GroupName FROM Admin a LEFT JOIN PowerGroup p ON p.PowerId = a.GroupID
  WHERE a.LoginName = LoginName AND BINARY a.LoginPwd = BINARY PassWord;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_GetSubSiteAdmin(SiteId INT)
BEGIN
  SELECT a.*, p.Name AS GroupName FROM Admin a LEFT JOIN PowerGroup p ON p.PowerId = a.GroupID WHERE a.SiteId = SiteId ORDER BY a.ID LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_UpdateForID(ID INT, Email VARCHAR(200), AllowChange BIT(1), GroupID INT, Remark NVARCHAR(50), LoginPwd NVARCHAR(50), Contact NVARCHAR(150), FilterIP INT, State BIT(1), SiteId INT)
BEGIN
  UPDATE Admin a SET a.Email = Email, a.AllowChange = AllowChange, a.GroupID = GroupID, a.Remark = Remark, a.LoginPwd = LoginPwd,
    a.Contact = Contact, a.FilterIP = FilterIP, a.State = State, a.SiteId = SiteId, a.EditDatetime = NOW()
  WHERE a.ID = ID;
END //

CREATE OR REPLACE PROCEDURE CMS_Admin_UpdateState(LoginDate DATETIME, LoginCount INT, LoginIP NVARCHAR(50), LoginName NVARCHAR(20))
BEGIN
  UPDATE Admin a SET a.LoginDate = LoginDate, a.LoginCount = LoginCount, a.LoginIP = LoginIP WHERE a.LoginName = LoginName;
END //

-- PowerGroup: one procedure, @SQLString picks the job (1 list, 2 add, 3 update by name, 4 delete,
-- 5 show, 6 power column names, 7 power columns, 8 power group names)
CREATE OR REPLACE PROCEDURE PowerList(SQLString INT, PowerId INT, Name NVARCHAR(50), News TEXT, Infor TEXT, Article TEXT, AddUser NVARCHAR(50), AddTime DATETIME, IsLook INT, IsAuditing INT, Temp TEXT, Tool TEXT, Special TEXT, PowerAuditing TEXT)
BEGIN
  CASE SQLString
    WHEN 1 THEN
      SELECT p.PowerId, p.Name, p.AddUser, p.AddTime, p.IsLook, p.IsAuditing FROM PowerGroup p ORDER BY p.PowerId;
    WHEN 2 THEN
      INSERT INTO PowerGroup (Name, News, Infor, Article, AddUser, AddTime, IsLook, Temp, Tool, Special, PowerAuding)
      VALUES (Name, News, Infor, Article, AddUser, AddTime, IsLook, Temp, Tool, Special, PowerAuditing);
    WHEN 3 THEN
      UPDATE PowerGroup p SET p.News = News, p.Infor = Infor, p.Article = Article, p.AddUser = AddUser, p.AddTime = AddTime,
        p.IsLook = IsLook, p.IsAuditing = IsAuditing, p.Temp = Temp, p.Tool = Tool, p.Special = Special, p.PowerAuding = PowerAuditing
      WHERE p.Name = Name;
    WHEN 4 THEN
      DELETE FROM PowerGroup WHERE PowerGroup.PowerId = PowerId;
    WHEN 5 THEN
      SELECT p.* FROM PowerGroup p WHERE p.PowerId = PowerId;
    WHEN 6 THEN
      SELECT c.Id, c.ColumnName FROM PowerColumn c ORDER BY c.Id;
    WHEN 7 THEN
      SELECT c.* FROM PowerColumn c ORDER BY c.Id;
    WHEN 8 THEN
      SELECT p.PowerId, p.Name FROM PowerGroup p ORDER BY p.PowerId;
  END CASE;
END //

CREATE OR REPLACE PROCEDURE procPowerColumn_GetModel(Id INT)
BEGIN
  SELECT c.* FROM PowerColumn c WHERE c.Id = Id;
END //

-- Group: the administrators' groups are the power groups
CREATE OR REPLACE PROCEDURE sp_GroupDelete(id INT)
BEGIN
  DECLARE n INT DEFAULT 0;
  IF NOT EXISTS (SELECT 1 FROM Admin a WHERE a.GroupID = id) THEN
    DELETE FROM PowerGroup WHERE PowerGroup.PowerId = id;
    SET n = ROW_COUNT();
  END IF;
  SELECT n;
END //

CREATE OR REPLACE PROCEDURE sp_AdminGroupList(IsAdmin INT, SiteId INT)
BEGIN
  SELECT p.PowerId AS GroupID, p.Name AS GroupName FROM PowerGroup p
  WHERE SiteId IS NULL OR p.SiteId = SiteId ORDER BY p.PowerId;
END //

CREATE OR REPLACE PROCEDURE sp_AdminGroupUserTotal(Gid INT)
BEGIN
  SELECT COUNT(*) FROM Admin a WHERE a.GroupID = Gid;
END //

-- UserGroup: @IsUse / @type pick the job (1 add, 2 update, 3 delete, 4 one group); where strings are SQL conditions
CREATE OR REPLACE PROCEDURE UserGroup_Add(Id INT, GroupName NVARCHAR(100), GroupParent NVARCHAR(100), IsSystem INT, Description TEXT, GroupPower TEXT, UserNums INT, CreateDate DATETIME, IsUse INT, GroupPic TEXT, GroupRoom TEXT, GroupInfo TEXT)
BEGIN
  IF IsUse = 2 THEN
    UPDATE UserGroup g SET g.GroupName = GroupName, g.GroupParent = GroupParent, g.Description = Description, g.GroupPower = GroupPower,
      g.UserNums = UserNums, g.CreateDate = CreateDate, g.GroupPic = GroupPic, g.GroupRoom = GroupRoom, g.GroupInfo = GroupInfo
    WHERE g.Id = Id;
  ELSE
    INSERT INTO UserGroup (GroupName, GroupParent, IsSystem, Description, GroupPower, UserNums, CreateDate, GroupPic, GroupRoom, GroupInfo)
    VALUES (GroupName, GroupParent, IsSystem, Description, GroupPower, UserNums, CreateDate, GroupPic, GroupRoom, GroupInfo);
  END IF;
END //

CREATE OR REPLACE PROCEDURE UserGroup_Delete(UserGroupId INT, type INT)
BEGIN
  DELETE FROM UserGroup WHERE UserGroup.Id = UserGroupId;
END //

CREATE OR REPLACE PROCEDURE UserGroup_pager(CurrentPage INT, pageSize INT, WhereStr NVARCHAR(100))
BEGIN
  DECLARE skip INT DEFAULT (CurrentPage - 1) * pageSize;
  DECLARE w TEXT DEFAULT IF(IFNULL(WhereStr, '') = '', '', CONCAT(' WHERE ', WhereStr));
  PREPARE s FROM CONCAT('SELECT * FROM UserGroup', w, ' ORDER BY Id LIMIT ?, ?');
  EXECUTE s USING skip, pageSize;
  PREPARE s FROM CONCAT('SELECT COUNT(*) AS RecordCount FROM UserGroup', w);
  EXECUTE s;
  DEALLOCATE PREPARE s;
END //

CREATE OR REPLACE PROCEDURE UserGroup_Manage(Id INT, type INT, strWhere NVARCHAR(1000))
BEGIN
  IF type = 4 THEN
    SELECT g.* FROM UserGroup g WHERE g.Id = Id;
  ELSE
    PREPARE s FROM CONCAT('SELECT Id, GroupName, GroupParent FROM UserGroup', IF(IFNULL(strWhere, '') = '', '', CONCAT(' WHERE ', strWhere)), ' ORDER BY Id');
    EXECUTE s;
    DEALLOCATE PREPARE s;
  END IF;
END //

-- UserLog: a member's pay log; LogType holds the model type and PublicNumber the info id of what was paid for
CREATE OR REPLACE PROCEDURE K_UserLog_Add(UserId INT, CheckPayType INT, LogType INT, PublicNumber INT, Point INT, PageUrl NVARCHAR(500), CreatedTime DATETIME)
BEGIN
  INSERT INTO UserLog (UserId, CheckPayType, LogType, PublicNumber, Point, PageUrl, CreatedTime)
  VALUES (UserId, CheckPayType, LogType, PublicNumber, Point, PageUrl, CreatedTime);
END //

-- 1 when paid already: CheckPayType 1 within hourCount hours of the last payment, 2 fewer than viewCount logged views, else once
CREATE OR REPLACE PROCEDURE K_MemberPayLog_Check(CheckPayType INT, ModelType INT, InfoId INT, UserId INT, hourCount INT, viewCount INT)
BEGIN
  DECLARE n INT;
  DECLARE lastTime DATETIME;
  SELECT COUNT(*), MAX(l.CreatedTime) INTO n, lastTime FROM UserLog l
  WHERE l.UserId = UserId AND l.LogType = ModelType AND l.PublicNumber = InfoId;
  SELECT CASE WHEN n = 0 THEN 0
    WHEN CheckPayType = 1 THEN lastTime > NOW() - INTERVAL hourCount HOUR
    WHEN CheckPayType = 2 THEN n < viewCount
    ELSE 1 END;
END //

CREATE OR REPLACE PROCEDURE K_UserLog_List_ByPage(WhereStr NVARCHAR(200), PageSize INT, CurrentPage INT, OUT TotalCount INT)
BEGIN
  DECLARE skip INT DEFAULT (CurrentPage - 1) * PageSize;
  DECLARE w TEXT DEFAULT IF(IFNULL(WhereStr, '') = '', '', CONCAT(' WHERE ', WhereStr));
  PREPARE s FROM CONCAT('SELECT COUNT(*) INTO @k_userlog_total FROM UserLog', w);
  EXECUTE s;
  SET TotalCount = @k_userlog_total;
  PREPARE s FROM CONCAT('SELECT * FROM UserLog', w, ' ORDER BY Id DESC LIMIT ?, ?');
  EXECUTE s USING skip, PageSize;
  DEALLOCATE PREPARE s;
END //

-- 1 when the member had the points and they were taken, else 0
CREATE OR REPLACE PROCEDURE K_UserLog_ReducePoint(UserId INT, ReducePoint INT)
BEGIN
  DECLARE n INT;
  UPDATE Users u SET u.Point = u.Point - ReducePoint WHERE u.Id = UserId AND u.Point >= ReducePoint;
  SET n = ROW_COUNT();
  SELECT n;
END //

-- Money: @TypeId 1 money, 2 points, 3 days added to the expire time
CREATE OR REPLACE PROCEDURE QB_Users_UpdateValueOrMoney(TimePoint NVARCHAR(50), UserId INT, TypeId INT)
BEGIN
  CASE TypeId
    WHEN 1 THEN UPDATE Users u SET u.Money = u.Money + CAST(TimePoint AS DECIMAL(18,2)) WHERE u.Id = UserId;
    WHEN 2 THEN UPDATE Users u SET u.Point = u.Point + CAST(TimePoint AS INT) WHERE u.Id = UserId;
    WHEN 3 THEN UPDATE Users u SET u.ExpireTime = IFNULL(u.ExpireTime, NOW()) + INTERVAL CAST(TimePoint AS INT) DAY WHERE u.Id = UserId;
  END CASE;
END //

-- UserMessage: a receiver's delete only marks the message (IsReceiverDel); the inbox leaves marked ones out
CREATE OR REPLACE PROCEDURE KS_UserMessage_Add(FatherId INT, SenderName NVARCHAR(50), Message TEXT, ReceiverId INT, ReceiverName NVARCHAR(50), DateCreated NVARCHAR(50), IsRead BIT(1), IsReceiverDel BIT(1), Title TEXT, Sender NVARCHAR(50))
BEGIN
  INSERT INTO UserMessage (FatherId, SenderName, Message, ReceiverId, ReceiverName, DateCreated, IsRead, IsReceiverDel, Title, Sender)
  VALUES (FatherId, SenderName, Message, ReceiverId, ReceiverName, IFNULL(DateCreated, NOW()), IsRead, IsReceiverDel, Title, Sender);
END //

CREATE OR REPLACE PROCEDURE KS_UserMessage_Delete(IdStr NVARCHAR(4000), UserId INT)
BEGIN
  UPDATE UserMessage m SET m.IsReceiverDel = 1 WHERE FIND_IN_SET(m.Id, REPLACE(IdStr, ' ', '')) AND m.ReceiverId = UserId;
END //

CREATE OR REPLACE PROCEDURE KS_UserMessage_Get(ID INT, ReceiverId INT)
BEGIN
  SELECT m.* FROM UserMessage m WHERE m.Id = ID AND m.ReceiverId = ReceiverId;
END //

CREATE OR REPLACE PROCEDURE KS_UserMessage_List(ReceiverId INT, CurrentPage INT, PageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (CurrentPage - 1) * PageSize;
  SELECT m.* FROM UserMessage m WHERE m.ReceiverId = ReceiverId AND m.IsReceiverDel = 0 ORDER BY m.Id DESC LIMIT skip, PageSize;
  SELECT COUNT(*) FROM UserMessage m WHERE m.ReceiverId = ReceiverId AND m.IsReceiverDel = 0;
END //

CREATE OR REPLACE PROCEDURE KS_UserMessage_Resume(ID INT, IsReceiverDel INT, Message TEXT, Title NVARCHAR(4000))
BEGIN
  UPDATE UserMessage m SET m.IsReceiverDel = IsReceiverDel, m.Message = Message, m.Title = Title WHERE m.Id = ID;
END //

-- UserPhoto: a photo is its member's file (UserId, DirPath, FileName): adding it again updates it
CREATE OR REPLACE PROCEDURE KS_UserPhoto_Add(AlbumId INT, DirPath NVARCHAR(500), FileName NVARCHAR(200), Description NVARCHAR(500), Title NVARCHAR(200), Verifystatus INT, ExtName NVARCHAR(20), AdminId INT, UserId INT, InputType INT)
BEGIN
  UPDATE UserPhoto p SET p.AlbumId = AlbumId, p.Description = Description, p.Title = Title, p.Verifystatus = Verifystatus,
    p.ExtName = ExtName, p.AdminId = AdminId, p.InputType = InputType
  WHERE p.UserId = UserId AND p.DirPath = DirPath AND p.FileName = FileName;
  IF NOT EXISTS (SELECT 1 FROM UserPhoto p WHERE p.UserId = UserId AND p.DirPath = DirPath AND p.FileName = FileName) THEN
    INSERT INTO UserPhoto (AlbumId, DirPath, FileName, Description, Title, Verifystatus, ExtName, AdminId, UserId, InputType)
    VALUES (AlbumId, DirPath, FileName, Description, Title, Verifystatus, ExtName, AdminId, UserId, InputType);
  END IF;
END //

-- @count (how many ids @ID holds) is not needed here
CREATE OR REPLACE PROCEDURE KS_UserPhoto_Delete(ID NVARCHAR(4000), UserId INT, count INT)
BEGIN
  DELETE FROM UserPhoto WHERE FIND_IN_SET(UserPhoto.Id, REPLACE(ID, ' ', '')) AND UserPhoto.UserId = UserId;
END //

CREATE OR REPLACE PROCEDURE KS_UserPhoto_GetById(ID INT)
BEGIN
  SELECT p.* FROM UserPhoto p WHERE p.Id = ID;
END //

CREATE OR REPLACE PROCEDURE KS_UserPhoto_Select(AlbId INT, UserId INT, CurrentPage INT, PageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (CurrentPage - 1) * PageSize;
  SELECT p.* FROM UserPhoto p WHERE p.AlbumId = AlbId AND p.UserId = UserId ORDER BY p.Id DESC LIMIT skip, PageSize;
  SELECT COUNT(*) FROM UserPhoto p WHERE p.AlbumId = AlbId AND p.UserId = UserId;
END //

-- UserAlbum: @Id 0 adds an album, else updates the member's album
CREATE OR REPLACE PROCEDURE UserAblum_Add(Id INT, UAName NVARCHAR(100), ShowPath NVARCHAR(500), AlbumDes NVARCHAR(500), UserId INT, UserName NVARCHAR(50), HitNums INT, IsLock NVARCHAR(10), LockCause NVARCHAR(200), UASort INT, UATemplate NVARCHAR(200))
BEGIN
  IF IFNULL(Id, 0) = 0 THEN
    INSERT INTO UserAlbum (UAName, ShowPath, AlbumDes, UserId, UserName, HitNums, IsLock, LockCause, UASort, UATemplate)
    VALUES (UAName, ShowPath, AlbumDes, UserId, UserName, HitNums, IsLock, LockCause, UASort, UATemplate);
  ELSE
    UPDATE UserAlbum a SET a.UAName = UAName, a.ShowPath = ShowPath, a.AlbumDes = AlbumDes, a.UserName = UserName, a.HitNums = HitNums,
      a.IsLock = IsLock, a.LockCause = LockCause, a.UASort = UASort, a.UATemplate = UATemplate
    WHERE a.Id = Id AND a.UserId = UserId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE UserAblum_Delete(Id INT, UserId INT)
BEGIN
  DELETE FROM UserAlbum WHERE UserAlbum.Id = Id AND UserAlbum.UserId = UserId;
END //

CREATE OR REPLACE PROCEDURE UserAblum_GetAlbumById(Id INT, UserId INT)
BEGIN
  SELECT a.* FROM UserAlbum a WHERE a.Id = Id AND a.UserId = UserId;
END //

CREATE OR REPLACE PROCEDURE UserAlbum_GetList(userId INT, pageIndex INT, pageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  SELECT a.* FROM UserAlbum a WHERE a.UserId = userId ORDER BY a.UASort, a.Id LIMIT skip, pageSize;
  SELECT COUNT(*) FROM UserAlbum a WHERE a.UserId = userId;
END //

-- UserFavorite: @Hits carries the date added; @id and @type are not needed here
CREATE OR REPLACE PROCEDURE UserFavorite_Add(id INT, URLName NVARCHAR(200), URLPath NVARCHAR(500), Hits DATETIME, type INT)
BEGIN
  INSERT INTO UserFavorite (URLName, URLPath, CreateDate) VALUES (URLName, URLPath, Hits);
END //

CREATE OR REPLACE PROCEDURE UserFavorite_Delete(id INT, type INT)
BEGIN
  DELETE FROM UserFavorite WHERE UserFavorite.Id = id;
END //

CREATE OR REPLACE PROCEDURE UserFavorite_pager(CurrentPage INT, pageSize INT, WhereStr NVARCHAR(100))
BEGIN
  DECLARE skip INT DEFAULT (CurrentPage - 1) * pageSize;
  DECLARE w TEXT DEFAULT IF(IFNULL(WhereStr, '') = '', '', CONCAT(' WHERE ', WhereStr));
  PREPARE s FROM CONCAT('SELECT * FROM UserFavorite', w, ' ORDER BY Id DESC LIMIT ?, ?');
  EXECUTE s USING skip, pageSize;
  PREPARE s FROM CONCAT('SELECT COUNT(*) AS RecordCount FROM UserFavorite', w);
  EXECUTE s;
  DEALLOCATE PREPARE s;
END //

-- Log: the system log; a list filter left empty (type 0, empty name or time) takes all
CREATE OR REPLACE PROCEDURE sp_Log_Add(logType INT, loginUserName NVARCHAR(50), loginUserid INT, description NVARCHAR(2000), ipAddress NVARCHAR(50), logTime DATETIME)
BEGIN
  INSERT INTO Log (LogType, LoginUserName, LoginUserId, Description, IpAddress, LogTime)
  VALUES (logType, loginUserName, loginUserid, description, ipAddress, logTime);
END //

CREATE OR REPLACE PROCEDURE sp_Log_Delete(logTime DATETIME)
BEGIN
  DELETE FROM Log WHERE Log.LogTime < logTime;
END //

CREATE OR REPLACE PROCEDURE sp_Log_List(logType INT, loginUserName NVARCHAR(50), startTime NVARCHAR(50), endTime NVARCHAR(50), CurrentPage INT, PageSize INT, OUT RecordCount BIGINT)
BEGIN
  DECLARE skip INT DEFAULT (CurrentPage - 1) * PageSize;
  SELECT COUNT(*) INTO RecordCount FROM Log l
  WHERE (IFNULL(logType, 0) = 0 OR l.LogType = logType) AND (IFNULL(loginUserName, '') = '' OR l.LoginUserName = loginUserName)
    AND (IFNULL(startTime, '') = '' OR l.LogTime >= startTime) AND (IFNULL(endTime, '') = '' OR l.LogTime <= endTime);
  SELECT l.* FROM Log l
  WHERE (IFNULL(logType, 0) = 0 OR l.LogType = logType) AND (IFNULL(loginUserName, '') = '' OR l.LoginUserName = loginUserName)
    AND (IFNULL(startTime, '') = '' OR l.LogTime >= startTime) AND (IFNULL(endTime, '') = '' OR l.LogTime <= endTime)
  ORDER BY l.Id DESC LIMIT skip, PageSize;
END //

-- Card: SiteID holds the card type (1 super user, 0 user); an account already there adds nothing
CREATE OR REPLACE PROCEDURE CP_Card_Add(SiteID INT, Account VARCHAR(20), Password VARCHAR(200), Flag BIT(1), AdminId INT, `Limit` INT, GroupId INT, UserName VARCHAR(50), CreateDate DATETIME)
BEGIN
  IF NOT EXISTS (SELECT 1 FROM Card c WHERE c.Account = Account) THEN
    INSERT INTO Card (SiteID, Account, Password, Flag, AdminId, `Limit`, GroupId, UserName, CreateDate)
    VALUES (SiteID, Account, Password, Flag, AdminId, `Limit`, GroupId, UserName, CreateDate);
    SELECT LAST_INSERT_ID() AS id;
  END IF;
END //

CREATE OR REPLACE PROCEDURE CP_Card_Update(SiteID INT, Account VARCHAR(20), Password VARCHAR(200), Flag BIT(1), AdminId INT, `Limit` INT, GroupId INT, UserName VARCHAR(50), id INT, AdminName NVARCHAR(50), CreateDate DATETIME)
BEGIN
  UPDATE Card c SET c.SiteID = SiteID, c.Account = Account, c.Password = Password, c.Flag = Flag, c.AdminId = AdminId, c.`Limit` = `Limit`,
    c.GroupId = GroupId, c.UserName = UserName, c.AdminName = AdminName, c.CreateDate = CreateDate
  WHERE c.Id = id;
END //

CREATE OR REPLACE PROCEDURE CP_Card_Delete(Account VARCHAR(20))
BEGIN
  DELETE FROM Card WHERE Card.Account = Account;
END //

CREATE OR REPLACE PROCEDURE CP_Card_B(Account VARCHAR(20))
BEGIN
  SELECT c.* FROM Card c WHERE c.Account = Account;
END //

-- @Where is an SQL condition; @PageCount the number of pages
CREATE OR REPLACE PROCEDURE CP_Card_List(PageSize INT, PageIndex INT, OUT PageCount INT, `Where` VARCHAR(100))
BEGIN
  DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
  DECLARE w TEXT DEFAULT IF(IFNULL(`Where`, '') = '', '', CONCAT(' WHERE ', `Where`));
  PREPARE s FROM CONCAT('SELECT COUNT(*) INTO @cp_card_total FROM Card', w);
  EXECUTE s;
  SET PageCount = CEILING(@cp_card_total / PageSize);
  PREPARE s FROM CONCAT('SELECT * FROM Card', w, ' ORDER BY Id DESC LIMIT ?, ?');
  EXECUTE s USING skip, PageSize;
  DEALLOCATE PREPARE s;
END //

-- Enterprise: @ID 0 adds a page, else updates the member's page
CREATE OR REPLACE PROCEDURE M_Enterprise_Add(ID INT, UserId INT, Name NVARCHAR(200), Word TEXT, EnterPrisePic NVARCHAR(500), PageId INT)
BEGIN
  IF IFNULL(ID, 0) = 0 THEN
    INSERT INTO Enterprise (UserId, Name, Word, EnterPrisePic, PageId) VALUES (UserId, Name, Word, EnterPrisePic, PageId);
  ELSE
    UPDATE Enterprise e SET e.Name = Name, e.Word = Word, e.EnterPrisePic = EnterPrisePic, e.PageId = PageId WHERE e.ID = ID AND e.UserId = UserId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE M_Enterprise_Delete(IDList NVARCHAR(4000), UserId INT)
BEGIN
  DELETE FROM Enterprise WHERE FIND_IN_SET(Enterprise.ID, REPLACE(IDList, ' ', '')) AND Enterprise.UserId = UserId;
END //

CREATE OR REPLACE PROCEDURE M_Enterprise_GetEnterprisesById(ID INT, UserId INT)
BEGIN
  SELECT e.* FROM Enterprise e WHERE e.ID = ID AND e.UserId = UserId;
END //

CREATE OR REPLACE PROCEDURE M_Enterprise_GetEnterprisesByUserId(UserId INT, PageIndex INT, PageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
  SELECT e.* FROM Enterprise e WHERE e.UserId = UserId ORDER BY e.ID DESC LIMIT skip, PageSize;
  SELECT COUNT(*) FROM Enterprise e WHERE e.UserId = UserId;
END //

-- Anomaly: channel 0 lists all channels
CREATE OR REPLACE PROCEDURE Proc_AnomalyAdd(channelId INT, infoId INT, note NVARCHAR(500), url VARCHAR(200))
BEGIN
  INSERT INTO Anomaly (ChannelId, InfoId, Note, Url) VALUES (channelId, infoId, note, url);
END //

CREATE OR REPLACE PROCEDURE Proc_AnomalyCheckHas(channelId INT, infoId INT)
BEGIN
  SELECT a.Id FROM Anomaly a WHERE a.ChannelId = channelId AND a.InfoId = infoId;
END //

CREATE OR REPLACE PROCEDURE Proc_AnomalyDelete(id INT)
BEGIN
  DELETE FROM Anomaly WHERE Anomaly.Id = id;
END //

CREATE OR REPLACE PROCEDURE Proc_AnomalyGetPagedList(channelId INT, pageIndex INT, pageSize INT, OUT recordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  SELECT COUNT(*) INTO recordCount FROM Anomaly a WHERE IFNULL(channelId, 0) = 0 OR a.ChannelId = channelId;
  SELECT a.* FROM Anomaly a WHERE IFNULL(channelId, 0) = 0 OR a.ChannelId = channelId ORDER BY a.Id DESC LIMIT skip, pageSize;
END //

DELIMITER ;
