-- CMS content (005): articles, images, downloads and their servers and addresses, specials,
-- channels, columns, tags and their categories, reviews, properties and single pages.
CREATE TABLE IF NOT EXISTS Sytavex_Article (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ClassId INT NOT NULL DEFAULT 0, Title NVARCHAR(255), TitleFontColor NVARCHAR(50), TitleFontType INT NOT NULL DEFAULT 0,
  Rssed INT NOT NULL DEFAULT 0, Zhaiyao VARCHAR(255), Keywords INT NOT NULL DEFAULT 0, Author NVARCHAR(100),
  Copyfrom INT NOT NULL DEFAULT 0, CustomUrl INT NOT NULL DEFAULT 0, TemplateType NVARCHAR(255), AddUserId INT NOT NULL DEFAULT 0,
  ArticleType INT NOT NULL DEFAULT 0, UpdateTime DATETIME, AddTime DATETIME, VoteId VARCHAR(255), GuestbookId INT NOT NULL DEFAULT 0,
  Status BIT NOT NULL DEFAULT 0, UserCateId INT NOT NULL DEFAULT 0, CommentCount INT NOT NULL DEFAULT 0,
  AlsoViewCount INT NOT NULL DEFAULT 0, ViewCount INT NOT NULL DEFAULT 0, GoodCount INT NOT NULL DEFAULT 0,
  BadCount INT NOT NULL DEFAULT 0, BarLoginControl VARCHAR(200), IsRed BIT NOT NULL DEFAULT 0, IsGood BIT NOT NULL DEFAULT 0,
  IsTop BIT NOT NULL DEFAULT 0, IsInfo BIT NOT NULL DEFAULT 0, IsImg BIT NOT NULL DEFAULT 0, TagIdStr VARCHAR(300),
  SiteId NVARCHAR(50), LinkUrl VARCHAR(200), ImgUrl NVARCHAR(255), Content LONGTEXT, flash NVARCHAR(255),
  ReadPoint VARCHAR(255), File1Url NVARCHAR(255), File2Url NVARCHAR(255), IsSetTitle BIT NOT NULL DEFAULT 0,
  HeaderFont NVARCHAR(255), MoreNewsIds VARCHAR(255), IpAdd NVARCHAR(50), IsAutoThumb BIT NOT NULL DEFAULT 0,
  IsRewrite BIT NOT NULL DEFAULT 0, IrregularId INT NOT NULL DEFAULT 0, PicUrls LONGTEXT, PicDescriptions LONGTEXT,
  Remark NVARCHAR(500), IsComment BIT NOT NULL DEFAULT 0, ExpireTime DATETIME, VoteCount INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Sytavex_ArticleViewer (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ArticleId INT NOT NULL, ViewerName NVARCHAR(100) NOT NULL, ViewTime DATETIME,
  UNIQUE KEY (ArticleId, ViewerName)
);
CREATE TABLE IF NOT EXISTS Sytavex_Image (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  UName NVARCHAR(100), AdminUName NVARCHAR(100), GroupId INT, FatherId INT, Title VARCHAR(255), ClassId INT,
  ContentImg LONGTEXT, ParentId INT, TaxisNumber INT, LittleImgPath CHAR(10), Editor INT, ClickNum INT,
  UpDateTime DATETIME, BuildTime DATETIME, TitlePic VARCHAR(255), StorageMediaType INT, IsImgZoom BIT, YaoQiuType INT,
  OpenLevel INT, StatusId INT, TempleStyle INT, FileProperty INT, ParentsPath INT, Attribute INT, FilePath VARCHAR(1000),
  Spare1 BIT, Spare2 BIT, IsRecyle BIT, Spare3 BIT, IsDissent BIT, SpareForUrl VARCHAR(300), IsDelete BIT,
  ContentDesc LONGTEXT, Dir VARCHAR(500), FileName LONGTEXT, ImgFileName LONGTEXT, CurIndex INT,
  TitleImgPath NVARCHAR(255), UserName NVARCHAR(100), GroupIdStr NVARCHAR(255), IsTop BIT, TemplatePath NVARCHAR(255),
  TagIdStr NVARCHAR(300), TagNameStr NVARCHAR(300)
);
CREATE TABLE IF NOT EXISTS DownLoad (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  UserCateId INT, Title NVARCHAR(255), TitleColor NVARCHAR(50), IsBold INT, IsTop INT, TopPic VARCHAR(255), TagId INT,
  TagIdStr NVARCHAR(300), ExtentControlId INT, SpecialId INT, ClassNames NVARCHAR(255), ComeFromType INT, ComeFrom INT,
  PubDate DATETIME, AddDate DATETIME, PicNum VARCHAR(255), SystemId INT, IsShowImg BIT, ModelId INT, Orders INT,
  ChargeType INT, ChargeNum INT, DayDownNums INT NOT NULL DEFAULT 0, Integral INT, FuJianJinBi VARCHAR(200), Trysee BIT,
  IsSlide BIT, IsTurnImg BIT, IsFlash BIT, IsRead BIT, FileUrl VARCHAR(300), FileName NVARCHAR(255), Keyword VARCHAR(200),
  Description NVARCHAR(500), WebCharset NVARCHAR(50), Content LONGTEXT, IsPass INT, Clicks INT, DownNums INT NOT NULL DEFAULT 0,
  HitsId INT, UpdateTime NVARCHAR(50), ClickId NVARCHAR(50), SoftLiveInfo NVARCHAR(255), FileUrl1 NVARCHAR(300),
  FileUrl2 NVARCHAR(300), FileUrl3 NVARCHAR(300), FileUrl4 NVARCHAR(300), FileUrl5 NVARCHAR(300), FileUrl6 NVARCHAR(300),
  FileUrl7 NVARCHAR(300), IsJcDownLoad BIT, PinLunNums INT
);
CREATE TABLE IF NOT EXISTS DownLoadAddress (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  DownServerId INT, TypeId INT, Title NVARCHAR(255), BrowseType NVARCHAR(100), AddressType INT
);
CREATE TABLE IF NOT EXISTS DownLoadServerData (
  DownServerId INT AUTO_INCREMENT PRIMARY KEY,
  DownLoadServerName NVARCHAR(100), DownLoadServerKey NVARCHAR(255), CanAutoBuild BIT, TypeId INT, UserId TEXT,
  AddBy INT, UpdateBy INT, AddDate DATETIME, Hits INT, IsOpened BIT NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS DownLoadServerType (
  TypeId INT AUTO_INCREMENT PRIMARY KEY,
  TypeName NVARCHAR(100)
);
CREATE TABLE IF NOT EXISTS Special (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SChId INT, SParentId INT NOT NULL DEFAULT 0, SName NVARCHAR(30), SOrder NVARCHAR(20), STempFile NVARCHAR(100),
  SFilePath NVARCHAR(200), SIsSystem BIT, SIsLock BIT, SCreateTime DATETIME, SKeyWord NVARCHAR(200), SDescript NVARCHAR(200),
  SHeadernews NVARCHAR(200), SIsShowarticle INT, SContent LONGTEXT, SPictureUrl NVARCHAR(200), SFormLocal VARCHAR(50),
  SFormLocalUrl NVARCHAR(200), SIsHtml BIT, SIsPic BIT, SSize NVARCHAR(20) NOT NULL DEFAULT '0', IsDelete BIT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Channel (
  chId INT AUTO_INCREMENT PRIMARY KEY,
  chName NVARCHAR(100), chNameEn NVARCHAR(100), chDir NVARCHAR(255), isDisabled BIT, chTemplateDir NVARCHAR(255),
  isOuterChain BIT, nRelType INT, chOuterChainUrl NVARCHAR(255), chTheFirstNodeDetailTemplate NVARCHAR(255),
  chTheOtherNodeDetailTemplate NVARCHAR(255), isTheFirstNodeTitle BIT, isLink BIT, chLink VARCHAR(500), nCateId INT,
  chChannelCount NVARCHAR(50), chListPicCount NVARCHAR(50), chListTxtCount NVARCHAR(50), chListContent NVARCHAR(255),
  nParentId INT, isFisrtNodeOpenLink BIT, nListPicWidth INT, nListPicHeight INT, nListPicCutType INT, nListPicCutScale INT,
  nListPicCutFactor INT, nListPicKeepType INT, dLastPublishTime DATETIME, nRecordCount INT, chTypeColor NVARCHAR(50),
  chTypeBColor NVARCHAR(50), chTypeLogo NVARCHAR(255), isTypeChannel BIT, siteId INT, isDeleted BIT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS `Column` (
  ColumnID INT AUTO_INCREMENT PRIMARY KEY,
  ChannelID INT, ParentID INT NOT NULL DEFAULT 0, ColumnName NVARCHAR(100), ColumnEName NVARCHAR(100), ColumnTaxis INT,
  ColumnIsSubClass BIT, LinkUrl VARCHAR(255), IndexTemplate NVARCHAR(255), IndexFileName NVARCHAR(255),
  CategoryTemplate NVARCHAR(255), CategoryFileName NVARCHAR(255), TopColumn BIT, Keyword NVARCHAR(255),
  Description NVARCHAR(500), QueryString NVARCHAR(255), PageSize INT, IsDocument BIT, IsShowInChannel BIT,
  ActionTable NVARCHAR(100), InfoTemplate VARCHAR(255), DisableAdd INT, DisableEdit INT, IsPassDeploy INT, Deploy INT,
  Disabled INT, IsPassword BIT, Password VARCHAR(500), CollectionId INT, IsReadLocal INT, IsEventNameUpdate BIT,
  LastUserId INT, FieldOrder LONGTEXT, IsUserHtml BIT, IsSystemHtml BIT, UserHtml LONGTEXT, SystemHtml LONGTEXT,
  TypeId NVARCHAR(100), IsDelete BIT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Tag (
  TagId INT AUTO_INCREMENT PRIMARY KEY,
  TagName NVARCHAR(100) NOT NULL, TagCategoryId INT NOT NULL DEFAULT 0, ModelType INT NOT NULL DEFAULT 0,
  UId INT, UName NVARCHAR(100), SearchCount INT NOT NULL DEFAULT 0, IsShow BIT NOT NULL DEFAULT 1, AddTime DATETIME
);
CREATE TABLE IF NOT EXISTS TagCategory (
  TagCategoryId INT AUTO_INCREMENT PRIMARY KEY,
  TagCategoryTypeName NVARCHAR(100) NOT NULL, Contents NVARCHAR(500), DisplayIndex INT
);
CREATE TABLE IF NOT EXISTS Review (
  ReviewId INT AUTO_INCREMENT PRIMARY KEY,
  MessageType INT, InformationId NVARCHAR(100), ReviewContent NVARCHAR(4000), IsCheck BIT NOT NULL DEFAULT 0, State INT,
  TopTotal INT, BottomTotal INT, IsAmdin BIT, StatusFlag LONGTEXT, ReviewTime DATETIME, UserNum NVARCHAR(40),
  InformationTitel NVARCHAR(200), IsHidden BIT
);
CREATE TABLE IF NOT EXISTS Property (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  type INT, PropertyTitle NVARCHAR(255), PropertyValue NVARCHAR(1000), PropertyPic NVARCHAR(255), PropertyContent LONGTEXT,
  IsActive INT, PropertyTemplate NVARCHAR(255), PropertyDwarea NVARCHAR(1000), FlagB INT, FlagF INT
);
CREATE TABLE IF NOT EXISTS SinglePage (
  SingleId INT AUTO_INCREMENT PRIMARY KEY,
  SingleType NVARCHAR(100), SingleFoot NVARCHAR(50), SingleSmallClass NVARCHAR(100), SingleSmallTitle NVARCHAR(50),
  SingleTitle NVARCHAR(150), DefaultPicUrl NVARCHAR(200), AdminTime DATETIME
);

DELIMITER //

-- Article: add (Id = 0) or change, expired articles, viewers

CREATE OR REPLACE PROCEDURE Sytavex_SpearticleAddModify(INOUT Id INT, ClassId INT, Title NVARCHAR(255), TitleFontColor NVARCHAR(50),
  TitleFontType INT, Rssed INT, Zhaiyao VARCHAR(255), Keywords INT, Author NVARCHAR(100), Copyfrom INT, CustomUrl INT,
  TemplateType NVARCHAR(255), AddUserId INT, ArticleType INT, UpdateTime DATETIME, AddTime DATETIME, VoteId VARCHAR(255),
  GuestbookId INT, Status BIT, UserCateId INT, CommentCount INT, AlsoViewCount INT, ViewCount INT, GoodCount INT, BadCount INT,
  BarLoginControl VARCHAR(200), IsRed BIT, IsGood BIT, IsTop BIT, IsInfo BIT, IsImg BIT, TagIdStr VARCHAR(300),
  SiteId NVARCHAR(50), LinkUrl VARCHAR(200), ImgUrl NVARCHAR(255), Content LONGTEXT, flash NVARCHAR(255), ReadPoint VARCHAR(255),
  File1Url NVARCHAR(255), File2Url NVARCHAR(255), IsSetTitle BIT, HeaderFont NVARCHAR(255), MoreNewsIds VARCHAR(255),
  IpAdd NVARCHAR(50), IsAutoThumb BIT, IsRewrite BIT, IrregularId INT, PicUrls LONGTEXT, PicDescriptions LONGTEXT,
  Remark NVARCHAR(500), IsComment BIT, ExpireTime DATETIME, VoteCount INT)
BEGIN
  IF IFNULL(Id, 0) = 0 THEN
    INSERT INTO Sytavex_Article (ClassId, Title, TitleFontColor, TitleFontType, Rssed, Zhaiyao, Keywords, Author, Copyfrom,
      CustomUrl, TemplateType, AddUserId, ArticleType, UpdateTime, AddTime, VoteId, GuestbookId, Status, UserCateId,
      CommentCount, AlsoViewCount, ViewCount, GoodCount, BadCount, BarLoginControl, IsRed, IsGood, IsTop, IsInfo, IsImg,
      TagIdStr, SiteId, LinkUrl, ImgUrl, Content, flash, ReadPoint, File1Url, File2Url, IsSetTitle, HeaderFont, MoreNewsIds,
      IpAdd, IsAutoThumb, IsRewrite, IrregularId, PicUrls, PicDescriptions, Remark, IsComment, ExpireTime, VoteCount)
    VALUES (ClassId, Title, TitleFontColor, TitleFontType, Rssed, Zhaiyao, Keywords, Author, Copyfrom,
      CustomUrl, TemplateType, AddUserId, ArticleType, UpdateTime, AddTime, VoteId, GuestbookId, Status, UserCateId,
      CommentCount, AlsoViewCount, ViewCount, GoodCount, BadCount, BarLoginControl, IsRed, IsGood, IsTop, IsInfo, IsImg,
      TagIdStr, SiteId, LinkUrl, ImgUrl, Content, flash, ReadPoint, File1Url, File2Url, IsSetTitle, HeaderFont, MoreNewsIds,
      IpAdd, IsAutoThumb, IsRewrite, IrregularId, PicUrls, PicDescriptions, Remark, IsComment, ExpireTime, VoteCount);
    SET Id = LAST_INSERT_ID();
  ELSE
    UPDATE Sytavex_Article t SET t.ClassId = ClassId, t.Title = Title, t.TitleFontColor = TitleFontColor,
      t.TitleFontType = TitleFontType, t.Rssed = Rssed, t.Zhaiyao = Zhaiyao, t.Keywords = Keywords, t.Author = Author,
      t.Copyfrom = Copyfrom, t.CustomUrl = CustomUrl, t.TemplateType = TemplateType, t.AddUserId = AddUserId,
      t.ArticleType = ArticleType, t.UpdateTime = UpdateTime, t.AddTime = AddTime, t.VoteId = VoteId,
      t.GuestbookId = GuestbookId, t.Status = Status, t.UserCateId = UserCateId, t.CommentCount = CommentCount,
      t.AlsoViewCount = AlsoViewCount, t.ViewCount = ViewCount, t.GoodCount = GoodCount, t.BadCount = BadCount,
      t.BarLoginControl = BarLoginControl, t.IsRed = IsRed, t.IsGood = IsGood, t.IsTop = IsTop, t.IsInfo = IsInfo,
      t.IsImg = IsImg, t.TagIdStr = TagIdStr, t.SiteId = SiteId, t.LinkUrl = LinkUrl, t.ImgUrl = ImgUrl, t.Content = Content,
      t.flash = flash, t.ReadPoint = ReadPoint, t.File1Url = File1Url, t.File2Url = File2Url, t.IsSetTitle = IsSetTitle,
      t.HeaderFont = HeaderFont, t.MoreNewsIds = MoreNewsIds, t.IpAdd = IpAdd, t.IsAutoThumb = IsAutoThumb,
      t.IsRewrite = IsRewrite, t.IrregularId = IrregularId, t.PicUrls = PicUrls, t.PicDescriptions = PicDescriptions,
      t.Remark = Remark, t.IsComment = IsComment, t.ExpireTime = ExpireTime, t.VoteCount = VoteCount
    WHERE t.Id = Id;
  END IF;
END //

-- expired: published (Status = 1) and past ExpireTime, in the column (ColId) or in the channel's columns (ChId); 0 = any
CREATE OR REPLACE PROCEDURE Sytavex_SpArticleGetExpireArticleCount(ChId INT, ColId INT)
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM Sytavex_Article a
  WHERE a.Status = 1 AND a.ExpireTime < now() AND (ColId = 0 OR a.ClassId = ColId)
    AND (ChId = 0 OR a.ClassId IN (SELECT c.ColumnID FROM `Column` c WHERE c.ChannelID = ChId));
  SELECT n;
END //

CREATE OR REPLACE PROCEDURE Sytavex_SpArticleMoveExpireArticle(ChId INT, ColId INT)
BEGIN
  UPDATE Sytavex_Article a SET a.Status = 0
  WHERE a.Status = 1 AND a.ExpireTime < now() AND (ColId = 0 OR a.ClassId = ColId)
    AND (ChId = 0 OR a.ClassId IN (SELECT c.ColumnID FROM `Column` c WHERE c.ChannelID = ChId));
END //

-- a viewer is recorded once; the article's ViewCount counts its viewers
CREATE OR REPLACE PROCEDURE Sytavex_SpArticleAddViewerState(Id INT, viewerName NVARCHAR(100))
BEGIN
  INSERT IGNORE INTO Sytavex_ArticleViewer (ArticleId, ViewerName, ViewTime) VALUES (Id, viewerName, now());
  IF ROW_COUNT() > 0 THEN
    UPDATE Sytavex_Article t SET t.ViewCount = t.ViewCount + 1 WHERE t.Id = Id;
  END IF;
END //

-- Image

CREATE OR REPLACE PROCEDURE Proc_Image_Add(Id INT, UName NVARCHAR(100), AdminUName NVARCHAR(100), GroupId INT, FatherId INT,
  Title VARCHAR(255), ClassId INT, ContentImg LONGTEXT, ParentId INT, TaxisNumber INT, LittleImgPath CHAR(10), Editor INT,
  ClickNum INT, UpDateTime DATETIME, BuildTime DATETIME, TitlePic VARCHAR(255), StorageMediaType INT, IsImgZoom BIT,
  YaoQiuType INT, OpenLevel INT, StatusId INT, TempleStyle INT, FileProperty INT, ParentsPath INT, FilePath VARCHAR(1000),
  Spare1 BIT, Spare2 BIT, IsRecyle BIT, Spare3 BIT, IsDissent BIT, SpareForUrl VARCHAR(300), IsDelete BIT,
  ContentDesc LONGTEXT, Dir VARCHAR(500), FileName LONGTEXT, ImgFileName LONGTEXT, CurIndex INT, OUT result INT)
BEGIN
  INSERT INTO Sytavex_Image (UName, AdminUName, GroupId, FatherId, Title, ClassId, ContentImg, ParentId, TaxisNumber,
    LittleImgPath, Editor, ClickNum, UpDateTime, BuildTime, TitlePic, StorageMediaType, IsImgZoom, YaoQiuType, OpenLevel,
    StatusId, TempleStyle, FileProperty, ParentsPath, FilePath, Spare1, Spare2, IsRecyle, Spare3, IsDissent, SpareForUrl,
    IsDelete, ContentDesc, Dir, FileName, ImgFileName, CurIndex)
  VALUES (UName, AdminUName, GroupId, FatherId, Title, ClassId, ContentImg, ParentId, TaxisNumber,
    LittleImgPath, Editor, ClickNum, UpDateTime, BuildTime, TitlePic, StorageMediaType, IsImgZoom, YaoQiuType, OpenLevel,
    StatusId, TempleStyle, FileProperty, ParentsPath, FilePath, Spare1, Spare2, IsRecyle, Spare3, IsDissent, SpareForUrl,
    IsDelete, ContentDesc, Dir, FileName, ImgFileName, CurIndex);
  SET result = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE Proc_Image_Update(ClassId INT, ParentId INT, UName NVARCHAR(100), AdminUName NVARCHAR(100),
  GroupId INT, FatherId INT, Title VARCHAR(255), TaxisNumber INT, ContentImg LONGTEXT, ContentDesc LONGTEXT,
  LittleImgPath CHAR(10), Editor INT, ClickNum INT, UpDateTime DATETIME, BuildTime DATETIME, TitlePic VARCHAR(255),
  StorageMediaType INT, IsImgZoom BIT, YaoQiuType INT, OpenLevel INT, StatusId INT, TempleStyle INT, FilePath VARCHAR(1000),
  FileProperty INT, ParentsPath INT, Attribute INT, Spare1 BIT, Spare2 BIT, IsRecyle BIT, Spare3 BIT, IsDissent BIT,
  SpareForUrl VARCHAR(300), IsDelete BIT, Dir VARCHAR(500), FileName LONGTEXT, ImgFileName LONGTEXT, CurIndex INT, Id INT)
BEGIN
  UPDATE Sytavex_Image t SET t.ClassId = ClassId, t.ParentId = ParentId, t.UName = UName, t.AdminUName = AdminUName,
    t.GroupId = GroupId, t.FatherId = FatherId, t.Title = Title, t.TaxisNumber = TaxisNumber, t.ContentImg = ContentImg,
    t.ContentDesc = ContentDesc, t.LittleImgPath = LittleImgPath, t.Editor = Editor, t.ClickNum = ClickNum,
    t.UpDateTime = UpDateTime, t.BuildTime = BuildTime, t.TitlePic = TitlePic, t.StorageMediaType = StorageMediaType,
    t.IsImgZoom = IsImgZoom, t.YaoQiuType = YaoQiuType, t.OpenLevel = OpenLevel, t.StatusId = StatusId,
    t.TempleStyle = TempleStyle, t.FilePath = FilePath, t.FileProperty = FileProperty, t.ParentsPath = ParentsPath,
    t.Attribute = Attribute, t.Spare1 = Spare1, t.Spare2 = Spare2, t.IsRecyle = IsRecyle, t.Spare3 = Spare3,
    t.IsDissent = IsDissent, t.SpareForUrl = SpareForUrl, t.IsDelete = IsDelete, t.Dir = Dir, t.FileName = FileName,
    t.ImgFileName = ImgFileName, t.CurIndex = CurIndex
  WHERE t.Id = Id;
END //

-- DownLoad: add (ID = 0) or change, download counts (type 1: today's, else all)

CREATE OR REPLACE PROCEDURE p_DownLoad_Add(INOUT ID INT, UserCateId INT, Title NVARCHAR(255), TitleColor NVARCHAR(50),
  IsBold INT, IsTop INT, TopPic VARCHAR(255), TagId INT, TagIdStr NVARCHAR(300), ExtentControlId INT, SpecialId INT,
  ClassNames NVARCHAR(255), ComeFromType INT, ComeFrom INT, PubDate DATETIME, AddDate DATETIME, PicNum VARCHAR(255),
  SystemId INT, IsShowImg BIT, ModelId INT, Orders INT, ChargeType INT, ChargeNum INT, DayDownNums INT, Integral INT,
  FuJianJinBi VARCHAR(200), Trysee BIT, IsSlide BIT, IsTurnImg BIT, IsFlash BIT, IsRead BIT, FileUrl VARCHAR(300),
  FileName NVARCHAR(255), Keyword VARCHAR(200), Description NVARCHAR(500), WebCharset NVARCHAR(50), Content LONGTEXT,
  IsPass INT, Clicks INT, DownNums INT, HitsId INT, UpdateTime NVARCHAR(50), ClickId NVARCHAR(50), SoftLiveInfo NVARCHAR(255),
  FileUrl1 NVARCHAR(300), FileUrl2 NVARCHAR(300), FileUrl3 NVARCHAR(300), FileUrl4 NVARCHAR(300), FileUrl5 NVARCHAR(300),
  FileUrl6 NVARCHAR(300), FileUrl7 NVARCHAR(300), IsJcDownLoad BIT, PinLunNums INT)
BEGIN
  IF IFNULL(ID, 0) = 0 THEN
    INSERT INTO DownLoad (UserCateId, Title, TitleColor, IsBold, IsTop, TopPic, TagId, TagIdStr, ExtentControlId, SpecialId,
      ClassNames, ComeFromType, ComeFrom, PubDate, AddDate, PicNum, SystemId, IsShowImg, ModelId, Orders, ChargeType,
      ChargeNum, DayDownNums, Integral, FuJianJinBi, Trysee, IsSlide, IsTurnImg, IsFlash, IsRead, FileUrl, FileName, Keyword,
      Description, WebCharset, Content, IsPass, Clicks, DownNums, HitsId, UpdateTime, ClickId, SoftLiveInfo, FileUrl1,
      FileUrl2, FileUrl3, FileUrl4, FileUrl5, FileUrl6, FileUrl7, IsJcDownLoad, PinLunNums)
    VALUES (UserCateId, Title, TitleColor, IsBold, IsTop, TopPic, TagId, TagIdStr, ExtentControlId, SpecialId,
      ClassNames, ComeFromType, ComeFrom, PubDate, AddDate, PicNum, SystemId, IsShowImg, ModelId, Orders, ChargeType,
      ChargeNum, IFNULL(DayDownNums, 0), Integral, FuJianJinBi, Trysee, IsSlide, IsTurnImg, IsFlash, IsRead, FileUrl, FileName,
      Keyword, Description, WebCharset, Content, IsPass, Clicks, IFNULL(DownNums, 0), HitsId, UpdateTime, ClickId, SoftLiveInfo,
      FileUrl1, FileUrl2, FileUrl3, FileUrl4, FileUrl5, FileUrl6, FileUrl7, IsJcDownLoad, PinLunNums);
    SET ID = LAST_INSERT_ID();
  ELSE
    UPDATE DownLoad t SET t.UserCateId = UserCateId, t.Title = Title, t.TitleColor = TitleColor, t.IsBold = IsBold,
      t.IsTop = IsTop, t.TopPic = TopPic, t.TagId = TagId, t.TagIdStr = TagIdStr, t.ExtentControlId = ExtentControlId,
      t.SpecialId = SpecialId, t.ClassNames = ClassNames, t.ComeFromType = ComeFromType, t.ComeFrom = ComeFrom,
      t.PubDate = PubDate, t.AddDate = AddDate, t.PicNum = PicNum, t.SystemId = SystemId, t.IsShowImg = IsShowImg,
      t.ModelId = ModelId, t.Orders = Orders, t.ChargeType = ChargeType, t.ChargeNum = ChargeNum,
      t.DayDownNums = IFNULL(DayDownNums, 0), t.Integral = Integral, t.FuJianJinBi = FuJianJinBi, t.Trysee = Trysee,
      t.IsSlide = IsSlide, t.IsTurnImg = IsTurnImg, t.IsFlash = IsFlash, t.IsRead = IsRead, t.FileUrl = FileUrl,
      t.FileName = FileName, t.Keyword = Keyword, t.Description = Description, t.WebCharset = WebCharset,
      t.Content = Content, t.IsPass = IsPass, t.Clicks = Clicks, t.DownNums = IFNULL(DownNums, 0), t.HitsId = HitsId,
      t.UpdateTime = UpdateTime, t.ClickId = ClickId, t.SoftLiveInfo = SoftLiveInfo, t.FileUrl1 = FileUrl1,
      t.FileUrl2 = FileUrl2, t.FileUrl3 = FileUrl3, t.FileUrl4 = FileUrl4, t.FileUrl5 = FileUrl5, t.FileUrl6 = FileUrl6,
      t.FileUrl7 = FileUrl7, t.IsJcDownLoad = IsJcDownLoad, t.PinLunNums = PinLunNums
    WHERE t.ID = ID;
  END IF;
END //

CREATE OR REPLACE PROCEDURE p_DownLoad_DownPlusOne(ID INT)
BEGIN
  UPDATE DownLoad t SET t.DownNums = t.DownNums + 1, t.DayDownNums = t.DayDownNums + 1 WHERE t.ID = ID;
END //

CREATE OR REPLACE PROCEDURE p_DownLoad_DownZero()
BEGIN
  UPDATE DownLoad SET DayDownNums = 0;
END //

CREATE OR REPLACE PROCEDURE p_DownLoad_GetDownCount(ID INT, type INT)
BEGIN
  SELECT CASE WHEN type = 1 THEN t.DayDownNums ELSE t.DownNums END FROM DownLoad t WHERE t.ID = ID;
END //

-- the download with that ID (0: all), in the order OrderBy names
CREATE OR REPLACE PROCEDURE p_DownLoad_GetDownLoadList(OrderBy NVARCHAR(100), ID INT)
BEGIN
  SET @sql = CONCAT('SELECT * FROM DownLoad WHERE (? = 0 OR ID = ?) ORDER BY ', IFNULL(NULLIF(OrderBy, ''), 'ID DESC'));
  PREPARE s FROM @sql;
  EXECUTE s USING IFNULL(ID, 0), ID;
  DEALLOCATE PREPARE s;
END //

-- DownLoadAddress: add (Id = 0) or change; an address belongs to a download server

CREATE OR REPLACE PROCEDURE D_DownloadAddress_Add(Id INT, DownServerId INT, TypeId INT, Title NVARCHAR(255), BrowseType NVARCHAR(100), AddressType INT)
BEGIN
  IF IFNULL(Id, 0) = 0 THEN
    INSERT INTO DownLoadAddress (DownServerId, TypeId, Title, BrowseType, AddressType)
    VALUES (DownServerId, TypeId, Title, BrowseType, AddressType);
  ELSE
    UPDATE DownLoadAddress t SET t.DownServerId = DownServerId, t.TypeId = TypeId, t.Title = Title,
      t.BrowseType = BrowseType, t.AddressType = AddressType
    WHERE t.Id = Id;
  END IF;
END //

-- the server's next address after currentId
CREATE OR REPLACE PROCEDURE D_DownloadAddress_GetAddressPath(downServerId INT, currentId INT)
BEGIN
  SELECT t.* FROM DownLoadAddress t WHERE t.DownServerId = downServerId AND t.Id > currentId ORDER BY t.Id LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE D_DownLoadAddress_GetGroupList(addressNum INT, downLoadServerId INT)
BEGIN
  SELECT t.* FROM DownLoadAddress t WHERE t.DownServerId = downLoadServerId ORDER BY t.Id LIMIT addressNum;
END //

-- the addresses of the opened servers, each with the download's file
CREATE OR REPLACE PROCEDURE D_DownLoadAddress_GetListBySoftId(SoftId INT)
BEGIN
  SELECT a.*, s.DownLoadServerName, d.ID AS SoftId, d.Title AS SoftTitle, d.FileUrl
  FROM DownLoad d JOIN DownLoadAddress a JOIN DownLoadServerData s ON s.DownServerId = a.DownServerId
  WHERE d.ID = SoftId AND s.IsOpened = 1
  ORDER BY a.DownServerId, a.Id;
END //

-- DownLoadServer: servers (add when DownServerId = 0, else change) and their types (TypeId likewise)

CREATE OR REPLACE PROCEDURE D_DownloadServerData_Add(DownServerId INT, DownLoadServerName NVARCHAR(100),
  DownLoadServerKey NVARCHAR(255), CanAutoBuild BIT, TypeId INT, UserId TEXT, AddBy INT, UpdateBy INT, AddDate DATETIME, Hits INT)
BEGIN
  IF IFNULL(DownServerId, 0) = 0 THEN
    INSERT INTO DownLoadServerData (DownLoadServerName, DownLoadServerKey, CanAutoBuild, TypeId, UserId, AddBy, UpdateBy, AddDate, Hits)
    VALUES (DownLoadServerName, DownLoadServerKey, CanAutoBuild, TypeId, UserId, AddBy, UpdateBy, AddDate, Hits);
  ELSE
    UPDATE DownLoadServerData t SET t.DownLoadServerName = DownLoadServerName, t.DownLoadServerKey = DownLoadServerKey,
      t.CanAutoBuild = CanAutoBuild, t.TypeId = TypeId, t.UserId = UserId, t.UpdateBy = UpdateBy, t.Hits = Hits
    WHERE t.DownServerId = DownServerId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerType_Add(TypeId INT, TypeName NVARCHAR(100))
BEGIN
  IF IFNULL(TypeId, 0) = 0 THEN
    INSERT INTO DownLoadServerType (TypeName) VALUES (TypeName);
  ELSE
    UPDATE DownLoadServerType t SET t.TypeName = TypeName WHERE t.TypeId = TypeId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerData_Delete(downServerId INT)
BEGIN
  DELETE FROM DownLoadServerData WHERE DownLoadServerData.DownServerId = downServerId;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerType_Delete(TypeId INT)
BEGIN
  DELETE FROM DownLoadServerType WHERE DownLoadServerType.TypeId = TypeId;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerData_GetInfo(DownServerId INT)
BEGIN
  SELECT t.* FROM DownLoadServerData t WHERE t.DownServerId = DownServerId;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerData_GetList(TypeId INT)
BEGIN
  SELECT t.* FROM DownLoadServerData t WHERE t.TypeId = TypeId ORDER BY t.DownServerId;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerType_GetInfo(TypeId INT)
BEGIN
  SELECT t.* FROM DownLoadServerType t WHERE t.TypeId = TypeId;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerType_GetList()
BEGIN
  SELECT * FROM DownLoadServerType ORDER BY TypeId;
END //

-- a row while a server still has the type: then the type may not be deleted
CREATE OR REPLACE PROCEDURE Check_IsAllowDeleteType(TypeId INT)
BEGIN
  SELECT t.DownServerId FROM DownLoadServerData t WHERE t.TypeId = TypeId LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE D_DownloadServerData_SetIsOpened(DownServerId INT, IsOpened BIT)
BEGIN
  UPDATE DownLoadServerData t SET t.IsOpened = IsOpened WHERE t.DownServerId = DownServerId;
END //

-- Special: Cms_SpecialDel marks a special deleted, Cms_Special_Del4 removes it

CREATE OR REPLACE PROCEDURE Cms_SpecialAdd(chid INT, parentid INT, sname NVARCHAR(30), sorder NVARCHAR(20), stempfile NVARCHAR(100),
  sfilepath NVARCHAR(200), sissystem BIT, sislock BIT, screatetime DATETIME, skeyword NVARCHAR(200), sdescript NVARCHAR(200),
  sheadernews NVARCHAR(200), sisshowarticle INT, s_content LONGTEXT, sspictureurl NVARCHAR(200), sformlocal VARCHAR(50),
  sformlocalurl NVARCHAR(200), sishtml BIT)
BEGIN
  INSERT INTO Special (SChId, SParentId, SName, SOrder, STempFile, SFilePath, SIsSystem, SIsLock, SCreateTime, SKeyWord,
    SDescript, SHeadernews, SIsShowarticle, SContent, SPictureUrl, SFormLocal, SFormLocalUrl, SIsHtml)
  VALUES (chid, IFNULL(parentid, 0), sname, sorder, stempfile, sfilepath, sissystem, sislock, screatetime, skeyword,
    sdescript, sheadernews, sisshowarticle, s_content, sspictureurl, sformlocal, sformlocalurl, sishtml);
END //

CREATE OR REPLACE PROCEDURE Cms_SpecialUpd(sid INT, chid INT, parentid INT, sname NVARCHAR(30), stempfile NVARCHAR(100),
  sfilepath NVARCHAR(200), sissystem BIT, sislock BIT, screatetime DATETIME, skeyword NVARCHAR(200), sdescript NVARCHAR(200),
  sheadernews NVARCHAR(200), sisshowarticle INT, s_content LONGTEXT, sspictureurl NVARCHAR(200), sformlocal VARCHAR(50),
  sformlocalurl NVARCHAR(200), sorder NVARCHAR(20), sishtml BIT)
BEGIN
  UPDATE Special t SET t.SChId = chid, t.SParentId = IFNULL(parentid, 0), t.SName = sname, t.STempFile = stempfile,
    t.SFilePath = sfilepath, t.SIsSystem = sissystem, t.SIsLock = sislock, t.SCreateTime = screatetime,
    t.SKeyWord = skeyword, t.SDescript = sdescript, t.SHeadernews = sheadernews, t.SIsShowarticle = sisshowarticle,
    t.SContent = s_content, t.SPictureUrl = sspictureurl, t.SFormLocal = sformlocal, t.SFormLocalUrl = sformlocalurl,
    t.SOrder = sorder, t.SIsHtml = sishtml
  WHERE t.ID = sid;
END //

CREATE OR REPLACE PROCEDURE Cms_Special_ListByChId(chId INT)
BEGIN
  SELECT t.*, t.SParentId AS ParentID FROM Special t WHERE t.SChId = chId AND t.IsDelete = 0 ORDER BY t.ID;
END //

CREATE OR REPLACE PROCEDURE Cms_Special_Del4(specialId INT)
BEGIN
  DELETE FROM Special WHERE Special.ID = specialId;
END //

CREATE OR REPLACE PROCEDURE Cms_SpecialDel(ID INT)
BEGIN
  UPDATE Special t SET t.IsDelete = 1 WHERE t.ID = ID;
END //

-- SelectType 1: the specials under parentid; otherwise all
CREATE OR REPLACE PROCEDURE Cms_Special_List(SelectType INT, parentid INT)
BEGIN
  SELECT t.*, t.SParentId AS ParentID FROM Special t
  WHERE t.IsDelete = 0 AND (IFNULL(SelectType, 0) <> 1 OR t.SParentId = parentid)
  ORDER BY t.ID;
END //

CREATE OR REPLACE PROCEDURE Cms_Special_Model(ID INT)
BEGIN
  SELECT t.* FROM Special t WHERE t.ID = ID;
END //

-- Channel: proc_Channel_Delete marks a channel deleted, proc_Channel_CompleteDelete removes it

CREATE OR REPLACE PROCEDURE proc_Channel_Add(chName NVARCHAR(100), chNameEn NVARCHAR(100), chDir NVARCHAR(255), isDisabled BIT,
  chTemplateDir NVARCHAR(255), isOuterChain BIT, nRelType INT, chOuterChainUrl NVARCHAR(255),
  chTheFirstNodeDetailTemplate NVARCHAR(255), chTheOtherNodeDetailTemplate NVARCHAR(255), isTheFirstNodeTitle BIT,
  isLink BIT, chLink VARCHAR(500), nCateId INT, chChannelCount NVARCHAR(50), chListPicCount NVARCHAR(50),
  chListTxtCount NVARCHAR(50), chListContent NVARCHAR(255), nParentId INT, isFisrtNodeOpenLink BIT, nListPicWidth INT,
  nListPicHeight INT, nListPicCutType INT, nListPicCutScale INT, nListPicCutFactor INT, nListPicKeepType INT,
  dLastPublishTime DATETIME, nRecordCount INT, chTypeColor NVARCHAR(50), chTypeBColor NVARCHAR(50), chTypeLogo NVARCHAR(255),
  isTypeChannel BIT, siteId INT)
BEGIN
  DECLARE newId INT;
  INSERT INTO Channel (chName, chNameEn, chDir, isDisabled, chTemplateDir, isOuterChain, nRelType, chOuterChainUrl,
    chTheFirstNodeDetailTemplate, chTheOtherNodeDetailTemplate, isTheFirstNodeTitle, isLink, chLink, nCateId,
    chChannelCount, chListPicCount, chListTxtCount, chListContent, nParentId, isFisrtNodeOpenLink, nListPicWidth,
    nListPicHeight, nListPicCutType, nListPicCutScale, nListPicCutFactor, nListPicKeepType, dLastPublishTime, nRecordCount,
    chTypeColor, chTypeBColor, chTypeLogo, isTypeChannel, siteId)
  VALUES (chName, chNameEn, chDir, isDisabled, chTemplateDir, isOuterChain, nRelType, chOuterChainUrl,
    chTheFirstNodeDetailTemplate, chTheOtherNodeDetailTemplate, isTheFirstNodeTitle, isLink, chLink, nCateId,
    chChannelCount, chListPicCount, chListTxtCount, chListContent, nParentId, isFisrtNodeOpenLink, nListPicWidth,
    nListPicHeight, nListPicCutType, nListPicCutScale, nListPicCutFactor, nListPicKeepType, dLastPublishTime, nRecordCount,
    chTypeColor, chTypeBColor, chTypeLogo, isTypeChannel, siteId);
  SET newId = LAST_INSERT_ID();
  SELECT newId;
END //

CREATE OR REPLACE PROCEDURE proc_Channel_CompleteDelete(nChId INT)
BEGIN
  DELETE FROM Channel WHERE Channel.chId = nChId;
END //

CREATE OR REPLACE PROCEDURE proc_Channel_Delete(nId INT)
BEGIN
  UPDATE Channel t SET t.isDeleted = 1 WHERE t.chId = nId;
END //

CREATE OR REPLACE PROCEDURE proc_Channel_GetAll()
BEGIN
  SELECT * FROM Channel WHERE isDeleted = 0 ORDER BY chId;
END //

CREATE OR REPLACE PROCEDURE proc_Channel_GetAllBySite(siteId INT)
BEGIN
  SELECT * FROM Channel t WHERE t.isDeleted = 0 AND t.siteId = siteId ORDER BY t.chId;
END //

-- a page of the channels that strWhere (a condition, may be empty) selects, then their count
CREATE OR REPLACE PROCEDURE proc_Channel_List(PageSize INT, PageIndex INT, strWhere NVARCHAR(2000))
BEGIN
  DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
  DECLARE cond NVARCHAR(2100) DEFAULT IF(IFNULL(strWhere, '') = '', '', CONCAT(' AND (', strWhere, ')'));
  SET @sql = CONCAT('SELECT * FROM Channel WHERE isDeleted = 0', cond, ' ORDER BY chId LIMIT ?, ?');
  PREPARE s FROM @sql;
  EXECUTE s USING skip, PageSize;
  DEALLOCATE PREPARE s;
  SET @sql = CONCAT('SELECT COUNT(*) AS RecordCount FROM Channel WHERE isDeleted = 0', cond);
  PREPARE s FROM @sql;
  EXECUTE s;
  DEALLOCATE PREPARE s;
END //

CREATE OR REPLACE PROCEDURE proc_Channel_SetDisable(nId INT, nIsDisabled BIT)
BEGIN
  UPDATE Channel t SET t.isDisabled = nIsDisabled WHERE t.chId = nId;
END //

CREATE OR REPLACE PROCEDURE proc_Channel_Update(nId INT, chName NVARCHAR(100), chNameEn NVARCHAR(100), chDir NVARCHAR(255),
  isDisabled BIT, chTemplateDir NVARCHAR(255), isOuterChain BIT, nRelType INT, chOuterChainUrl NVARCHAR(255),
  chTheFirstNodeDetailTemplate NVARCHAR(255), chTheOtherNodeDetailTemplate NVARCHAR(255), isTheFirstNodeTitle BIT,
  isLink BIT, chLink VARCHAR(500), nCateId INT, chChannelCount NVARCHAR(50), chListPicCount NVARCHAR(50),
  chListTxtCount NVARCHAR(50), chListContent NVARCHAR(255), nParentId INT, isFisrtNodeOpenLink BIT, nListPicWidth INT,
  nListPicHeight INT, nListPicCutType INT, nListPicCutScale INT, nListPicCutFactor INT, nListPicKeepType INT,
  nRecordCount INT, chTypeColor NVARCHAR(50), chTypeBColor NVARCHAR(50), chTypeLogo NVARCHAR(255), siteId INT)
BEGIN
  UPDATE Channel t SET t.chName = chName, t.chNameEn = chNameEn, t.chDir = chDir, t.isDisabled = isDisabled,
    t.chTemplateDir = chTemplateDir, t.isOuterChain = isOuterChain, t.nRelType = nRelType,
    t.chOuterChainUrl = chOuterChainUrl, t.chTheFirstNodeDetailTemplate = chTheFirstNodeDetailTemplate,
    t.chTheOtherNodeDetailTemplate = chTheOtherNodeDetailTemplate, t.isTheFirstNodeTitle = isTheFirstNodeTitle,
    t.isLink = isLink, t.chLink = chLink, t.nCateId = nCateId, t.chChannelCount = chChannelCount,
    t.chListPicCount = chListPicCount, t.chListTxtCount = chListTxtCount, t.chListContent = chListContent,
    t.nParentId = nParentId, t.isFisrtNodeOpenLink = isFisrtNodeOpenLink, t.nListPicWidth = nListPicWidth,
    t.nListPicHeight = nListPicHeight, t.nListPicCutType = nListPicCutType, t.nListPicCutScale = nListPicCutScale,
    t.nListPicCutFactor = nListPicCutFactor, t.nListPicKeepType = nListPicKeepType, t.nRecordCount = nRecordCount,
    t.chTypeColor = chTypeColor, t.chTypeBColor = chTypeBColor, t.chTypeLogo = chTypeLogo, t.siteId = siteId
  WHERE t.chId = nId;
END //

-- Column: WD_Column_SysDelete marks columns deleted, WD_Column_CompleteDelete removes one

CREATE OR REPLACE PROCEDURE WD_Column_Add(ChannelID INT, ColumnName NVARCHAR(100), ColumnEName NVARCHAR(100), ColumnTaxis INT,
  ColumnIsSubClass BIT, LinkUrl VARCHAR(255), IndexTemplate NVARCHAR(255), IndexFileName NVARCHAR(255),
  CategoryTemplate NVARCHAR(255), CategoryFileName NVARCHAR(255), TopColumn BIT, Keyword NVARCHAR(255),
  Description NVARCHAR(500), QueryString NVARCHAR(255), PageSize INT, IsDocument BIT, IsShowInChannel BIT,
  ActionTable NVARCHAR(100), DisableAdd INT, DisableEdit INT, isPassDeploy INT, Deploy INT, Disabled INT, IsPas BIT,
  lingPa VARCHAR(500), CollectionId INT, IsReadLocal INT, IsEventNameUpdate BIT, LastUserId INT, IDENTITY INT)
BEGIN
  DECLARE newId INT;
  INSERT INTO `Column` (ChannelID, ColumnName, ColumnEName, ColumnTaxis, ColumnIsSubClass, LinkUrl, IndexTemplate,
    IndexFileName, CategoryTemplate, CategoryFileName, TopColumn, Keyword, Description, QueryString, PageSize, IsDocument,
    IsShowInChannel, ActionTable, DisableAdd, DisableEdit, IsPassDeploy, Deploy, Disabled, IsPassword, Password,
    CollectionId, IsReadLocal, IsEventNameUpdate, LastUserId)
  VALUES (ChannelID, ColumnName, ColumnEName, ColumnTaxis, ColumnIsSubClass, LinkUrl, IndexTemplate,
    IndexFileName, CategoryTemplate, CategoryFileName, TopColumn, Keyword, Description, QueryString, PageSize, IsDocument,
    IsShowInChannel, ActionTable, DisableAdd, DisableEdit, isPassDeploy, Deploy, Disabled, IsPas, lingPa,
    CollectionId, IsReadLocal, IsEventNameUpdate, LastUserId);
  SET newId = LAST_INSERT_ID();
  SELECT newId;
END //

CREATE OR REPLACE PROCEDURE WD_Column_Update(ColumnID INT, ChannelID INT, ColumnName NVARCHAR(100), ColumnEName NVARCHAR(100),
  ColumnTaxis INT, ColumnIsSubClass BIT, LinkUrl VARCHAR(255), IndexTemplate NVARCHAR(255), IndexFileName NVARCHAR(255),
  CategoryTemplate NVARCHAR(255), CategoryFileName NVARCHAR(255), TopColumn BIT, Keyword NVARCHAR(255),
  Description NVARCHAR(500), QueryString NVARCHAR(255), PageSize INT, IsDocument BIT, IsShowInChannel BIT,
  ActionTable NVARCHAR(100), DisableAdd INT, DisableEdit INT, isPassDeploy INT, Deploy INT, Disabled INT, IsPas BIT,
  lingPa VARCHAR(500), CollectionId INT, IsReadLocal INT, IsEventNameUpdate BIT)
BEGIN
  UPDATE `Column` t SET t.ChannelID = ChannelID, t.ColumnName = ColumnName, t.ColumnEName = ColumnEName,
    t.ColumnTaxis = ColumnTaxis, t.ColumnIsSubClass = ColumnIsSubClass, t.LinkUrl = LinkUrl,
    t.IndexTemplate = IndexTemplate, t.IndexFileName = IndexFileName, t.CategoryTemplate = CategoryTemplate,
    t.CategoryFileName = CategoryFileName, t.TopColumn = TopColumn, t.Keyword = Keyword, t.Description = Description,
    t.QueryString = QueryString, t.PageSize = PageSize, t.IsDocument = IsDocument, t.IsShowInChannel = IsShowInChannel,
    t.ActionTable = ActionTable, t.DisableAdd = DisableAdd, t.DisableEdit = DisableEdit, t.IsPassDeploy = isPassDeploy,
    t.Deploy = Deploy, t.Disabled = Disabled, t.IsPassword = IsPas, t.Password = lingPa, t.CollectionId = CollectionId,
    t.IsReadLocal = IsReadLocal, t.IsEventNameUpdate = IsEventNameUpdate
  WHERE t.ColumnID = ColumnID;
END //

CREATE OR REPLACE PROCEDURE WD_Column_UpdateTemplateByID(ColumnID INT, ColumnEName NVARCHAR(100), IndexTemplate NVARCHAR(255),
  CategoryTemplate NVARCHAR(255), IndexFileName NVARCHAR(255))
BEGIN
  UPDATE `Column` t SET t.ColumnEName = ColumnEName, t.IndexTemplate = IndexTemplate, t.CategoryTemplate = CategoryTemplate,
    t.IndexFileName = IndexFileName
  WHERE t.ColumnID = ColumnID;
END //

CREATE OR REPLACE PROCEDURE WD_Column_UpdateActionTableTemplate(ColId INT, ActionTable NVARCHAR(100), InfoTemplate VARCHAR(255))
BEGIN
  UPDATE `Column` t SET t.ActionTable = ActionTable, t.InfoTemplate = InfoTemplate WHERE t.ColumnID = ColId;
END //

CREATE OR REPLACE PROCEDURE WD_Column_GetAll()
BEGIN
  SELECT * FROM `Column` WHERE IsDelete = 0 ORDER BY ChannelID, ColumnTaxis, ColumnID;
END //

CREATE OR REPLACE PROCEDURE WD_Column_CompleteDelete(colId INT)
BEGIN
  DELETE FROM `Column` WHERE `Column`.ColumnID = colId;
END //

-- moves a column (and the columns in childIdStr, comma separated) under a channel (isChannel) or under another column
CREATE OR REPLACE PROCEDURE WD_Column_MoveColumn(colId INT, targetId INT, isChannel BIT, childIdStr NVARCHAR(4000))
BEGIN
  DECLARE chId INT;
  IF isChannel = 1 THEN
    SET chId = targetId;
    UPDATE `Column` t SET t.ParentID = 0 WHERE t.ColumnID = colId;
  ELSE
    SELECT c.ChannelID INTO chId FROM `Column` c WHERE c.ColumnID = targetId;
    UPDATE `Column` t SET t.ParentID = targetId WHERE t.ColumnID = colId;
  END IF;
  UPDATE `Column` t SET t.ChannelID = chId WHERE t.ColumnID = colId OR FIND_IN_SET(t.ColumnID, IFNULL(childIdStr, ''));
END //

CREATE OR REPLACE PROCEDURE WD_Column_SysDelete(chId INT, colStr NVARCHAR(4000))
BEGIN
  UPDATE `Column` t SET t.IsDelete = 1 WHERE t.ChannelID = chId AND FIND_IN_SET(t.ColumnID, colStr);
END //

CREATE OR REPLACE PROCEDURE WD_Column_UpdateHtml(ColId INT, FieldOrder LONGTEXT, IsUserHtml BIT, IsSystemHtml BIT,
  UserHtml LONGTEXT, SystemHtml LONGTEXT, TypeId NVARCHAR(100))
BEGIN
  UPDATE `Column` t SET t.FieldOrder = FieldOrder, t.IsUserHtml = IsUserHtml, t.IsSystemHtml = IsSystemHtml,
    t.UserHtml = UserHtml, t.SystemHtml = SystemHtml, t.TypeId = TypeId
  WHERE t.ColumnID = ColId;
END //

-- Tag: a name is added once (per model type)

CREATE OR REPLACE PROCEDURE Sp_Tag_Add(TagName NVARCHAR(100), TagCategoryId INT, UId INT, UName NVARCHAR(100))
BEGIN
  INSERT INTO Tag (TagName, TagCategoryId, UId, UName, AddTime)
  SELECT TagName, IFNULL(TagCategoryId, 0), UId, UName, now() FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Tag t WHERE t.TagName = TagName AND t.ModelType = 0);
END //

-- adds the comma separated names that are new; one row: their ids and names, comma separated
CREATE OR REPLACE PROCEDURE Sp_Tag_AddTagStr(TagNameStr NVARCHAR(4000), ModelType INT, UId INT, UName NVARCHAR(100))
BEGIN
  DECLARE rest NVARCHAR(4000) DEFAULT CONCAT(IFNULL(TagNameStr, ''), ',');
  DECLARE oneName NVARCHAR(100);
  DECLARE tagId INT;
  DECLARE idList NVARCHAR(4000) DEFAULT '';
  DECLARE nameList NVARCHAR(4000) DEFAULT '';
  WHILE rest <> '' DO
    SET oneName = TRIM(SUBSTRING_INDEX(rest, ',', 1));
    SET rest = SUBSTRING(rest, LOCATE(',', rest) + 1);
    IF oneName <> '' THEN
      SET tagId = NULL;
      SELECT t.TagId INTO tagId FROM Tag t WHERE t.TagName = oneName AND t.ModelType = IFNULL(ModelType, 0) LIMIT 1;
      IF tagId IS NULL THEN
        INSERT INTO Tag (TagName, ModelType, UId, UName, AddTime) VALUES (oneName, IFNULL(ModelType, 0), UId, UName, now());
        SET tagId = LAST_INSERT_ID();
      END IF;
      SET idList = CONCAT(idList, IF(idList = '', '', ','), tagId);
      SET nameList = CONCAT(nameList, IF(nameList = '', '', ','), oneName);
    END IF;
  END WHILE;
  SELECT idList AS TagIdStr, nameList AS TagNameStr;
END //

CREATE OR REPLACE PROCEDURE Sp_Tag_ClearSearchCount()
BEGIN
  UPDATE Tag SET IsShow = 1 WHERE IsShow = 0;
END //

CREATE OR REPLACE PROCEDURE Sp_Tag_Delete(SearchCount INT)
BEGIN
  UPDATE Tag t SET t.SearchCount = GREATEST(t.SearchCount - SearchCount, 0) WHERE t.SearchCount > 0;
END //

CREATE OR REPLACE PROCEDURE Sp_Tag_GetListLimitPages(CurrPage INT, PageSize INT, OUT RecordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (CurrPage - 1) * PageSize;
  SELECT COUNT(*) INTO RecordCount FROM Tag;
  SELECT * FROM Tag ORDER BY SearchCount DESC, TagId LIMIT skip, PageSize;
END //

CREATE OR REPLACE PROCEDURE Sp_Tag_SetSearchCount(TagName NVARCHAR(100), ModelType INT)
BEGIN
  UPDATE Tag t SET t.SearchCount = t.SearchCount + 10 WHERE t.TagName = TagName AND t.ModelType = ModelType;
END //

-- TagCategory: added, or changed when the name is there already

CREATE OR REPLACE PROCEDURE Sp_TagCategory_Add(TagCategoryTypeName NVARCHAR(100), Contents NVARCHAR(500), DisplayIndex INT)
BEGIN
  IF EXISTS (SELECT 1 FROM TagCategory c WHERE c.TagCategoryTypeName = TagCategoryTypeName) THEN
    UPDATE TagCategory t SET t.Contents = Contents, t.DisplayIndex = DisplayIndex WHERE t.TagCategoryTypeName = TagCategoryTypeName;
  ELSE
    INSERT INTO TagCategory (TagCategoryTypeName, Contents, DisplayIndex) VALUES (TagCategoryTypeName, Contents, DisplayIndex);
  END IF;
END //

CREATE OR REPLACE PROCEDURE Sp_TagCategory_Delete(TagCategoryId INT)
BEGIN
  DELETE FROM TagCategory WHERE TagCategory.TagCategoryId = TagCategoryId;
END //

CREATE OR REPLACE PROCEDURE Sp_TagCategory_GetList()
BEGIN
  SELECT * FROM TagCategory ORDER BY DisplayIndex, TagCategoryId;
END //

-- Review

CREATE OR REPLACE PROCEDURE Sytavex_Review_Add(MessageType INT, InformationId NVARCHAR(100), ReviewContent NVARCHAR(4000),
  IsCheck BIT, State INT, TopTotal INT, BottomTotal INT, IsAmdin BIT, StatusFlag LONGTEXT, ReviewTime DATETIME,
  UserNum NVARCHAR(40), InformationTitle NVARCHAR(200), IsHidden BIT)
BEGIN
  INSERT INTO Review (MessageType, InformationId, ReviewContent, IsCheck, State, TopTotal, BottomTotal, IsAmdin, StatusFlag,
    ReviewTime, UserNum, InformationTitel, IsHidden)
  VALUES (MessageType, InformationId, ReviewContent, IFNULL(IsCheck, 0), State, TopTotal, BottomTotal, IsAmdin, StatusFlag,
    ReviewTime, UserNum, InformationTitle, IsHidden);
END //

-- IsBatchDelete 0: the review ReviewId; 1: the reviews of one information (ModeType, InfoId)
CREATE OR REPLACE PROCEDURE Sytavex_Review_Del(ReviewId INT, IsBatchDelete INT, ModeType INT, InfoId INT)
BEGIN
  IF IsBatchDelete = 1 THEN
    DELETE FROM Review WHERE Review.MessageType = ModeType AND Review.InformationId = InfoId;
  ELSE
    DELETE FROM Review WHERE Review.ReviewId = ReviewId;
  END IF;
END //

-- Flag 0: one review; Flag 1: set its IsCheck; PageIndex given: a page of the reviews WhereStr selects (a condition,
-- may be empty), then their count; otherwise the reviews of one information
CREATE OR REPLACE PROCEDURE Sytavex_Review_List(ReviewId INT, Flag INT, IsCheck BIT, PageIndex INT, PageSize INT,
  WhereStr NVARCHAR(500), MessageType INT, InformationId NVARCHAR(100))
BEGIN
  DECLARE skip INT;
  DECLARE cond NVARCHAR(600);
  IF Flag = 0 THEN
    SELECT r.*, r.InformationId AS InfoId FROM Review r WHERE r.ReviewId = ReviewId;
  ELSEIF Flag = 1 THEN
    UPDATE Review r SET r.IsCheck = IsCheck WHERE r.ReviewId = ReviewId;
  ELSEIF PageIndex IS NOT NULL THEN
    SET skip = (PageIndex - 1) * PageSize;
    SET cond = IF(IFNULL(WhereStr, '') = '', '', CONCAT(' WHERE ', WhereStr));
    SET @sql = CONCAT('SELECT * FROM Review', cond, ' ORDER BY ReviewId DESC LIMIT ?, ?');
    PREPARE s FROM @sql;
    EXECUTE s USING skip, PageSize;
    DEALLOCATE PREPARE s;
    SET @sql = CONCAT('SELECT COUNT(*) AS RecordCount FROM Review', cond);
    PREPARE s FROM @sql;
    EXECUTE s;
    DEALLOCATE PREPARE s;
  ELSE
    SELECT r.* FROM Review r
    WHERE r.MessageType = MessageType AND r.InformationId = InformationId AND r.IsCheck = IsCheck
    ORDER BY r.ReviewId;
  END IF;
END //

-- a page of the reviews of one model type, with the title of their information in TableName, then their count
CREATE OR REPLACE PROCEDURE Sytavex_Review_GetManageList(TableName NVARCHAR(100), MessageType INT, PageIndex INT, pageSize INT, IsCheck BIT)
BEGIN
  DECLARE skip INT DEFAULT (PageIndex - 1) * pageSize;
  SET @sql = CONCAT('SELECT r.*, i.Title FROM Review r LEFT JOIN `', REPLACE(TableName, '`', '``'),
    '` i ON i.Id = r.InformationId WHERE r.MessageType = ? AND r.IsCheck = ? ORDER BY r.ReviewId DESC LIMIT ?, ?');
  PREPARE s FROM @sql;
  EXECUTE s USING MessageType, IsCheck, skip, pageSize;
  DEALLOCATE PREPARE s;
  SELECT COUNT(*) AS RecordCount FROM Review r WHERE r.MessageType = MessageType AND r.IsCheck = IsCheck;
END //

-- Property (its parent is FlagF); ids and parents come as comma separated lists

CREATE OR REPLACE PROCEDURE Sytavex_PropertyAdd(type INT, PropertyTitle NVARCHAR(255), PropertyValue NVARCHAR(1000),
  PropertyPic NVARCHAR(255), PropertyContent LONGTEXT, IsActive INT, PropertyTemplate NVARCHAR(255), dwarea NVARCHAR(1000),
  FlagB INT, FlagF INT)
BEGIN
  INSERT INTO Property (type, PropertyTitle, PropertyValue, PropertyPic, PropertyContent, IsActive, PropertyTemplate,
    PropertyDwarea, FlagB, FlagF)
  VALUES (type, PropertyTitle, PropertyValue, PropertyPic, PropertyContent, IsActive, PropertyTemplate, dwarea, FlagB, FlagF);
END //

CREATE OR REPLACE PROCEDURE Sytavex_PropertyUpdate(id INT, type INT, PropertyTitle NVARCHAR(255), PropertyValue NVARCHAR(1000),
  PropertyPic NVARCHAR(255), PropertyContent LONGTEXT, IsActive INT, PropertyTemplate NVARCHAR(255), dwarea NVARCHAR(1000),
  FlagB INT, FlagF INT)
BEGIN
  UPDATE Property t SET t.type = type, t.PropertyTitle = PropertyTitle, t.PropertyValue = PropertyValue,
    t.PropertyPic = PropertyPic, t.PropertyContent = PropertyContent, t.IsActive = IsActive,
    t.PropertyTemplate = PropertyTemplate, t.PropertyDwarea = dwarea, t.FlagB = FlagB, t.FlagF = FlagF
  WHERE t.Id = id;
END //

-- type 0: PropertyValue, 1: PropertyContent, 2: PropertyDwarea
CREATE OR REPLACE PROCEDURE Sytavex_UpdatePropertyArea(id INT, type INT, value NVARCHAR(4000))
BEGIN
  UPDATE Property t SET
    t.PropertyValue = IF(type = 0, value, t.PropertyValue),
    t.PropertyContent = IF(type = 1, value, t.PropertyContent),
    t.PropertyDwarea = IF(type = 2, value, t.PropertyDwarea)
  WHERE t.Id = id;
END //

CREATE OR REPLACE PROCEDURE Sytavex_PropertyDelete(idStr NVARCHAR(4000))
BEGIN
  DELETE FROM Property WHERE FIND_IN_SET(Property.Id, idStr);
END //

CREATE OR REPLACE PROCEDURE Sytavex_GetAllSubProperty(subIdStr NVARCHAR(4000))
BEGIN
  SELECT * FROM Property WHERE FIND_IN_SET(Id, subIdStr) ORDER BY Id;
END //

CREATE OR REPLACE PROCEDURE Sytavex_PropertyModel(id INT)
BEGIN
  SELECT t.* FROM Property t WHERE t.Id = id;
END //

CREATE OR REPLACE PROCEDURE Sytavex_PropertyGetList()
BEGIN
  SELECT * FROM Property ORDER BY Id;
END //

CREATE OR REPLACE PROCEDURE Sytavex_GetPropertyList()
BEGIN
  SELECT * FROM Property ORDER BY Id;
END //

CREATE OR REPLACE PROCEDURE Sytavex_GetPropertyList_subsite()
BEGIN
  SELECT * FROM Property ORDER BY Id;
END //

-- the properties under parentId, or under any of parentIdStr
CREATE OR REPLACE PROCEDURE Sytavex_GetPropertyBoardList(parentId INT, parentIdStr NVARCHAR(4000))
BEGIN
  SELECT t.* FROM Property t
  WHERE (parentIdStr IS NULL AND t.FlagF = parentId) OR FIND_IN_SET(t.FlagF, parentIdStr)
  ORDER BY t.Id;
END //

CREATE OR REPLACE PROCEDURE Sytavex_GetPropertyBoardList_subsite(parentId INT)
BEGIN
  SELECT t.* FROM Property t WHERE t.FlagF = parentId ORDER BY t.Id;
END //

-- SinglePage

CREATE OR REPLACE PROCEDURE Proc_SinglePage_Add(SingleType NVARCHAR(100), SingleFoot NVARCHAR(50), SingleSmallClass NVARCHAR(100),
  SingleSmallTitle NVARCHAR(50), SingleTitle NVARCHAR(150), DefaultPicUrl NVARCHAR(200), AdminTime DATETIME)
BEGIN
  DECLARE newId INT;
  INSERT INTO SinglePage (SingleType, SingleFoot, SingleSmallClass, SingleSmallTitle, SingleTitle, DefaultPicUrl, AdminTime)
  VALUES (SingleType, SingleFoot, SingleSmallClass, SingleSmallTitle, SingleTitle, DefaultPicUrl, AdminTime);
  SET newId = LAST_INSERT_ID();
  SELECT newId;
END //

CREATE OR REPLACE PROCEDURE Proc_SinglePage_Delete(SingleId INT)
BEGIN
  DELETE FROM SinglePage WHERE SinglePage.SingleId = SingleId;
END //

CREATE OR REPLACE PROCEDURE Proc_SinglePage_GetModel(SingleId INT)
BEGIN
  SELECT t.* FROM SinglePage t WHERE t.SingleId = SingleId;
END //

CREATE OR REPLACE PROCEDURE Proc_SinglePage_Update(SingleId INT, SingleType NVARCHAR(100), SingleFoot NVARCHAR(50),
  SingleSmallClass NVARCHAR(100), SingleSmallTitle NVARCHAR(50), SingleTitle NVARCHAR(150), DefaultPicUrl NVARCHAR(200),
  AdminTime DATETIME)
BEGIN
  UPDATE SinglePage t SET t.SingleType = SingleType, t.SingleFoot = SingleFoot, t.SingleSmallClass = SingleSmallClass,
    t.SingleSmallTitle = SingleSmallTitle, t.SingleTitle = SingleTitle, t.DefaultPicUrl = DefaultPicUrl,
    t.AdminTime = AdminTime
  WHERE t.SingleId = SingleId;
END //

-- a page of the single pages, then their count
CREATE OR REPLACE PROCEDURE Proc_SinglePage_GetList(currPage INT, pageSize INT)
BEGIN
  DECLARE skip INT DEFAULT (currPage - 1) * pageSize;
  SELECT * FROM SinglePage ORDER BY SingleId DESC LIMIT skip, pageSize;
  SELECT COUNT(*) AS RecordCount FROM SinglePage;
END //

DELIMITER ;
