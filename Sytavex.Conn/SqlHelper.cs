using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Sytavex.Conn.SQLServer
{
	/// <summary>
	/// 数据访问基础类（基于System.Data.SqlClient）
	/// </summary>
	public class SqlHelper
	{
		/// <summary>
		/// 数据库连接字符串（connectionStrings: ConnectionStringCms）
		/// </summary>
		public static string ConnectionStringCms = ConfigurationManager.ConnectionStrings["ConnectionStringCms"].ConnectionString;

		/// <summary>
		/// 执行命令，返回影响的行数
		/// </summary>
		public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
				int val = cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				return val;
			}
		}

		/// <summary>
		/// 执行命令，返回第一个结果集
		/// </summary>
		public static DataTable ExecuteDataTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
				DataTable dt = new DataTable();
				new SqlDataAdapter(cmd).Fill(dt);
				cmd.Parameters.Clear();
				return dt;
			}
		}

		/// <summary>
		/// 同ExecuteDataTable
		/// </summary>
		public static DataTable ExecuteTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			return ExecuteDataTable(connectionString, cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 执行命令，返回第一行第一列
		/// </summary>
		public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
				object val = cmd.ExecuteScalar();
				cmd.Parameters.Clear();
				return val;
			}
		}

		/// <summary>
		/// 执行命令，返回所有结果集
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection conn = new SqlConnection(connectionString))
			{
				SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, commandParameters);
				DataSet ds = new DataSet();
				new SqlDataAdapter(cmd).Fill(ds);
				cmd.Parameters.Clear();
				return ds;
			}
		}

		/// <summary>
		/// 同ExecuteDataSet
		/// </summary>
		public static DataSet ExecuteDataset(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
		{
			return ExecuteDataSet(connectionString, cmdType, cmdText, commandParameters);
		}

		/// <summary>
		/// 打开连接并准备命令
		/// </summary>
		protected static SqlCommand PrepareCommand(SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] commandParameters)
		{
			conn.Open();
			SqlCommand cmd = new SqlCommand(cmdText, conn);
			cmd.CommandType = cmdType;
			if (commandParameters != null)
			{
				foreach (SqlParameter parm in commandParameters)
				{
					cmd.Parameters.Add(parm);
				}
			}
			return cmd;
		}
	}
}
