using System.Data;
using System.Data.SqlClient;

namespace Sytavex.Conn
{
	/// <summary>
	/// 自定义模型的数据访问：以存储过程的名义调用SqlHelper
	/// </summary>
	public class CommonModelDALHelper : Sytavex.Conn.SQLServer.SqlHelper
	{
		/// <summary>
		/// 同ExecuteNonQuery
		/// </summary>
		public static int RunProcedure(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			return ExecuteNonQuery(connectionString, cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 同ExecuteDataTable
		/// </summary>
		public static DataTable RunProcedureDT(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			return ExecuteDataTable(connectionString, cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 同ExecuteDataSet
		/// </summary>
		public static DataSet RunProcedureTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			return ExecuteDataSet(connectionString, cmdType, cmdText, commandParameters);
		}
	}
}
