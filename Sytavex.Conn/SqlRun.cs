using System.Data;

namespace Sytavex.Conn
{
	/// <summary>
	/// 在超级标签的外部数据库上执行SQL（linkPath为其连接字符串，SQL Server）
	/// </summary>
	public class SqlRun : Sytavex.Conn.SQLServer.SqlHelper
	{
		private string _linkpath;

		public SqlRun(string linkPath, string dataBaseType)
		{
			_linkpath = linkPath;
		}

		/// <summary>
		/// 执行SQL，返回所有结果集
		/// </summary>
		public DataSet RunSqlDs(string sql, string dataBaseType)
		{
			return ExecuteDataSet(_linkpath, CommandType.Text, sql);
		}
	}
}
