/*
 * Stores and reads transfer tasks in SQL Server through stored procedures that SqlHelper runs on
 * ConnectionStringCms. Each method builds a SqlParameter array whose positions must match the
 * order in which values are assigned, then runs one procedure. Add and Update map M_Task
 * properties, UpdateState and Delete send only an id, GetList pages rows and reports a total, and
 * GetModel maps one row back. Boolean results are true when the call reports at least one affected
 * row.
 */
using System;
using System.Data;
using Sytavex.TeleSend.Model;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
namespace Sytavex.TeleSend.SQLServer
{
	/// <summary>
	/// 数据访问类:M_Task
	/// </summary>
	public class Task:Sytavex.TeleSend.DAL.ITask
	{
		public Task()
		{}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Sytavex.TeleSend.Model.M_Task model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@localdir", SqlDbType.NVarChar),
					new SqlParameter("@transmitmethod", SqlDbType.NVarChar),
					new SqlParameter("@ftpipaddress", SqlDbType.NVarChar),
					new SqlParameter("@ftpport", SqlDbType.Int,4),
					new SqlParameter("@ftpusername", SqlDbType.NVarChar),
					new SqlParameter("@ftpuserpwd", SqlDbType.NVarChar),
					new SqlParameter("@ftpdir", SqlDbType.NVarChar),
					new SqlParameter("@state", SqlDbType.Int,4)};
			parameters[0].Value = model.LocalDir;
			parameters[1].Value = model.TransmitMethod;
			parameters[2].Value = model.FtpIpAddress;
			parameters[3].Value = model.FtpPort;
			parameters[4].Value = model.FtpUserName;
			parameters[5].Value = model.FtpUserPwd;
			parameters[6].Value = model.FtpDir;
			// State is written as 0 whatever the model holds, so a new task starts in state 0;
			// Update is the way to store a different State.
			parameters[7].Value = 0;

			return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_Task_Add",parameters)>0;
		}
		/// <summary>
		/// 更新任务状态为已执行
		/// </summary>
		public bool UpdateState(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int)			};
			parameters[0].Value = id;

			// Only the id is passed, so the stored procedure alone decides which State value is
			// written.
			return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_Task_UpdateState",parameters) > 0;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int)			};
			parameters[0].Value = id;

			// The affected-row count is discarded, so deleting an id that does not exist gives the
			// caller no signal.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_Task_Delete",parameters);		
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
			// With Output direction this preset value is not sent; the procedure supplies the
			// total.
			parameters[2].Value = 0;

			DataTable dt= SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Task_GetList", parameters);
			// Read only after ExecuteTable, because the output value is filled once the procedure
			// has run. dt holds the requested page, while recordCount holds the total reported by
			// the procedure.
			recordCount= Convert.ToInt32(parameters[2].Value);
			return dt;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.TeleSend.Model.M_Task GetModel(int id)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int)			};
			parameters[0].Value = id;

			DataTable dt=SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_Task_GetModel",parameters);
			// No row means no such task, so the caller gets null instead of an empty object.
			if(dt.Rows.Count>0)
			{
				Sytavex.TeleSend.Model.M_Task model=new Sytavex.TeleSend.Model.M_Task();
				// Id comes from the argument, not from the row.
				model.Id=id;
				model.LocalDir=dt.Rows[0]["LocalDir"].ToString();
				model.TransmitMethod=dt.Rows[0]["TransmitMethod"].ToString();
				model.FtpIpAddress=dt.Rows[0]["FtpIpAddress"].ToString();
				// A NULL FtpPort becomes an empty string and is skipped, which leaves the default
				// 0. Non-numeric text would make Convert.ToInt32 throw a FormatException.
				if(!string.IsNullOrEmpty(dt.Rows[0]["FtpPort"].ToString()))
				{
					model.FtpPort=Convert.ToInt32(dt.Rows[0]["FtpPort"].ToString());
				}
				model.FtpUserName=dt.Rows[0]["FtpUserName"].ToString();
				model.FtpUserPwd=dt.Rows[0]["FtpUserPwd"].ToString();
				model.FtpDir=dt.Rows[0]["FtpDir"].ToString();
				if(!string.IsNullOrEmpty(dt.Rows[0]["State"].ToString()))
				{
					model.State=Convert.ToInt32(dt.Rows[0]["State"].ToString());
				}
				
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Sytavex.TeleSend.Model.M_Task model)
		{
			// Unlike Add, every property including Id and State is sent, so the procedure receives
			// the whole model with State as the caller set it.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@localdir", SqlDbType.NVarChar),
					new SqlParameter("@transmitmethod", SqlDbType.NVarChar),
					new SqlParameter("@ftpipaddress", SqlDbType.NVarChar),
					new SqlParameter("@ftpport", SqlDbType.Int,4),
					new SqlParameter("@ftpusername", SqlDbType.NVarChar),
					new SqlParameter("@ftpuserpwd", SqlDbType.NVarChar),
					new SqlParameter("@ftpdir", SqlDbType.NVarChar),
					new SqlParameter("@state", SqlDbType.Int,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.LocalDir;
			parameters[2].Value = model.TransmitMethod;
			parameters[3].Value = model.FtpIpAddress;
			parameters[4].Value = model.FtpPort;
			parameters[5].Value = model.FtpUserName;
			parameters[6].Value = model.FtpUserPwd;
			parameters[7].Value = model.FtpDir;
			parameters[8].Value = model.State;

			return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_M_Task_Update",parameters) > 0;
		}
	}
}
