using System;
using System.Text;
using System.Net;
using System.IO;
using Sytavex.TeleSend.Model;
using Sytavex.TeleSend.BLL;

namespace Sytavex.Send
{
    public class Ftp
    {
        public string ftpRootPath;//FTP服务器根路径  ftp://127.0.0.1:2121/
        public string ftpServerIp;//FTP连接IP
        public string ftpUserName;//用户名
        public string ftpUserPwd;//密码

        /// <summary>
        /// Replaced by each CreateRequest call; the calling method sets Method and other options on
        /// it before calling GetResponse.
        /// </summary>
        private FtpWebRequest reqFTP;//FTP请求
        B_Monitor monitorBll = new B_Monitor();//传输监控BLL
        /// <summary>
        /// Built fresh in UploadFile, so each upload writes one monitor record.
        /// </summary>
        M_Monitor monitor = null;//传输监控Model
        /// <summary>
        /// Copied into every monitor record together with uploadTaskType and transmitMethod.
        /// </summary>
        private int taskId = 0;//传送文件任务ID

        //运行日志
        B_TaskLog taskLogBll = new B_TaskLog();
        /// <summary>
        /// Rebuilt by CreateDir(string) and UploadFile before each write to the task log.
        /// </summary>
        M_TaskLog taskLog = null;

        private int uploadTaskType = -1;//任务类型
        private string transmitMethod = string.Empty;//传送方式

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ftpServerIp">IP地址</param>
        /// <param name="ftpUserName">用户名</param>
        /// <param name="ftpUserPwd">密码</param>
        /// <param name="taskId">任务ID</param>
        /// <param name="transmitMethod">传送方式：手动传送或者自动传送</param>
        public Ftp(string ftpServerIp, string ftpUserName, string ftpUserPwd,int taskType,int taskId,string transmitMethod)
        {
            this.ftpServerIp = ftpServerIp;
            this.ftpUserName = ftpUserName;
            this.ftpUserPwd = ftpUserPwd;
            // ftpServerIp goes straight into the URL authority, so a non-default port has to come
            // with it as host:port.
            this.ftpRootPath = @"ftp://" + ftpServerIp + '/'; //例子：ftp://127.0.0.1:2121/

            this.transmitMethod = transmitMethod;
            this.uploadTaskType = taskType;
            this.taskId = taskId;
        }

        /// <summary>
        /// 去掉目录路径前后的杂余字符 '\' 和 '/',且将 '\' 替换成 '/'
        /// </summary>
        /// <param name="dirPath">路径</param>
        /// <returns></returns>
        private string TrimDir(string dirPath)
        {
            //去掉前面的 ‘/’ 和 '\'
            string temp = dirPath.Replace('\\', '/');
            // Both ends are trimmed and backslashes are converted first, so "\media\img\" becomes
            // "media/img"; TrimStart removes every leading slash, so "//a" gives "a".
            if (temp.StartsWith("/"))
            {
                temp = temp.TrimStart(new char[] { '/' });
            }
            //去掉后面的 ‘/’
            if (temp.EndsWith("/"))
            {
                temp = temp.TrimEnd(new char[] { '/' });
            }
            return temp;
        }

        /// <summary>
        /// 检查远程目录是否存在，如果不存在，那么创建文件夹;(如果文件夹多层不存在，创建多层)
        /// </summary>
        /// <param name="serDirPath">远程目录</param>
        /// <returns>true:存在目录;false:不存在目录</returns>
        public bool CheckDirExist(string serDirPath)
        {
            // Normalizes the path first, for example "\media\img\a\" becomes "media/img/a"; an
            // empty result means the root and nothing is checked or created.
            serDirPath = DirOfStr(serDirPath);
            if (!string.IsNullOrEmpty(serDirPath))
            {
                // A single segment such as "media" is looked up in the root listing and made with
                // one MKD if it is missing.
                if (serDirPath.Split('/').Length == 1)
                {
                    //根目录下的目录
                    if (!IsFileExist(ftpRootPath, serDirPath))
                    {
                        //目录不存在，创建
                        CreateRootDir(serDirPath);
                    }
                }
                else
                {
                    string localDirPath = ftpRootPath + serDirPath.Substring(0, serDirPath.LastIndexOf('/'));
                    string dirName = serDirPath.Substring(serDirPath.LastIndexOf('/') + 1);
                    if (!IsFileExist(localDirPath, dirName))
                    {
                        MakeServerDir(serDirPath);
                    }
                }
            }
            // Returns true whatever the listing or creation gave; UploadSingleFile takes its
            // result from UploadFile instead.
            return true;

        }


