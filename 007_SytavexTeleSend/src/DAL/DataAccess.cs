using System.Reflection;
using Sytavex.Common;


namespace Sytavex.TeleSend.DAL{
	public sealed class DataAccess
	{
		public static IBeTimesExecute CreateBeTimesExecute()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".BeTimesExecute";
			IBeTimesExecute obj=(IBeTimesExecute)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IBeTimesSend CreateBeTimesSend()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".BeTimesSend";
			IBeTimesSend obj=(IBeTimesSend)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IExecute CreateExecute()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".Execute";
			IExecute obj=(IExecute)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IFtpInfo CreateFtpInfo()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".FtpInfo";
			IFtpInfo obj=(IFtpInfo)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static IMonitor CreateMonitor()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".Monitor";
			IMonitor obj=(IMonitor)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static ITask CreateTask()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".Task";
			ITask obj=(ITask)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
		public static ITaskLog CreateTaskLog()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".TaskLog";
			ITaskLog obj=(ITaskLog)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
			return obj;
		}
	}
}
