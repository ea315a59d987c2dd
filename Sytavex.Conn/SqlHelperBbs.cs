using System.Configuration;

namespace Sytavex.Conn.SQLServerBbs
{
	/// <summary>
	/// 论坛数据库的数据访问基础类
	/// </summary>
	public class SqlHelperBbs : Sytavex.Conn.SQLServer.SqlHelper
	{
		/// <summary>
		/// 论坛数据库连接字符串（connectionStrings: ConnectionStringBbs）
		/// </summary>
		public new static string ConnectionStringCms = ConfigurationManager.ConnectionStrings["ConnectionStringBbs"].ConnectionString;
	}
}
