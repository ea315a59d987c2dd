-- Transfer tasks (007): tasks, FTP servers, scheduled sends and their executions, the execute
-- queue, the transfer monitor and the task log.
CREATE TABLE IF NOT EXISTS M_Task (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  LocalDir NVARCHAR(500), TransmitMethod NVARCHAR(50), FtpIpAddress NVARCHAR(100), FtpPort INT,
  FtpUserName NVARCHAR(100), FtpUserPwd NVARCHAR(100), FtpDir NVARCHAR(500), State INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS M_FtpInfo (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  FtpName NVARCHAR(100), FtpIp NVARCHAR(100), FtpPort INT, FtpUserName NVARCHAR(100), FtpUserPwd NVARCHAR(100)
);
CREATE TABLE IF NOT EXISTS M_BeTimesSend (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Chid INT, TransmitMethod NVARCHAR(50), TransmitAddress NVARCHAR(500), TransmitPlace NVARCHAR(500)
);
CREATE TABLE IF NOT EXISTS M_BeTimesExecute (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Path NVARCHAR(500), TransmitMethod NVARCHAR(50), TransmitAddress NVARCHAR(500), TransmitPlace NVARCHAR(500)
);
CREATE TABLE IF NOT EXISTS M_Execute (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  TaskType INT, TaskId INT, AddTime DATETIME, State BIT
);
CREATE TABLE IF NOT EXISTS M_Monitor (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Aim NVARCHAR(1000), CopyType NVARCHAR(50), OperatorTime DATETIME, State INT, TaskId INT, TaskType INT
);
CREATE TABLE IF NOT EXISTS M_TaskLog (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ExecuteEvent NVARCHAR(2000), ExecuteTime DATETIME
);

DELIMITER //

CREATE OR REPLACE PROCEDURE proc_M_Task_Add(localdir NVARCHAR(500), transmitmethod NVARCHAR(50), ftpipaddress NVARCHAR(100), ftpport INT, ftpusername NVARCHAR(100), ftpuserpwd NVARCHAR(100), ftpdir NVARCHAR(500), state INT)
BEGIN
  INSERT INTO M_Task (LocalDir, TransmitMethod, FtpIpAddress, FtpPort, FtpUserName, FtpUserPwd, FtpDir, State)
  VALUES (localdir, transmitmethod, ftpipaddress, ftpport, ftpusername, ftpuserpwd, ftpdir, state);
END //

CREATE OR REPLACE PROCEDURE proc_M_Task_Update(id INT, localdir NVARCHAR(500), transmitmethod NVARCHAR(50), ftpipaddress NVARCHAR(100), ftpport INT, ftpusername NVARCHAR(100), ftpuserpwd NVARCHAR(100), ftpdir NVARCHAR(500), state INT)
BEGIN
  UPDATE M_Task t SET t.LocalDir = localdir, t.TransmitMethod = transmitmethod, t.FtpIpAddress = ftpipaddress, t.FtpPort = ftpport,
    t.FtpUserName = ftpusername, t.FtpUserPwd = ftpuserpwd, t.FtpDir = ftpdir, t.State = state
  WHERE t.Id = id;
END //

CREATE OR REPLACE PROCEDURE proc_M_Task_UpdateState(id INT)
BEGIN
  UPDATE M_Task t SET t.State = 1 WHERE t.Id = id;
END //

CREATE OR REPLACE PROCEDURE proc_M_Task_Delete(id INT)
BEGIN
  DELETE FROM M_Task WHERE M_Task.Id = id;
END //

CREATE OR REPLACE PROCEDURE proc_M_Task_GetModel(id INT)
BEGIN
  SELECT t.* FROM M_Task t WHERE t.Id = id;
END //

CREATE OR REPLACE PROCEDURE proc_Task_GetList(page INT, size INT, OUT num INT)
BEGIN
  DECLARE skip INT DEFAULT (page - 1) * size;
  SELECT COUNT(*) INTO num FROM M_Task;
  SELECT t.* FROM M_Task t ORDER BY t.Id DESC LIMIT skip, size;
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_Add(FtpName NVARCHAR(100), FtpIp NVARCHAR(100), FtpPort INT, FtpUserName NVARCHAR(100), FtpUserPwd NVARCHAR(100))
BEGIN
  INSERT INTO M_FtpInfo (FtpName, FtpIp, FtpPort, FtpUserName, FtpUserPwd) VALUES (FtpName, FtpIp, FtpPort, FtpUserName, FtpUserPwd);
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_Update(Id INT, FtpName NVARCHAR(100), FtpIp NVARCHAR(100), FtpPort INT, FtpUserName NVARCHAR(100), FtpUserPwd NVARCHAR(100))
BEGIN
  UPDATE M_FtpInfo t SET t.FtpName = FtpName, t.FtpIp = FtpIp, t.FtpPort = FtpPort, t.FtpUserName = FtpUserName, t.FtpUserPwd = FtpUserPwd
  WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_Delete(Id INT)
BEGIN
  DELETE FROM M_FtpInfo WHERE M_FtpInfo.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_Exists(ip NVARCHAR(100))
BEGIN
  SELECT t.Id FROM M_FtpInfo t WHERE t.FtpIp = ip;
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_GetModel(Id INT)
BEGIN
  SELECT t.* FROM M_FtpInfo t WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_GetList()
BEGIN
  SELECT * FROM M_FtpInfo ORDER BY Id;
END //

CREATE OR REPLACE PROCEDURE proc_FtpInfo_GetListAll(pageIndex INT, pageSize INT, OUT recordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  SELECT COUNT(*) INTO recordCount FROM M_FtpInfo;
  SELECT * FROM M_FtpInfo ORDER BY Id LIMIT skip, pageSize;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_Add(Chid INT, TransmitMethod NVARCHAR(50), TransmitAddress NVARCHAR(500), TransmitPlace NVARCHAR(500))
BEGIN
  INSERT INTO M_BeTimesSend (Chid, TransmitMethod, TransmitAddress, TransmitPlace) VALUES (Chid, TransmitMethod, TransmitAddress, TransmitPlace);
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_Update(Id INT, Chid INT, TransmitMethod NVARCHAR(50), TransmitAddress NVARCHAR(500), TransmitPlace NVARCHAR(500))
BEGIN
  UPDATE M_BeTimesSend t SET t.Chid = Chid, t.TransmitMethod = TransmitMethod, t.TransmitAddress = TransmitAddress, t.TransmitPlace = TransmitPlace
  WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_Delete(Id INT)
BEGIN
  DELETE FROM M_BeTimesSend WHERE M_BeTimesSend.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_Exists(Id INT)
BEGIN
  SELECT t.Id FROM M_BeTimesSend t WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_GetModel(Id INT)
BEGIN
  SELECT t.* FROM M_BeTimesSend t WHERE t.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_GetList()
BEGIN
  SELECT * FROM M_BeTimesSend ORDER BY Id;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesSend_GetListAll(pageIndex INT, pageSize INT, OUT recordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  SELECT COUNT(*) INTO recordCount FROM M_BeTimesSend;
  SELECT * FROM M_BeTimesSend ORDER BY Id LIMIT skip, pageSize;
END //

CREATE OR REPLACE PROCEDURE proc_BeTimesExecute_Add(Path NVARCHAR(500), TransmitMethod NVARCHAR(50), TransmitAddress NVARCHAR(500), TransmitPlace NVARCHAR(500))
BEGIN
  INSERT INTO M_BeTimesExecute (Path, TransmitMethod, TransmitAddress, TransmitPlace) VALUES (Path, TransmitMethod, TransmitAddress, TransmitPlace);
END //

CREATE OR REPLACE PROCEDURE proc_Execute_Add(TaskType INT, TaskId INT, AddTime DATETIME, State BIT)
BEGIN
  INSERT INTO M_Execute (TaskType, TaskId, AddTime, State) VALUES (TaskType, TaskId, AddTime, State);
END //

CREATE OR REPLACE PROCEDURE proc_Execute_GetList()
BEGIN
  SELECT * FROM M_Execute ORDER BY Id;
END //

CREATE OR REPLACE PROCEDURE proc_Execute_Delete(Id INT)
BEGIN
  DELETE FROM M_Execute WHERE M_Execute.Id = Id;
END //

CREATE OR REPLACE PROCEDURE proc_Monitor_Add(Aim NVARCHAR(1000), CopyType NVARCHAR(50), OperatorTime DATETIME, State INT, TaskId INT, TaskType INT)
BEGIN
  INSERT INTO M_Monitor (Aim, CopyType, OperatorTime, State, TaskId, TaskType) VALUES (Aim, CopyType, OperatorTime, State, TaskId, TaskType);
END //

CREATE OR REPLACE PROCEDURE proc_Monitor_Delete(TaskType INT, TaskId INT)
BEGIN
  DELETE FROM M_Monitor WHERE M_Monitor.TaskType = TaskType AND M_Monitor.TaskId = TaskId;
END //

CREATE OR REPLACE PROCEDURE proc_Monitor_GetListAll(pageIndex INT, pageSize INT, OUT recordCount INT)
BEGIN
  DECLARE skip INT DEFAULT (pageIndex - 1) * pageSize;
  SELECT COUNT(*) INTO recordCount FROM M_Monitor;
  SELECT * FROM M_Monitor ORDER BY Id DESC LIMIT skip, pageSize;
END //

CREATE OR REPLACE PROCEDURE proc_M_TaskLog_Add(executeevent NVARCHAR(2000), executetime DATETIME)
BEGIN
  INSERT INTO M_TaskLog (ExecuteEvent, ExecuteTime) VALUES (executeevent, executetime);
END //

CREATE OR REPLACE PROCEDURE proc_M_TaskLog_Delete()
BEGIN
  DELETE FROM M_TaskLog;
END //

CREATE OR REPLACE PROCEDURE proc_TaskLog_GetList(page INT, size INT, OUT num INT)
BEGIN
  DECLARE skip INT DEFAULT (page - 1) * size;
  SELECT COUNT(*) INTO num FROM M_TaskLog;
  SELECT * FROM M_TaskLog ORDER BY Id DESC LIMIT skip, size;
END //

DELIMITER ;
