/*
 * Writes, clears and pages task log entries in SQL Server through stored procedures that SqlHelper
 * runs on ConnectionStringCms. Add sends an event text and its time, Delete sends no parameters,
 * and GetList uses the same page, size and output-total pattern as Task.GetList.
 */
using System;
using System.Data;
using Sytavex.TeleSend.Model;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
namespace Sytavex.TeleSend.SQLServer
{
	/// <summary>
	/// 数据访问类:M_TaskLog
	/// </summary>
	public class TaskLog:Sytavex.TeleSend.DAL.ITaskLog
	{
		public TaskLog()
		{}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Sytavex.TeleSend.Model.M_TaskLog model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@executeevent", SqlDbType.NVarChar),
					new SqlParameter("@executetime", SqlDbType.DateTime)};
			parameters[0].Value = model.ExecuteEvent;
			parameters[1].Value = model.ExecuteTime;

			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_TaskLog_Add",parameters);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete()
		{
			// No parameters are passed, so the procedure alone decides which rows are removed.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_TaskLog_Delete",null);		
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetList(int pageIndex, int pageSize, ref int recordCount)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@page", SqlDbType.Int),
					new SqlParameter("@size", SqlDbType.Int),
					new SqlParameter("@num", SqlDbType.Int){Direction=ParameterDirection.Output}};
			parameters[0].Value = pageIndex;
			parameters[1].Value = pageSize;
			parameters[2].Value = 0;

			DataTable dt= SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_TaskLog_GetList", parameters);
			// Read after execution, once the procedure has filled the output total.
			recordCount= Convert.ToInt32(parameters[2].Value);
			return dt;
		}

	}
}
