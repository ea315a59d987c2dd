/*
 * Records, removes and pages M_Monitor entries in the CMS database through stored procedures,
 * keeping no state between calls. Entries are tied to a task by TaskType and TaskId, and Delete
 * uses that pair rather than a row Id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Sytavex.TeleSend.DAL;
using Sytavex.TeleSend.Model;

namespace Sytavex.TeleSend.SQLServer
{
	public class Monitor : IMonitor
	{
		public void Add(M_Monitor model)
		{
			SqlParameter[] parameters = new SqlParameter[6]
			{
				new SqlParameter("@Aim", SqlDbType.NVarChar),
				new SqlParameter("@CopyType", SqlDbType.NVarChar),
				new SqlParameter("@OperatorTime", SqlDbType.DateTime),
				new SqlParameter("@State", SqlDbType.Int, 4),
				new SqlParameter("@TaskId", SqlDbType.Int, 4),
				new SqlParameter("@TaskType", SqlDbType.Int, 4)
			};
			parameters[0].Value = model.Aim;
			parameters[1].Value = model.CopyType;
			parameters[2].Value = model.OperatorTime;
			// State is sent as an Int here, unlike the Bit used for State in Execute.
			parameters[3].Value = model.State;
			parameters[4].Value = model.TaskId;
			parameters[5].Value = model.TaskType;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Monitor_Add", parameters);
		}

		/// <summary>
		/// Takes the task type and task id pair instead of a single key, matching the two task
		/// values that Add stores.
		/// </summary>
		public void Delete(int taskType, int taskId)
		{
			SqlParameter[] parameters = new SqlParameter[2]
			{
				new SqlParameter("@TaskType", SqlDbType.Int, 4),
				new SqlParameter("@TaskId", SqlDbType.Int, 4)
			};
			parameters[0].Value = taskType;
			parameters[1].Value = taskId;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Monitor_Delete", parameters);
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
			// @recordCount starts at 0 and is marked as output so the procedure can return the
			// total count.
			parameters[2].Direction = ParameterDirection.Output;
			DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Monitor_GetListAll", parameters);
			// Read only after execution; a DBNull output would make Convert.ToInt32 throw.
			recordCount = Convert.ToInt32(parameters[2].Value);
			return result;
		}
	}
}