        /// <summary>
        /// 判断文件或者目录是否存在(判断目录和判断文件存在一种情况：文件没有扩展名)
        /// </summary>
        /// <param name="dirPath">目录路径</param>
        /// <param name="dirName">文件名或者目录名称</param>
        /// <returns></returns>
        private bool IsFileExist(string dirPath, string dirName)
        {
            // A null listing, from a failed request or an empty folder, makes the method return
            // false.
            string[] fileList = GetFileOrDir(dirPath);
            string str = string.Empty;
            if (fileList != null)
            {
                for (int i = 0; i < fileList.Length; i++)
                {
                    str = fileList[i];
                    // Only names without a dot can match, so a folder called "v1.2" is reported as
                    // absent, while a file with no extension whose name equals dirName is reported
                    // as present.
                    if (str.IndexOf('.') == -1 && str == dirName)
                    {
                        //说明是文件夹且目录存在
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// 判断名称是否为目录（名称中没有'.'）
        /// </summary>
        /// <param name="name">文件名或者目录名称</param>
        /// <returns></returns>
        private bool IsDir(string name)
        {
            // "img" counts as a folder and "a.jpg" as a file; the name alone decides, and the
            // server is not asked.
            return name.IndexOf('.') == -1;
        }

        /// <summary>
        /// 创建FTP请求
        /// </summary>
        /// <param name="path">路径</param>
        private void CreateRequest(string path)
        {
            // Every request gets binary transfer mode and the stored credentials; callers set
            // Method after this call.
            reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(path));
            reqFTP.UseBinary = true;
            reqFTP.Credentials = new NetworkCredential(ftpUserName, ftpUserPwd);
        }

        /// <summary>
        /// 处理服务器远程目录路径，使之前后没有'/'（处理本地路径，把 '\' 改成 '/'）
        /// ★★【注意】：之前ftp方法也有这种处理，但FTPClient需要的格式也不是：'/'开头，'/'结束，因此特别处理
        /// </summary>
        /// <param name="serDirPath"></param>
        /// <returns></returns>
        private string DirOfStr(string serDirPath)
        {
            // Gives the same result as TrimDir for these inputs: "/a/b/" and "\a\b" both become
            // "a/b".
            return serDirPath.Replace('\\', '/').TrimEnd('/').TrimStart('/');
        }



        /// <summary>
        /// 得到本地ftp服务器目录
        /// </summary>
        /// <param name="path">路径名</param>
        /// <returns></returns>
        private string[] GetFilesList(string path, string WRMethod)
        {
            // Lines are joined with '\n' and split again at the end, so the returned array has one
            // element for each line the server sent.
            StringBuilder result = new StringBuilder();
            bool isFirst = true;
            CreateRequest(path);
            reqFTP.Method = WRMethod;
            try
            {
                // Sends the command; for ListDirectory this is an NLST request, which returns bare
                // names.
                WebResponse response = reqFTP.GetResponse();

                // Names are decoded with Encoding.Default, so non-ASCII names read correctly only
                // when the server sends them in that encoding.
                StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.Default);//中文文件名

                string line = reader.ReadLine();
                while (line != null)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        result.Append("\n");
                    }
                    result.Append(line);
                    line = reader.ReadLine();
                }
                reader.Close();
                response.Close();
                reader.Dispose();

                // An empty listing gives a one-element array holding "", not an empty array;
                // GetFileOrDir turns that into null.
                return result.ToString().Split(new char[] { '\n' });

            }
            catch
            {
                // Any failure, including a missing folder, gives null, which callers treat as
                // "nothing there"; the aborted request closes its response.
                reqFTP.Abort();
                return null;
            }
        }

