using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using Sytavex.TeleSend.BLL;
using Sytavex.TeleSend.Model;
using Xunit;

namespace Sytavex.Tests
{
    public class TeleSendTests
    {
        [Fact]
        public void TaskIsAddedReadUpdatedMarkedDoneAndPaged()
        {
            B_Task bll = new B_Task();
            Assert.True(bll.Add(new M_Task { LocalDir = "/tmp/src", TransmitMethod = "auto", FtpIpAddress = "127.0.0.1:2121", FtpPort = 2121, FtpUserName = "u", FtpUserPwd = "p", FtpDir = "site" }));
            int count = 0;
            DataTable page = bll.GetList(1, 1, ref count);
            int id = Convert.ToInt32(page.Rows[0]["Id"]);
            Assert.True(count >= 1);

            M_Task task = bll.GetModel(id);
            Assert.Equal("/tmp/src", task.LocalDir);
            Assert.Equal(0, task.State);
            task.FtpDir = "other";
            Assert.True(bll.Update(task));
            Assert.Equal("other", bll.GetModel(id).FtpDir);

            Assert.True(bll.UpdateState(id));
            Assert.Equal(1, bll.GetModel(id).State);

            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
            Assert.False(bll.UpdateState(id));
        }

        [Fact]
        public void FtpServerIsAddedFoundByIpReadUpdatedPagedAndDeleted()
        {
            B_FtpInfo bll = new B_FtpInfo();
            string ip = "ftp-" + Guid.NewGuid().ToString("N");
            Assert.False(bll.Exists(ip));
            bll.Add(new M_FtpInfo { FtpName = "main", FtpIp = ip, FtpPort = 21, FtpUserName = "u", FtpUserPwd = "p" });
            Assert.True(bll.Exists(ip));

            int count = 0;
            DataTable all = bll.GetList();
            DataRow row = all.Select("FtpIp = '" + ip + "'")[0];
            int id = Convert.ToInt32(row["Id"]);
            Assert.Equal(all.Rows.Count, bll.GetList(1, 1000, ref count).Rows.Count);
            Assert.Equal(all.Rows.Count, count);

            M_FtpInfo model = bll.GetModel(id);
            Assert.Equal("main", model.FtpName);
            model.FtpPort = 2121;
            bll.Update(model);
            Assert.Equal(2121, bll.GetModel(id).FtpPort);

            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
            Assert.False(bll.Exists(ip));
        }

        [Fact]
        public void ScheduledSendIsAddedReadUpdatedPagedAndDeleted()
        {
            B_BeTimesSend bll = new B_BeTimesSend();
            bll.Add(new M_BeTimesSend { Chid = 7, TransmitMethod = "ftp", TransmitAddress = "127.0.0.1", TransmitPlace = "site" });
            int count = 0;
            DataTable page = bll.GetList(1, 1000, ref count);
            Assert.Equal(count, page.Rows.Count);
            int id = Convert.ToInt32(bll.GetList().Rows[bll.GetList().Rows.Count - 1]["Id"]);
            Assert.True(bll.Exists(id));

            M_BeTimesSend model = bll.GetModel(id);
            Assert.Equal(7, model.Chid);
            model.TransmitPlace = "moved";
            bll.Update(model);
            Assert.Equal("moved", bll.GetModel(id).TransmitPlace);

            bll.Delete(id);
            Assert.False(bll.Exists(id));
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void SendExecutionIsStored()
        {
            new B_BeTimesExecute().Add(new M_BeTimesExecute { Path = "/tmp/a.html", TransmitMethod = "ftp", TransmitAddress = "127.0.0.1", TransmitPlace = "site" });

            DataTable rows = Db.Query("SELECT Path FROM M_BeTimesExecute WHERE Path = @p", new SqlParameter("@p", "/tmp/a.html"));
            Assert.NotEmpty(rows.Rows);
        }

        [Fact]
        public void ExecuteQueueIsListedAndEmptiedRowByRow()
        {
            B_Execute bll = new B_Execute();
            int taskId = new Random().Next(100000, 999999);
            bll.Add(new M_Execute { TaskType = 1, TaskId = taskId, AddTime = DateTime.Now, State = true });

            DataRow row = bll.GetList().Select("TaskId = " + taskId)[0];
            Assert.Equal(1, Convert.ToInt32(row["TaskType"]));

            bll.Delete(Convert.ToInt32(row["Id"]));
            Assert.Empty(bll.GetList().Select("TaskId = " + taskId));
        }

        [Fact]
        public void DispatcherKeepsPollingAfterATickFails()
        {
            B_Execute bll = new B_Execute();
            int taskId = new Random().Next(100000, 999999);
            bll.Add(new M_Execute { TaskType = 1, TaskId = taskId, AddTime = DateTime.Now, State = true });
            // no task has that id (and the queue's column names are hidden strings): every tick fails
            System.Timers.Timer timer = (System.Timers.Timer)typeof(TaskDispatcher).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new TaskDispatcher());
            Thread.Sleep(2500);
            bool polling = timer.Enabled;
            timer.Stop();
            Thread.Sleep(300);
            timer.Stop();
            bll.Delete(Convert.ToInt32(bll.GetList().Select("TaskId = " + taskId)[0]["Id"]));
            Assert.True(polling);
        }

        [Fact]
        public void MonitorRowsAreAddedPagedAndDeletedPerTask()
        {
            B_Monitor bll = new B_Monitor();
            int taskId = new Random().Next(100000, 999999);
            bll.Add(new M_Monitor { Aim = "/tmp/b.html", CopyType = "auto", OperatorTime = DateTime.Now, State = 1, TaskId = taskId, TaskType = 0 });
            bll.Add(new M_Monitor { Aim = "/tmp/c.html", CopyType = "auto", OperatorTime = DateTime.Now, State = 0, TaskId = taskId, TaskType = 1 });

            int count = 0;
            DataTable page = bll.GetList(1, 2, ref count);
            Assert.Equal(2, page.Rows.Count);
            Assert.Equal("/tmp/c.html", page.Rows[0]["Aim"]);
            Assert.True(count >= 2);

            bll.Delete(0, taskId);
            DataTable left = Db.Query("SELECT TaskType FROM M_Monitor WHERE TaskId = @t", new SqlParameter("@t", taskId));
            Assert.Single(left.Rows);
            Assert.Equal(1, Convert.ToInt32(left.Rows[0]["TaskType"]));
        }

        [Fact]
        public void TaskLogIsAddedPagedAndCleared()
        {
            B_TaskLog bll = new B_TaskLog();
            bll.Add(new M_TaskLog { ExecuteEvent = "copied", ExecuteTime = DateTime.Now });

            int count = 0;
            DataTable page = bll.GetList(1, 10, ref count);
            Assert.Equal("copied", page.Rows[0]["ExecuteEvent"]);
            Assert.True(count >= 1);

            bll.Delete();
            Assert.Equal(0, bll.GetList(1, 10, ref count).Rows.Count);
            Assert.Equal(0, count);
        }
    }
}
