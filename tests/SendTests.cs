using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Sytavex.Send;
using Sytavex.TeleSend.Model;
using Xunit;

namespace Sytavex.Tests
{
    public class SendTests
    {
        private static readonly string address = ConfigurationManager.AppSettings["FtpAddress"];
        private static readonly string user = ConfigurationManager.AppSettings["FtpUser"];
        private static readonly string password = ConfigurationManager.AppSettings["FtpPassword"];
        private static readonly string ftpFolder = ConfigurationManager.AppSettings["FtpFolder"];
        private readonly int taskId = new Random().Next(100000, 999999);
        private readonly string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private Ftp NewFtp()
        {
            return new Ftp(address, user, password, 0, taskId, "auto");
        }

        private string Local(string path)
        {
            string full = Path.Combine(Path.GetTempPath(), name, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            File.WriteAllText(full, path);
            return full;
        }

        private static DataTable Monitor(int taskId)
        {
            return Db.Query("SELECT * FROM M_Monitor WHERE TaskId = @t ORDER BY Id", new SqlParameter("@t", taskId));
        }

        private static int Logged(string text)
        {
            return Db.Query("SELECT Id FROM M_TaskLog WHERE ExecuteEvent LIKE @e", new SqlParameter("@e", "%" + text + "%")).Rows.Count;
        }

        [Fact]
        public void TaskUploadsAFolderWithItsSubfolderUnderTheRemoteFolder()
        {
            Local("src/a.txt");
            Local("src/sub/b.txt");
            Local("src/.hidden/c.txt");
            M_Task task = new M_Task { LocalDir = Path.Combine(Path.GetTempPath(), name, "src"), FtpIpAddress = address, FtpPort = 2121, FtpUserName = user, FtpUserPwd = password, FtpDir = name, TransmitMethod = "auto" };

            Assert.True(new FtpTask(task, 0, taskId).UpLoadDir());

            Assert.Equal("src/a.txt", File.ReadAllText(Path.Combine(ftpFolder, name, "src/a.txt")));
            Assert.Equal("src/sub/b.txt", File.ReadAllText(Path.Combine(ftpFolder, name, "src/sub/b.txt")));
            Assert.Equal("src/.hidden/c.txt", File.ReadAllText(Path.Combine(ftpFolder, name, "src/.hidden/c.txt")));
            DataTable monitor = Monitor(taskId);
            Assert.Equal(3, monitor.Rows.Count);
            foreach (DataRow row in monitor.Rows)
            {
                Assert.Equal(1, Convert.ToInt32(row["State"]));
                Assert.Equal(0, Convert.ToInt32(row["TaskType"]));
                Assert.Equal("auto", row["CopyType"]);
            }
            Assert.Equal(1, Logged("复制文件ftp://" + address + "/" + name + "/src/sub/b.txt成功"));
        }

        [Fact]
        public void SingleFileLandsInANewRemotePathOfSeveralLevels()
        {
            Ftp ftp = NewFtp();
            Assert.True(ftp.UploadSingleFile(Local("one.txt"), name + "/x/y/"));

            Assert.Equal("one.txt", File.ReadAllText(Path.Combine(ftpFolder, name, "x/y/one.txt")));
            Assert.Equal(new[] { "one.txt" }, ftp.GetFilesDetailList(ftp.ftpRootPath + name + "/x/y"));
            Assert.Equal(1, Convert.ToInt32(Monitor(taskId).Rows[0]["State"]));
        }

        [Fact]
        public void FailedUploadLeavesAFailedMonitorRowAndLog()
        {
            Ftp ftp = new Ftp(address, user, "wrong", 0, taskId, "auto");
            Assert.False(ftp.UploadSingleFile(Local("two.txt"), name));

            Assert.Equal(0, Convert.ToInt32(Monitor(taskId).Rows[0]["State"]));
            Assert.Equal(1, Logged("复制文件ftp://" + address + "/" + name + "/two.txt失败"));
        }

        [Fact]
        public void FoldersAreCreatedCheckedAndLogged()
        {
            Ftp ftp = NewFtp();
            Assert.True(ftp.CreateDir(ftp.ftpRootPath + name));
            Assert.False(ftp.CreateDir(ftp.ftpRootPath + name));
            Assert.Equal(1, Logged("创建文件夹" + ftp.ftpRootPath + name + "失败"));

            Assert.True(ftp.CreateDir(name + "/p/q", "leaf"));
            Assert.True(ftp.CreateDir(name + "/p/q", "leaf"));
            ftp.CreateRootDir(name + "/root");
            ftp.CreateServerDir(name + "/s/t/u");
            Assert.True(ftp.CheckDirExist(name + "/c/d"));

            foreach (string dir in new[] { "p/q/leaf", "root", "s/t/u", "c/d" })
            {
                Assert.True(Directory.Exists(Path.Combine(ftpFolder, name, dir)), dir);
            }
            Assert.Null(ftp.GetFilesDetailList(ftp.ftpRootPath + name + "/missing"));
        }

        [Fact]
        public void RemoteFilesAndFoldersAreDeleted()
        {
            Ftp ftp = NewFtp();
            ftp.UploadSingleFile(Local("f.txt"), name + "/tree/sub");
            ftp.UploadSingleFile(Local("my file.txt"), name + "/tree/sub");
            ftp.UploadSingleFile(Local("README"), name + "/keep");
            ftp.UploadSingleFile(Local("r.txt"), name + "/keep");
            ftp.UploadSingleFile(Local("g.txt"), name + "/tree");
            ftp.CreateServerDir(name + "/empty");
            ftp.UploadSingleFile(Local("h.txt"), name);

            ftp.DeleteSerFile(name + "/h.txt");
            ftp.DeleteEmptyDir(name + "/empty");
            ftp.DeleteDirAndFile(name + "/tree");
            // README has no '.', so it is taken for a folder and stays, and so does its folder
            ftp.DeleteDirAndFile(name + "/keep");

            Assert.Equal(new[] { Path.Combine(ftpFolder, name, "keep") }, Directory.GetFileSystemEntries(Path.Combine(ftpFolder, name)));
            Assert.Equal(new[] { Path.Combine(ftpFolder, name, "keep", "README") }, Directory.GetFileSystemEntries(Path.Combine(ftpFolder, name, "keep")));
        }

        [Fact]
        public void LocalFilesAreCopiedMeasuredRenamedWrittenAndDeleted()
        {
            FileOperator op = new FileOperator(1, taskId);
            string dir = Path.Combine(Path.GetTempPath(), name, "made");
            op.CreateDir(dir);
            Assert.Equal(2, op.GetFileType(dir));
            Assert.Equal(1, Logged(dir));

            string source = Local("c.txt");
            op.CopyFile(source, dir + "/c.txt");
            op.CopyFile(source + ".missing", dir + "/d.txt");
            DataTable monitor = Monitor(taskId);
            Assert.Equal(1, Convert.ToInt32(monitor.Rows[0]["State"]));
            Assert.Equal(0, Convert.ToInt32(monitor.Rows[1]["State"]));
            Assert.Equal(1, Convert.ToInt32(monitor.Rows[1]["TaskType"]));

            op.WriteFileContent(dir + "/e.txt", "hello");
            Assert.Throws<DirectoryNotFoundException>(() => op.WriteFileContent(dir + "/none/e.txt", "hello"));
            Assert.Equal("hello", File.ReadAllText(dir + "/e.txt"));
            Assert.Equal(1, op.GetFileType(dir + "/e.txt"));
            Assert.Equal(8, op.GetSize(dir + "/e.txt"));
            Assert.Equal(13, op.GetSize(dir));
            Assert.Equal(0, op.GetSize(dir + "/none"));

            op.FileRename(dir + "/e.txt", dir + "/f.txt");
            op.DirRename(dir, dir + "2");
            Assert.Equal(1, op.GetFileType(dir + "2/f.txt"));
            op.DeleteFile(dir + "2/f.txt");
            Assert.Equal(0, op.GetFileType(dir + "2/f.txt"));
            op.DeleteDir(Path.Combine(Path.GetTempPath(), name));
            Assert.Equal(0, op.GetFileType(dir + "2"));
        }
    }
}
