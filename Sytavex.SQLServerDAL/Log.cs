/*
 * Adds, purges and pages system log entries through stored procedures on
 * SqlHelper.ConnectionStringCms. Add and Delete build parameters from names and values only, so
 * each SqlDbType is inferred from the .NET value. GetList gets one page of rows plus the total
 * count, which comes back through an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
   public class Log : ILog
    {
       /// <summary>
       /// 添加系统日志
       /// </summary>  
       public void Add(LogType logType, string userName, int userId, string description, string ipAddress, DateTime logTime)
       {
           SqlParameter[] param = {
										  new SqlParameter("@logType",logType),
										  new SqlParameter("@loginUserName",userName),
										  new SqlParameter("@loginUserid",userId),
										  new SqlParameter("@description",description),
										  new SqlParameter("@ipAddress",ipAddress),
										  new SqlParameter("@logTime",logTime)

									  };
           SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Log_Add", param);
       }

       /// <summary>
       /// 删除旧日志
       /// </summary>
       public void Delete(DateTime logTime)
       {
           // Only the cutoff time is sent; which entries count as old is decided by sp_Log_Delete.
           SqlParameter[] parameters = {
										 new SqlParameter("@logTime",logTime )};
           SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Log_Delete", parameters);
       }


       /// <summary>
       /// 取得系统日志列表
       /// </summary>
       public DataTable GetList(LogType logType, string userName, string startTime, string endTime, int currPage, int pageSize, out int recordCount)
       {
           // startTime and endTime go through as strings, not DateTime, so the procedure does any
           // date conversion.
           SqlParameter[] param ={
										  new SqlParameter("@logType",logType),
										  new SqlParameter("@loginUserName",userName),
										  new SqlParameter("@startTime",startTime),
										  new SqlParameter("@endTime",endTime),
										  new SqlParameter("@CurrentPage",currPage),
										  new SqlParameter("@PageSize",pageSize),
										  new SqlParameter("@RecordCount", SqlDbType.BigInt)
									  };
           // Output direction lets sp_Log_List return the total matching-row count alongside the
           // page of rows.
           param[6].Direction = ParameterDirection.Output;

           DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Log_List", param);
           // The count is read only after ExecuteTable has run. It is declared BigInt but narrowed
           // to int through Utils.ObjToInt.
           recordCount = Utils.ObjToInt(param[6].Value);
           return dt;
       }

    }
}
