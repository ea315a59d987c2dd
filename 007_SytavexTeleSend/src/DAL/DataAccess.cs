using System.Reflection;
using Sytavex.Common;


namespace Sytavex.TeleSend.DAL{
	public sealed class DataAccess
	{
		public static IBeTimesExecute CreateBeTimesExecute()
		{
			string path=Sytavex.Common.Param.DataBaseType+".BeTimesExecute";
			IBeTimesExecute obj=(IBeTimesExecute)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IBeTimesSend CreateBeTimesSend()
		{
			string path=Sytavex.Common.Param.DataBaseType+".BeTimesSend";
			IBeTimesSend obj=(IBeTimesSend)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IExecute CreateExecute()
		{
			string path=Sytavex.Common.Param.DataBaseType+".Execute";
			IExecute obj=(IExecute)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IFtpInfo CreateFtpInfo()
		{
			string path=Sytavex.Common.Param.DataBaseType+".FtpInfo";
			IFtpInfo obj=(IFtpInfo)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IMonitor CreateMonitor()
		{
			string path=Sytavex.Common.Param.DataBaseType+".Monitor";
			IMonitor obj=(IMonitor)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static ITask CreateTask()
		{
			string path=Sytavex.Common.Param.DataBaseType+".Task";
			ITask obj=(ITask)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static ITaskLog CreateTaskLog()
		{
			string path=Sytavex.Common.Param.DataBaseType+".TaskLog";
			ITaskLog obj=(ITaskLog)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
	}
}
