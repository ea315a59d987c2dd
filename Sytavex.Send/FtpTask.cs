/*
 * Builds an Ftp client from a stored task record and uploads the task's local folder into its
 * server folder.
 */
using System;
using Sytavex.TeleSend.Model;
using Sytavex.TeleSend.BLL;

namespace Sytavex.Send
{
    public class FtpTask
    {
        private Ftp ftp;
        private string ftpDir;//ftp服务器目录
        private string ftpIpAddress;//ftp 服务器Ip
        private string ftpPort;//端口
        private string userName;//FTP用户名
        private string userPwd;//FTP密码
        private string localDir;//本地目录
        private string transmitMethod;//传送方式
        private int taskType;//任务类型
        private int taskId;//任务Id

        /// <summary>
        /// Does not read model: it sets every field to an empty or default value and leaves ftp
        /// null, while UpLoadDir needs the client that the other constructor creates.
        /// </summary>
        public FtpTask(M_Execute model)
        {
            this.ftp = null;
            this.localDir = string.Empty;
            this.ftpIpAddress = string.Empty;
            this.ftpPort = string.Empty;
            this.userName = string.Empty;
            this.userPwd = string.Empty;
            this.ftpDir = string.Empty;
            this.transmitMethod = string.Empty;

            this.taskType = -1;
            this.taskId = 0;
        }
        public FtpTask(M_Task model, int taskType, int taskId)
        {
            this.ftp = null;
            // Converts slashes to backslashes so the "\\" joins made in UploadDirAndFile produce
            // consistent local paths.
            localDir = model.LocalDir.Replace('/', '\\');
            ftpIpAddress = model.FtpIpAddress;
            ftpPort = model.FtpPort.ToString();
            userName = model.FtpUserName;
            userPwd = model.FtpUserPwd;
            ftpDir = model.FtpDir;
            transmitMethod = model.TransmitMethod;

            this.taskType = taskType;
            this.taskId = taskId;

            // Ftp places ftpIpAddress directly in the URL, so a non-default port has to be part of
            // that value.
            this.ftp = new Ftp(ftpIpAddress, this.userName, this.userPwd,taskType, taskId,transmitMethod);
        }

        /// <summary>
        /// 上传目录，将本地目录上传到远程服务器
        /// </summary>
        /// <returns></returns>
        public bool UpLoadDir()
        {
            // Creates ftpDir/<local folder name> on the server and copies the local tree into it.
            ftp.UploadDir(this.localDir, this.ftpDir);
            // Returns true whatever happened; failures are recorded only in the monitor and
            // task-log stores.
            return true;
        }
    }
}
