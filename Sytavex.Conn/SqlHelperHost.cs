using System.Configuration;

namespace Sytavex.Conn.SqlHelperHost
{
	/// <summary>
	/// 主站数据库的数据访问基础类
	/// </summary>
	public class SqlHelperHost : Sytavex.Conn.SQLServer.SqlHelper
	{
		/// <summary>
		/// 主站数据库连接字符串（connectionStrings: ConnectionStringHost）
		/// </summary>
		public new static string ConnectionStringCms = ConfigurationManager.ConnectionStrings["ConnectionStringHost"].ConnectionString;
	}
}
