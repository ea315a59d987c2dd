/*
 * Writes one M_BeTimesExecute record to the CMS database. It copies the path and three transmit
 * fields into named parameters, runs the proc_BeTimesExecute_Add stored procedure and reads
 * nothing back.
 */
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Sytavex.TeleSend.DAL;
using Sytavex.TeleSend.Model;

namespace Sytavex.TeleSend.SQLServer
{
	internal class BeTimesExecute : IBeTimesExecute
	{
		public void Add(M_BeTimesExecute model)
		{
			SqlParameter[] parameters = new SqlParameter[4]
			{
				new SqlParameter("@Path", SqlDbType.NVarChar),
				new SqlParameter("@TransmitMethod", SqlDbType.NVarChar),
				new SqlParameter("@TransmitAddress", SqlDbType.NVarChar),
				new SqlParameter("@TransmitPlace", SqlDbType.NVarChar)
			};
			// Each index must match the parameter declared at that slot above, so reordering the
			// array means reordering these assignments.
			parameters[0].Value = model.Path;
			parameters[1].Value = model.TransmitMethod;
			parameters[2].Value = model.TransmitAddress;
			parameters[3].Value = model.TransmitPlace;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_BeTimesExecute_Add", parameters);
		}
	}
}
