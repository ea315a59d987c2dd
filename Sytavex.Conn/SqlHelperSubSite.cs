using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Sytavex.Common;
using Sytavex.SubSite.DAL;
using Sytavex.SubSite.Model;

namespace Sytavex.Conn.SqlHelperSubSite
{
	/// <summary>
	/// 在分站自己的数据库上执行命令。connectionString是主站数据库的；
	/// 分站的数据库（M_SubSite: DbServer, DbName, DbUid, DbPwd）由ISubSite从主站数据库读出
	/// </summary>
	public class SqlHelperSubSite : Sytavex.Conn.SqlHelperHost.SqlHelperHost
	{
		/// <summary>
		/// 在分站数据库上执行命令，返回影响的行数
		/// </summary>
		public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, int siteId, params SqlParameter[] commandParameters)
		{
			return ExecuteNonQuery(GetSiteConnectionString(siteId), cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 在分站数据库上执行命令，返回第一个结果集
		/// </summary>
		public static DataTable ExecuteTable(string connectionString, CommandType cmdType, string cmdText, int siteId, params SqlParameter[] commandParameters)
		{
			return ExecuteTable(GetSiteConnectionString(siteId), cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 在分站数据库上执行命令，返回第一行第一列
		/// </summary>
		public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, int siteId, params SqlParameter[] commandParameters)
		{
			return ExecuteScalar(GetSiteConnectionString(siteId), cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 在分站数据库上执行命令，返回所有结果集
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, int siteId, params SqlParameter[] commandParameters)
		{
			return ExecuteDataSet(GetSiteConnectionString(siteId), cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 分站数据库的连接字符串
		/// </summary>
		private static string GetSiteConnectionString(int siteId)
		{
			ISubSite dal = (ISubSite)Assembly.Load("Sytavex.SubSite." + Param.DataBaseType).CreateInstance("Sytavex.SubSite." + Param.DataBaseType + ".SubSite");
			M_SubSite site = dal.GetModel(siteId);
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = site.DbServer;
			builder.InitialCatalog = site.DbName;
			builder.UserID = site.DbUid;
			builder.Password = site.DbPwd;
			return builder.ConnectionString;
		}
	}
}
