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
			parameters[2].Direction = ParameterDirection.Output;
			DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Monitor_GetListAll", parameters);
			recordCount = Convert.ToInt32(parameters[2].Value);
			return result;
		}
	}
}
