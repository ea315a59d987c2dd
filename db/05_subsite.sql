-- Sub-sites (006 ISubSite): one row per sub-site in the host database; DbServer, DbName, DbUid and
-- DbPwd name the sub-site's own database, which these same db/ scripts make.
CREATE TABLE IF NOT EXISTS SubSite (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Name NVARCHAR(100), DbServer NVARCHAR(100), DbUid NVARCHAR(100), DbPwd NVARCHAR(100), DbName NVARCHAR(100),
  FirstChar NVARCHAR(10), EnName NVARCHAR(100), CallName NVARCHAR(100), CallPass NVARCHAR(100),
  IsCreateModel BIT(1) NOT NULL DEFAULT 0, Sort INT NOT NULL DEFAULT 0, Domain NVARCHAR(200), Permision TEXT,
  LOGO NVARCHAR(255), Remark NVARCHAR(500), Status INT NOT NULL DEFAULT 0, AddTime DATETIME, OpenTime NVARCHAR(50)
);

DELIMITER //
CREATE OR REPLACE PROCEDURE proc_SubSite_Add(Name NVARCHAR(100), DbServer NVARCHAR(100), DbUid NVARCHAR(100), DbPwd NVARCHAR(100), DbName NVARCHAR(100),
  FirstChar NVARCHAR(10), EnName NVARCHAR(100), CallName NVARCHAR(100), CallPass NVARCHAR(100), IsCreateModel BIT(1), Sort INT, Domain NVARCHAR(200),
  Permision TEXT, LOGO NVARCHAR(255), Remark NVARCHAR(500), Status INT, AddTime DATETIME, OpenTime NVARCHAR(50), OUT Id INT)
BEGIN
  INSERT INTO SubSite (Name, DbServer, DbUid, DbPwd, DbName, FirstChar, EnName, CallName, CallPass, IsCreateModel, Sort, Domain, Permision, LOGO, Remark, Status, AddTime, OpenTime)
  VALUES (Name, DbServer, DbUid, DbPwd, DbName, FirstChar, EnName, CallName, CallPass, IsCreateModel, Sort, Domain, Permision, LOGO, Remark, Status, AddTime, OpenTime);
  SET Id = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE proc_SubSite_Update(Id INT, Name NVARCHAR(100), DbServer NVARCHAR(100), DbUid NVARCHAR(100), DbPwd NVARCHAR(100), DbName NVARCHAR(100),
  FirstChar NVARCHAR(10), EnName NVARCHAR(100), CallName NVARCHAR(100), CallPass NVARCHAR(100), IsCreateModel BIT(1), Sort INT, Domain NVARCHAR(200),
  Permision TEXT, LOGO NVARCHAR(255), Remark NVARCHAR(500), Status INT, AddTime DATETIME, OpenTime NVARCHAR(50))
BEGIN
  UPDATE SubSite s SET s.Name = Name, s.DbServer = DbServer, s.DbUid = DbUid, s.DbPwd = DbPwd, s.DbName = DbName, s.FirstChar = FirstChar,
    s.EnName = EnName, s.CallName = CallName, s.CallPass = CallPass, s.IsCreateModel = IsCreateModel, s.Sort = Sort, s.Domain = Domain,
    s.Permision = Permision, s.LOGO = LOGO, s.Remark = Remark, s.Status = Status, s.AddTime = AddTime, s.OpenTime = OpenTime
  WHERE s.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_SubSite_Delete(Id INT)
BEGIN
  DELETE FROM SubSite WHERE SubSite.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_SubSite_GetModel(Id INT)
BEGIN
  SELECT * FROM SubSite s WHERE s.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_SubSite_GetModelByEnName(EnName NVARCHAR(100))
BEGIN
  SELECT * FROM SubSite s WHERE s.EnName = EnName ORDER BY s.Id LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE proc_SubSite_GetPermision(Id INT)
BEGIN
  SELECT s.Permision FROM SubSite s WHERE s.Id = Id;
END //

-- One page of sub-sites: strWhere is a condition written by the caller ('' for all rows)
CREATE OR REPLACE PROCEDURE proc_SubSite_GetList(PageSize INT, PageIndex INT, strWhere TEXT)
BEGIN
  DECLARE skip INT DEFAULT (PageIndex - 1) * PageSize;
  PREPARE s FROM CONCAT('SELECT * FROM SubSite', IF(IFNULL(strWhere, '') = '', '', CONCAT(' WHERE ', strWhere)), ' ORDER BY Sort, Id LIMIT ?, ?');
  EXECUTE s USING skip, PageSize;
  DEALLOCATE PREPARE s;
END //

CREATE OR REPLACE PROCEDURE proc_SubSite_GetAll()
BEGIN
  SELECT * FROM SubSite ORDER BY Sort, Id;
END //
DELIMITER ;
