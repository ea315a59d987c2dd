/*
 * Adds, lists and deletes M_Execute task records in the CMS database through three stored
 * procedures, each call independent of the others.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Sytavex.TeleSend.DAL;
using Sytavex.TeleSend.Model;

namespace Sytavex.TeleSend.SQLServer
{
	public class Execute : IExecute
	{
		public void Add(M_Execute model)
		{
			SqlParameter[] parameters = new SqlParameter[4]
			{
				new SqlParameter("@TaskType", SqlDbType.Int, 4),
				new SqlParameter("@TaskId", SqlDbType.Int, 4),
				new SqlParameter("@AddTime", SqlDbType.DateTime),
				new SqlParameter("@State", SqlDbType.Bit, 1)
			};
			parameters[0].Value = model.TaskType;
			parameters[1].Value = model.TaskId;
			parameters[2].Value = model.AddTime;
			parameters[3].Value = model.State;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Execute_Add", parameters);
		}

		public DataTable GetList()
		{
			// Unlike the GetList methods of BeTimesSend and FtpInfo, the table is returned as is,
			// so an empty result comes back as an empty table rather than null.
			return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Execute_GetList", null);
		}

		public void Delete(int Id)
		{
			SqlParameter[] parameters = new SqlParameter[1]
			{
				new SqlParameter("@Id", SqlDbType.Int, 4)
			};
			// Removes a single row by its Id, whereas Monitor deletes by the task type and task id
			// pair.
			parameters[0].Value = Id;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Execute_Delete", parameters);
		}
	}
}
