using System;
using System.IO;
using System.Text;

namespace Sytavex.Send
{
	public class FileOperator
	{
		/// <summary>
		/// Saves one monitor record for each file that CopyFile handles.
		/// </summary>
		private Sytavex.TeleSend.BLL.B_Monitor monitorBll = new Sytavex.TeleSend.BLL.B_Monitor();

		/// <summary>
		/// CopyFile replaces this on every call, so it holds only the record for the most recent
		/// file.
		/// </summary>
		private Sytavex.TeleSend.Model.M_Monitor monitor = null;

		/// <summary>
		/// Together with taskType, this is copied onto every monitor record that CopyFile writes.
		/// </summary>
		protected int taskId = -1;

		private Sytavex.TeleSend.BLL.B_TaskLog taskLogBll = new Sytavex.TeleSend.BLL.B_TaskLog();

		/// <summary>
		/// CreateDir and CopyFile share this field, and each replaces it with a new entry before
		/// saving it.
		/// </summary>
		private Sytavex.TeleSend.Model.M_TaskLog taskLog = null;

		protected int taskType = -1;

		public FileOperator(int taskType, int taskId)
		{
			this.taskId = taskId;
			this.taskType = taskType;
		}

		/// <summary>
		/// Copies the tree under sorcePath into aimPath by recursing into subfolders. If sorcePath
		/// is not an existing directory, it is copied as a single file into aimPath under its own
		/// name. For example, if A holds x.txt and sub/y.txt, then Copy("A","B") creates B, copies
		/// x.txt and then recurses to build B's sub with y.txt.
		/// </summary>
		public void Copy(string sorcePath, string aimPath)
		{
			// The target folder is created first so that File.Copy has a folder to write into.
			CreateDir(aimPath);
			string aimFilePath;
			DirectoryInfo directoryInfo = new DirectoryInfo(sorcePath);
			if (directoryInfo.Exists)
			{
				FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
				foreach (FileSystemInfo fileSystemInfo in fileSystemInfos)
				{
					aimFilePath = aimPath + ResourceStringCache.Lookup(1984734907) + fileSystemInfo.Name;
					// This is a bit test because a directory's attributes can also include flags
					// such as Hidden.
					if ((fileSystemInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
					{
						Copy(fileSystemInfo.FullName, aimFilePath);
					}
					else
					{
						CopyFile(fileSystemInfo.FullName, aimFilePath);
					}
				}
			}
			else
			{
				aimFilePath = aimPath + ResourceStringCache.Lookup(1984734907) + directoryInfo.Name;
				CopyFile(directoryInfo.FullName, aimFilePath);
			}
		}

		/// <summary>
		/// A failed copy is recorded instead of thrown: State is 1 on success and 0 on failure, and
		/// each outcome gets a log entry.
		/// </summary>
		public void CopyFile(string sorcePath, string destPath)
		{
			monitor = new Sytavex.TeleSend.Model.M_Monitor();
			monitor.Aim = destPath;
			monitor.TaskType = taskType;
			monitor.TaskId = taskId;
			monitor.OperatorTime = DateTime.Now;
			monitor.CopyType = ResourceStringCache.Lookup(1984734899);
			taskLog = new Sytavex.TeleSend.Model.M_TaskLog();
			taskLog.ExecuteTime = DateTime.Now;
			// File.Copy without overwrite throws if the destination exists, so any old file is
			// removed first. If that delete fails silently, the copy then fails and is recorded
			// with State 0.
			DeleteFile(destPath);
			try
			{
				File.Copy(sorcePath, destPath);
				monitor.State = 1;
				taskLog.ExecuteEvent = ResourceStringCache.Lookup(1984734880) + destPath;
			}
			catch
			{
				monitor.State = 0;
				taskLog.ExecuteEvent = ResourceStringCache.Lookup(1984734855) + destPath;
			}
			// Both records are saved whether or not the copy succeeded.
			monitorBll.Add(monitor);
			taskLogBll.Add(taskLog);
		}

		/// <summary>
		/// An existing folder logs nothing. A creation error is logged, not thrown.
		/// </summary>
		public void CreateDir(string path)
		{
			if (!Directory.Exists(path))
			{
				taskLog = new Sytavex.TeleSend.Model.M_TaskLog();
				taskLog.ExecuteTime = DateTime.Now;
				try
				{
					Directory.CreateDirectory(path);
					taskLog.ExecuteEvent = ResourceStringCache.Lookup(1984734958) + path;
				}
				catch
				{
					taskLog.ExecuteEvent = ResourceStringCache.Lookup(1984734925) + path;
				}
				taskLogBll.Add(taskLog);
			}
		}

		/// <summary>
		/// Each subfolder is emptied before Directory.Delete, which throws on a non-empty folder.
		/// Errors, including a missing path, are not caught.
		/// </summary>
		public void DeleteDir(string path)
		{
			string[] fileSystemEntries = Directory.GetFileSystemEntries(path);
			foreach (string text in fileSystemEntries)
			{
				// Any entry that is not a file is treated as a directory.
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				else
				{
					DeleteDir(text);
				}
			}
			Directory.Delete(path);
		}

		public void DeleteFile(string path)
		{
			if (File.Exists(path))
			{
				try
				{
					File.Delete(path);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// MoveTo throws if newName already exists.
		/// </summary>
		public void DirRename(string oldName, string newName)
		{
			new DirectoryInfo(oldName).MoveTo(newName);
		}

		public void FileRename(string oldName, string newName)
		{
			new FileInfo(oldName).MoveTo(newName);
		}

		/// <summary>
		/// Sums the file lengths at every depth. For example, files of 10 and 20 bytes plus a
		/// subfolder holding 5 bytes give 35.
		/// </summary>
		public long GetDirSize(string path)
		{
			long num = 0L;
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			FileInfo[] files = directoryInfo.GetFiles();
			foreach (FileInfo fileInfo in files)
			{
				num += fileInfo.Length;
			}
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			foreach (DirectoryInfo directoryInfo2 in directories)
			{
				num += GetDirSize(directoryInfo2.FullName);
			}
			return num;
		}

		public long GetFileSize(string path)
		{
			// A path that is not a file (a directory or a missing path) gives 0 instead of throwing.
			if (GetFileType(path) == 1)
			{
				FileInfo fileInfo = new FileInfo(path);
				return fileInfo.Length;
			}
			return 0L;
		}

		/// <summary>
		/// Returns 1 for a file, 2 for a directory and 0 for neither.
		/// </summary>
		public int GetFileType(string path)
		{
			FileInfo fileInfo = new FileInfo(path);
			DirectoryInfo directoryInfo;
			if (fileInfo.Exists)
			{
				return 1;
			}
			directoryInfo = new DirectoryInfo(path);
			if (directoryInfo.Exists)
			{
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// A missing path gives 0 rather than an error.
		/// </summary>
		public long GetSize(string path)
		{
			switch (GetFileType(path))
			{
			case 1:
				return GetFileSize(path);
			case 2:
				return GetDirSize(path);
			default:
				return 0L;
			}
		}

		public string ReadFileContent(string path)
		{
			StreamReader streamReader = null;
			string content = string.Empty;
			try
			{
				// The encoding is resolved by name from the looked-up string.
				streamReader = new StreamReader(path, Encoding.GetEncoding(ResourceStringCache.Lookup(1984734764)));
				content = streamReader.ReadToEnd();
			}
			catch
			{
				// A read failure reaches the caller, so a missing file is not taken for an empty one.
				throw;
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
			}
			return content;
		}

		public void WriteFileContent(string path, string content)
		{
			StreamWriter streamWriter = null;
			try
			{
				// append false means the file is always replaced; a write error reaches the caller.
				streamWriter = new StreamWriter(path, append: false, Encoding.UTF8);
				streamWriter.Write(content);
				streamWriter.Flush();
			}
			catch
			{
				throw;
			}
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
			}
		}
	}
	public class FileTask
	{
		protected string aimDir = string.Empty;

		private FileOperator fileOperator = null;

		protected string localDir = string.Empty;

		public FileTask(Sytavex.TeleSend.Model.M_Task model, int taskType, int taskId)
		{
			localDir = model.LocalDir;
			// The model's FtpDir is used as the local copy target.
			aimDir = model.FtpDir;
			fileOperator = new FileOperator(taskType, taskId);
		}

		/// <summary>
		/// Returns true whenever Copy returns, because failed files show up only as State 0 in the
		/// monitor records.
		/// </summary>
		public bool Copy()
		{
			fileOperator.Copy(localDir, aimDir);
			return true;
		}
	}
}