        /// <summary>
        /// 获取路径下的文件和目录列表，失败返回空
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns></returns>
        public string[] GetFilesDetailList(string path)
        {
            // ListDirectory returns names only, not a detailed listing, and the callers depend on
            // that because they compare whole entries with plain names.
            return GetFilesList(path, WebRequestMethods.Ftp.ListDirectory);
        }


        /// <summary>
        /// 列出FTP服务器上面当前目录的明细（包含文件和目录），如果失败返回空
        /// </summary>
        /// <returns></returns>
        private string[] GetFileOrDir(string localDirPath)
        {
            // Returns the listing without its "." and ".." entries and without "$RECYCLE.BIN", so
            // a recursive delete never walks into them.
            string[] viDir = GetFilesDetailList(localDirPath);
            StringBuilder dir = new StringBuilder();
            string name = string.Empty;
            bool isFirst = true;
            if (viDir != null)
            {
                for (int i = 0; i < viDir.Length; i++)
                {
                    // The name list gives one whole name a line, spaces included.
                    name = viDir[i];
                    // Each entry must equal one of these exactly, so "$recycle.bin" in another
                    // case is kept.
                    if (name != "." && name != ".." && name != "$RECYCLE.BIN")
                    {
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                        else
                        {
                            dir.Append('\n');
                        }
                        dir.Append(name);
                    }
                }
                // For an empty folder the listing is [""], which adds nothing, so the length is 0
                // and the method returns null.
                if (dir != null && dir.ToString().Length > 0)
                {
                    return dir.ToString().Split(new char[] { '\n' });
                }
                else
                {
                    // null means both "empty folder" and "listing failed"; DeleteDirAndFile then
                    // removes the folder straight away.
                    return null;
                }
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// 删除ftp服务器上文件和文件夹(根目录下的空目录可以直接删，非空目录需要遍历)
        /// </summary>
        /// <param name="serDirPath">要删除的目录</param>
        public void DeleteDirAndFile(string serDirPath)
        {
            string fileName;
            string subDir = ftpRootPath + TrimDir(serDirPath);//去掉前后的杂余字符
            fileName = string.Empty;
            string[] dirList = GetFileOrDir(subDir);
            if (dirList != null)
            {
                for (int i = 0; i < dirList.Length; i++)
                {
                    fileName = dirList[i];
                    // An entry with a dot in its name goes to DeleteFile even if it is a folder,
                    // and such a folder is left in place.
                    if (IsDir(fileName))
                    {
                        //说明此目录名称没有'.'点，就是目录
                        DeleteDirAndFile(serDirPath + "/" + fileName);
                    }
                    else
                    {
                        //是文件
                        DeleteFile(subDir + "/" + fileName);
                    }
                }
                // The folder itself is removed once its contents are gone; if an entry could not be
                // deleted, the folder stays.
                DeleteDir(subDir);
            }
            else
            {
                // A null listing, whether the folder is empty or could not be read, goes straight
                // to RMD, and a failure there is silent.
                DeleteDir(subDir);
            }
        }

        /// <summary>
        /// 删除空目录（本地目录路径不存在也能调用，返回true)
        /// </summary>
        /// <param name="serDirPath"></param>
        public void DeleteEmptyDir(string serDirPath)
        {
            // RMD on a folder that still has contents fails inside DeleteDir and is ignored.
            string dirPath = ftpRootPath + TrimDir(serDirPath);
            DeleteDir(dirPath);
        }

        /// <summary>
        /// 删除单个文件(本地文件路径不存在也能调用，返回true)
        /// </summary>
        /// <param name="fileName"></param>
        private void DeleteFile(string fileName)
        {
            try
            {
                CreateRequest(fileName);
                // The control connection is closed after this request instead of being kept for
                // reuse.
                reqFTP.KeepAlive = false;
                reqFTP.Method = WebRequestMethods.Ftp.DeleteFile;
                //删除文件
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 删除单个文件(本地文件路径不存在也能调用，返回true)
        /// </summary>
        /// <param name="serFilePath">远程ftp服务器文件路径</param>
        public void DeleteSerFile(string serFilePath)
        {
            string filePath = ftpRootPath + TrimDir(serFilePath);//去掉前后的杂余字符
            DeleteFile(filePath);
        }

        /// <summary>
        /// 删除空目录
        /// </summary>
        /// <param name="dirName"></param>
        private void DeleteDir(string dirName)
        {
            try
            {
                // Any error, whether the folder is missing, not empty or refused, is caught and
                // leaves no record.
                CreateRequest(dirName);
                reqFTP.Method = WebRequestMethods.Ftp.RemoveDirectory;
                //删除文件夹
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
            }
            catch
            {
                //此文件夹下有文件或者文件夹，让它为空才能删除
            }
        }

        /// <summary>
        /// 创建文件夹或者目录
        /// </summary>
        /// <param name="dirName"></param>
        public bool CreateDir(string dirName)
        {
            bool isCreateSucc = true;
            taskLog = new M_TaskLog();
            taskLog.ExecuteTime = DateTime.Now;
            try
            {
                CreateRequest(dirName);
                reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;

                // Any error from the server, including a refused MKD, is logged as a failure and
                // returns false.
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
                taskLog.ExecuteEvent = "创建文件夹" + dirName +"成功";
                isCreateSucc = true;
            }
            catch
            {
                isCreateSucc = false;
                taskLog.ExecuteEvent = "创建文件夹" + dirName + "失败";
            }
            taskLogBll.Add(taskLog);
            return isCreateSucc;
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="servDirPath">远程目录</param>
        /// <param name="dirName">目录名称</param>
        /// <returns></returns>
        public bool CreateDir(string servDirPath, string dirName)
        {
            // servDirPath is relative; if dirName is already in its listing, the method returns
            // true without sending MKD and without writing a log entry.
            string tempRootDir = ftpRootPath + DirOfStr(servDirPath);
            if (IsFileExist(tempRootDir, dirName))
            {
                return true;
            }
            else
            {
                // Creates the missing parent levels first, each with its own log entry, so the MKD
                // below has an existing parent.
                CreateServerDir(servDirPath);
                string directoryPath = tempRootDir + "/" + dirName;
                try
                {
                    // This last MKD writes no task-log entry, unlike the ones sent through
                    // CreateDir(string).
                    CreateRequest(directoryPath);
                    reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;

                    FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                    response.Close();

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 在根目录下创建目录
        /// </summary>
        /// <param name="serDirPath"></param>
        public void CreateRootDir(string serDirPath)
        {
            string directoryPath = ftpRootPath + DirOfStr(serDirPath);
            CreateDir(directoryPath);
        }

        /// <summary>
        /// 创建服务器目录
        /// </summary>
        /// <param name="servDirPath"></param>
        public void CreateServerDir(string servDirPath)
        {
            // Walks the path one level at a time and lists each parent before creating the next
            // level; for "media/img/a" it checks the root for "media", then "media" for "img",
            // then "media/img" for "a".
            StringBuilder localDir = new StringBuilder();
            bool isAdd = true;
            string[] serDirName = DirOfStr(servDirPath).Split('/');
            for (int i = 0; i < serDirName.Length; i++)
            {
                if (i == 0)
                {
                    //添加根目录下文件夹
                    if (!IsFileExist(ftpRootPath, serDirName[i]))
                    {
                        //目录不存在，创建
                        CreateDir(ftpRootPath + serDirName[i]);
                    }
                }
                else
                {
                    // isAdd keeps the separator off the front, so localDir grows as "media", then
                    // "media/img".
                    if (isAdd)
                    {
                        isAdd = false;
                    }
                    else
                    {
                        localDir.Append('/');
                    }
                    localDir.Append(serDirName[i - 1]);
                    // Each level costs one listing plus one MKD when it is missing.
                    if (!IsFileExist(ftpRootPath + localDir.ToString(), serDirName[i]))
                    {
                        //目录不存在，创建
                        CreateDir(ftpRootPath + localDir.ToString() + "/" + serDirName[i]);
                    }
                }
            }

        }

        /// <summary>
        /// 根据服务器路径创建目录文件夹
        /// </summary>
        /// <param name="serverDir"></param>
        private void MakeServerDir(string serverDir)
        {
            // Sends MKD for every prefix without checking first: "a/b" gives "a" and then "a/b".
            StringBuilder localDir = new StringBuilder();
            bool isAdd = true;
            string[] serDirName = DirOfStr(serverDir).Split('/');
            for (int i = 0; i < serDirName.Length; i++)
            {
                if (isAdd)
                {
                    isAdd = false;
                }
                else
                {
                    localDir.Append('/');
                }
                localDir.Append(serDirName[i]);
                // Levels that already exist fail the MKD, so each one adds a failure line to the
                // task log.
                CreateDir(ftpRootPath + localDir.ToString());
            }
        }

        /// <summary>
        /// 去掉目录路径前面的 '/'，保证后面以 '/' 结尾，且将 '\' 替换成 '/'
        /// </summary>
        /// <param name="dirPath">路径</param>
        /// <returns></returns>
        private string DirWithEndSlash(string dirPath)
        {
            // "\media\img" becomes "media/img/", so a file name can be appended to it directly.
            string temp = dirPath.Replace('\\', '/');
            if (temp.StartsWith("/"))
            {
                temp = temp.TrimStart(new char[] { '/' });
            }
            if (!temp.EndsWith("/"))
            {
                temp += "/";
            }
            return temp;
        }

        #region 自动上传
        #region 上传目录,本地目录必须存在，且不为空
        /// <summary>
        /// 上传文件夹(封装上传目录)
        /// </summary>
        /// <param name="localDirPath">本地文件夹全路径(本地文件夹一定要存在) </param>
        /// <param name="serverDirPath">服务器上路径目录(必须带根路径，例如(/media/))</param>
        /// <returns></returns>
        public bool UploadDir(string localDirPath, string serverDirPath)
        {

            //创建子文件夹
            DirectoryInfo dirctoryInfo = new DirectoryInfo(localDirPath);
            // With "D:\data\photos" and "media", this creates "media" and "media/photos";
            // UploadDirAndFile then fills "media/photos".
            MakeServerDir(serverDirPath + "/" + dirctoryInfo.Name);
            UploadDirAndFile(localDirPath, serverDirPath);
            // Returns true whatever the file uploads gave; their results appear only in the
            // monitor and log records.
            return true;

        }

        /// <summary>
        /// 遍历文件夹目录中的所有文件与子目录
        /// </summary>
        /// <param name="dirPath">目录路径</param>
        /// <param name="serDir">上传目录的父结点</param>
        public void UploadDirAndFile(string dirPath, string serDir)
        {
            string subSerPath;
            string foldNameNew = string.Empty;
            string subParserDir = string.Empty;
            DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
            // subSerPath is the server path that matches dirPath, for example "media/photos" for
            // "D:\data\photos".
            subSerPath = serDir + "/" + directoryInfo.Name; 

            foreach (FileSystemInfo fileSystemInfo in directoryInfo.GetFileSystemInfos())
            {
                //如果是文件夹
                if ((fileSystemInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    foldNameNew = dirPath + "\\" + fileSystemInfo.Name;

                    // A single MKD is enough here because subSerPath was created earlier, either
                    // by UploadDir or by the previous level of this recursion.
                    CreateRootDir(subSerPath + "/" + fileSystemInfo.Name);
                    UploadDirAndFile(foldNameNew, subSerPath);
                }
                else//上传文件是文件
                {
                    // Equal to subSerPath plus a trailing slash.
                    subParserDir = serDir + "/" + directoryInfo.Name + "/";
                    // The returned bool is not checked here.
                    UploadFile(fileSystemInfo.FullName, subParserDir);
                }
            }
        }
        #endregion
        /// <summary>
        /// 上传单个文件到ftp服务器
        /// </summary>
        /// <param name="localFilePath">文件的绝对路径,例(C:\Users\admin\Desktop\OS原理\Linux内核代码)</param>
        /// <param name="serDir">服务器上路径目录(必须带根路径，例如(/media/))</param>
        private bool UploadFile(string localFilePath, string serDir)
        {

            FileInfo fileInfo = new FileInfo(localFilePath);

            string fileServerPath = ftpRootPath + DirWithEndSlash(serDir) + fileInfo.Name;//DirWithEndSlash去前面杂余字符并以'/'结尾

            bool isUploadSucc = true;

            CreateRequest(fileServerPath);

            reqFTP.KeepAlive = false;

            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;

            // The request announces the full file size before any bytes are sent.
            reqFTP.ContentLength = fileInfo.Length;

            // The file is sent in chunks of at most 2048 bytes.
            int buffLength = 2048;//流导出缓存大小

            byte[] buff = new byte[buffLength];

            // Opened before the try block, so an error here skips the monitor and log records.
            FileStream fs = fileInfo.OpenRead();
            //传输监控记录
            monitor = new M_Monitor();
            // Aim stores the full target URL.
            monitor.Aim = fileServerPath;
            monitor.TaskType = uploadTaskType;
            monitor.TaskId = taskId;
            monitor.OperatorTime = DateTime.Now;
            monitor.CopyType = transmitMethod;
            //传输运行日志
            taskLog = new M_TaskLog();
            taskLog.ExecuteTime = DateTime.Now;

            try
            {

                // Any failure from here on, including opening the data stream, is handled by the
                // catch block, which closes the file and aborts the request.
                Stream stream = reqFTP.GetRequestStream();

                // Read returns 0 only at the end of the file, which ends the loop; a shorter chunk
                // is written with its actual length.
                int contentLen = fs.Read(buff, 0, buffLength);

                while (contentLen != 0)
                {
                    //fs.Length文件大小，作进度条用
                    stream.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                }
                // Closing the request stream completes the transfer.
                stream.Close();
                fs.Close();

                // State is 1 on success and 0 on failure.
                monitor.State = 1;
                taskLog.ExecuteEvent = "复制文件" + fileServerPath + "成功";
                isUploadSucc = true;
            }
            catch
            {
                fs.Close();
                reqFTP.Abort();
                monitor.State = 0;
                taskLog.ExecuteEvent = "复制文件" + fileServerPath + "失败";
                isUploadSucc = false;
            }

            // Both records are written for every upload that reaches the try block, whether it
            // succeeded or failed.
            monitorBll.Add(monitor);
            taskLogBll.Add(taskLog);

            return isUploadSucc;
        }
        #endregion

        #region 手动上传 检查返回判断上传单个文件
        /// <summary>
        /// 上传单个文件到ftp服务器
        /// </summary>
        /// <param name="localFilePath">文件的绝对路径,例(C:\Users\admin\Desktop\OS原理\Linux内核代码)</param>
        /// <param name="serFilePath">服务器端目录路径,(文件在服务器不存在需要创建创建多层,如果目录已经存在则不会再创建) 例：(admin/media/img/a/)</param>
        public bool UploadSingleFile(string localFilePath, string serFilePath)
        {
            // serFilePath is a folder path; "admin/media/img/a/" makes CheckDirExist create any
            // missing levels, and the file then goes to ".../admin/media/img/a/<name>".
            CheckDirExist(serFilePath);

            return UploadFile(localFilePath, serFilePath);
        }
        #endregion

    }
}
