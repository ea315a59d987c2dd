/*
 * Stores and reads M_BeTimesSend records in the CMS database, with one stored procedure per
 * operation, each called through SqlHelper with the CMS connection string. Rows are keyed by Id
 * and carry a Chid plus three transmit text fields. Every call builds its own parameter array and
 * no state is kept, so the methods can be called in any order. Absence is signalled differently
 * per method: Exists returns false, GetModel and the unpaged GetList return null, and the paged
 * GetList returns whatever table the procedure yields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Sytavex.TeleSend.DAL;
using Sytavex.TeleSend.Model;

namespace Sytavex.TeleSend.SQLServer
{
	public class BeTimesSend : IBeTimesSend
	{
		public void Add(M_BeTimesSend model)
		{
			SqlParameter[] parameters = new SqlParameter[4]
			{
				new SqlParameter("@Chid", SqlDbType.Int, 4),
				new SqlParameter("@TransmitMethod", SqlDbType.NVarChar),
				new SqlParameter("@TransmitAddress", SqlDbType.NVarChar),
				new SqlParameter("@TransmitPlace", SqlDbType.NVarChar)
			};
			parameters[0].Value = model.Chid;
			parameters[1].Value = model.TransmitMethod;
			parameters[2].Value = model.TransmitAddress;
			parameters[3].Value = model.TransmitPlace;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_Add", parameters);
		}

		public void Delete(int Id)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4)
			};
			parameters[0].Value = Id;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_Delete", parameters);
		}

		public bool Exists(int Id)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4)
			};
			parameters[0].Value = Id;
			// True as soon as the procedure returns at least one row; the row contents are not
			// inspected.
			return 0 < SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_Exists", parameters).Rows.Count;
		}

		public DataTable GetList()
		{
			DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_GetList", null);
			// An empty result becomes null, so callers must test for null rather than for zero
			// rows.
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
			// @recordCount is output-only; the 0 only gives it a value before the call, and the
			// procedure's total is read back afterwards.
			parameters[2].Value = 0;
			parameters[2].Direction = ParameterDirection.Output;
			DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_GetListAll", parameters);
			// Read only after ExecuteDataTable has run, since output parameters are filled when
			// the command completes; a DBNull value here would make Convert.ToInt32 throw.
			recordCount = Convert.ToInt32(parameters[2].Value);
			return result;
		}

		public M_BeTimesSend GetModel(int Id)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4)
			};
			parameters[0].Value = Id;
			M_BeTimesSend m_BeTimesSend = new M_BeTimesSend();
			DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_GetModel", parameters);
			// Id is taken from the argument, not from the row, and the whole model is discarded in
			// favour of null when no row matches.
			m_BeTimesSend.Id = Id;
			if (0 < dataTable.Rows.Count)
			{
				// Chid is set only when the column text parses as an integer, so a NULL column
				// leaves whatever value the new model already holds.
				if (int.TryParse(dataTable.Rows[0]["Chid"].ToString(), out _))
				{
					m_BeTimesSend.Chid = Convert.ToInt32(dataTable.Rows[0]["Chid"].ToString());
				}
				// ToString turns a NULL text column into a string, so these properties never
				// receive a null reference.
				m_BeTimesSend.TransmitMethod = dataTable.Rows[0]["TransmitMethod"].ToString();
				m_BeTimesSend.TransmitPlace = dataTable.Rows[0]["TransmitPlace"].ToString();
				m_BeTimesSend.TransmitAddress = dataTable.Rows[0]["TransmitAddress"].ToString();
				return m_BeTimesSend;
			}
			return null;
		}

		public void Update(M_BeTimesSend model)
		{
			SqlParameter[] parameters = new SqlParameter[5]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4),
				new SqlParameter("@Chid", SqlDbType.Int, 4),
				new SqlParameter("@TransmitMethod", SqlDbType.NVarChar),
				new SqlParameter("@TransmitAddress", SqlDbType.NVarChar),
				new SqlParameter("@TransmitPlace", SqlDbType.NVarChar)
			};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Chid;
			parameters[2].Value = model.TransmitMethod;
			parameters[3].Value = model.TransmitAddress;
			parameters[4].Value = model.TransmitPlace;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesSend_Update", parameters);
		}
	}
}
