using System.Reflection;
using Sytavex.Common;


namespace Sytavex.DALFactory{
	public sealed class DataAccess
	{
		public static IAdmin CreateAdmin()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.Admin";
			IAdmin obj=(IAdmin)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
		public static IChannel CreateChannel()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.Channel";
			IChannel obj=(IChannel)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
		public static ICommon CreateCommon()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.CmsCommon";
			ICommon obj=(ICommon)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
		public static IInfoModel CreateInfoModel()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.CommonModel.InfoModel";
			IInfoModel obj=(IInfoModel)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
		public static IPowerGroup CreatePowerGroup()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.PowerGroup";
			IPowerGroup obj=(IPowerGroup)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
		public static IUser CreateUser()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.User";
			IUser obj=(IUser)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
		public static IUserGroupModel CreateUserGroupModel()
		{
			string path="Sytavex."+Param.DataBaseType+"DAL.CommonModel.UserGroupModel";
			IUserGroupModel obj=(IUserGroupModel)Assembly.Load("Sytavex."+Param.DataBaseType+"DAL").CreateInstance(path);
			return obj;
		}
	}
}
