/*
 * Fetches one M_PowerColumn by id through the procPowerColumn_GetModel stored procedure, keeps
 * only its ColumnErrorCodes text, and returns null when no row comes back.
 */
using System.Data;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.Model;
namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PowerColumn
	/// </summary>
	public class PowerColumn:IPowerColumn
	{
		#region  BasicMethod



		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.Model.M_PowerColumn GetModel(int id)
		{
			System.Data.DataTable dt;
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
			parameters[0].Value = id;

			dt=SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms,CommandType.StoredProcedure, "procPowerColumn_GetModel", parameters);
			if (dt.Rows.Count>0)
			{
                Sytavex.Model.M_PowerColumn model = new Sytavex.Model.M_PowerColumn();
                // Only the first row is read and only ColumnErrorCodes is filled; a DBNull value
                // becomes an empty string through ToString.
                model.ColumnErrorCodes = dt.Rows[0]["ColumnErrorCodes"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
