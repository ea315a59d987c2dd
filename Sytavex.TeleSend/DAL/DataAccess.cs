/*
 * Builds data-access objects by reflection from Param.DataBaseType. Each factory loads the
 * assembly named "Sytavex." plus that value and creates the same-named class in namespace
 * "Sytavex.TeleSend." plus that value, cast to the matching interface. For example, a value of
 * SQLServer yields Sytavex.TeleSend.SQLServer.Task from assembly Sytavex.SQLServer.
 */
using System.Reflection;
using Sytavex.Common;


namespace Sytavex.TeleSend.DAL{
	public sealed class DataAccess
	{
		public static IBeTimesExecute CreateBeTimesExecute()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".BeTimesExecute";
			// CreateInstance returns null when the type is absent, so the cast yields null and the
			// failure appears only at first use. An absent assembly makes Assembly.Load throw
			// instead.
			return (IBeTimesExecute)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
		public static IBeTimesSend CreateBeTimesSend()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".BeTimesSend";
			return (IBeTimesSend)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
		public static IExecute CreateExecute()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".Execute";
			return (IExecute)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
		public static IFtpInfo CreateFtpInfo()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".FtpInfo";
			return (IFtpInfo)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
		public static IMonitor CreateMonitor()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".Monitor";
			return (IMonitor)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
		public static ITask CreateTask()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".Task";
			return (ITask)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
		public static ITaskLog CreateTaskLog()
		{
			string path="Sytavex.TeleSend."+Param.DataBaseType+".TaskLog";
			return (ITaskLog)Assembly.Load("Sytavex."+Param.DataBaseType).CreateInstance(path);
		}
	}
}
