/*
 * Stores and reads FTP connection records in the CMS database, with one stored procedure per
 * operation, each called through SqlHelper with the CMS connection string. Delete, GetModel and
 * Update identify a row by Id, while Exists looks it up by IP text instead. Each call builds fresh
 * parameters and keeps no state. As in BeTimesSend, the unpaged GetList and GetModel return null
 * when nothing is found, and the paged GetList reports the total through its ref argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Sytavex.TeleSend.DAL;
using Sytavex.TeleSend.Model;

namespace Sytavex.TeleSend.SQLServer
{
	public class FtpInfo : IFtpInfo
	{
		public void Add(M_FtpInfo model)
		{
			SqlParameter[] parameters = new SqlParameter[5]
			{
				new SqlParameter("@FtpName", SqlDbType.NVarChar),
				new SqlParameter("@FtpIp", SqlDbType.NVarChar),
				new SqlParameter("@FtpPort", SqlDbType.Int, 4),
				new SqlParameter("@FtpUserName", SqlDbType.NVarChar),
				new SqlParameter("@FtpUserPwd", SqlDbType.NVarChar)
			};
			parameters[0].Value = model.FtpName;
			parameters[1].Value = model.FtpIp;
			parameters[2].Value = model.FtpPort;
			parameters[3].Value = model.FtpUserName;
			parameters[4].Value = model.FtpUserPwd;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_Add", parameters);
		}

		public void Delete(int Id)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4)
			};
			parameters[0].Value = Id;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_Delete", parameters);
		}

		/// <summary>
		/// Checks by IP string rather than by Id, and returns true when the procedure returns any
		/// row for that value.
		/// </summary>
		public bool Exists(string ip)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@ip", SqlDbType.NVarChar)
			};
			parameters[0].Value = ip;
			return 0 < SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_Exists", parameters).Rows.Count;
		}

		public DataTable GetList()
		{
			DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_GetList", null);
			// Zero rows are turned into null, so callers must check for null rather than for an
			// empty table.
			if (0 < dataTable.Rows.Count)
			{
				return dataTable;
			}
			return null;
		}

		public DataTable GetList(int pageIndex, int pageSize, ref int recordCount)
		{
			SqlParameter[] parameters = new SqlParameter[3]
			{
				new SqlParameter("@pageIndex", SqlDbType.Int),
				new SqlParameter("@pageSize", SqlDbType.Int),
				new SqlParameter("@recordCount", SqlDbType.Int)
			};
			parameters[0].Value = pageIndex;
			parameters[1].Value = pageSize;
			parameters[2].Value = 0;
			// @recordCount is output-only, and its value can be read only after the procedure has
			// executed.
			parameters[2].Direction = ParameterDirection.Output;
			DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_GetListAll", parameters);
			// Convert.ToInt32 would throw if the procedure left the output parameter as DBNull.
			recordCount = Convert.ToInt32(parameters[2].Value);
			return result;
		}

		public M_FtpInfo GetModel(int Id)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4)
			};
			parameters[0].Value = Id;
			M_FtpInfo m_FtpInfo = new M_FtpInfo();
			DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_GetModel", parameters);
			// Id comes from the argument; if no row is found this object is dropped and null is
			// returned.
			m_FtpInfo.Id = Id;
			if (0 < dataTable.Rows.Count)
			{
				m_FtpInfo.FtpName = dataTable.Rows[0]["FtpName"].ToString();
				m_FtpInfo.FtpIp = dataTable.Rows[0]["FtpIp"].ToString();
				// FtpPort is assigned only when the column text parses as an integer, so a NULL
				// port leaves the model's existing value.
				if (int.TryParse(dataTable.Rows[0]["FtpPort"].ToString(), out _))
				{
					m_FtpInfo.FtpPort = Convert.ToInt32(dataTable.Rows[0]["FtpPort"].ToString());
				}
				m_FtpInfo.FtpUserName = dataTable.Rows[0]["FtpUserName"].ToString();
				m_FtpInfo.FtpUserPwd = dataTable.Rows[0]["FtpUserPwd"].ToString();
				return m_FtpInfo;
			}
			return null;
		}

		public void Update(M_FtpInfo model)
		{
			SqlParameter[] parameters = new SqlParameter[6]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4),
				new SqlParameter("@FtpName", SqlDbType.NVarChar),
				new SqlParameter("@FtpIp", SqlDbType.NVarChar),
				new SqlParameter("@FtpPort", SqlDbType.Int, 4),
				new SqlParameter("@FtpUserName", SqlDbType.NVarChar),
				new SqlParameter("@FtpUserPwd", SqlDbType.NVarChar)
			};
			// Id selects the row to change, and the other five values are the same set that Add
			// sends.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.FtpName;
			parameters[2].Value = model.FtpIp;
			parameters[3].Value = model.FtpPort;
			parameters[4].Value = model.FtpUserName;
			parameters[5].Value = model.FtpUserPwd;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_FtpInfo_Update", parameters);
		}
	}
}
