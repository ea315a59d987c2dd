/*
 * Passes report records to and from stored procedures on the CMS connection string, with one
 * procedure per operation and no state kept between calls. Each method packs its arguments into a
 * SqlParameter array and hands it to SqlHelper: Add, Delete and SetStatus run a non-query and
 * return nothing, while GetList returns the procedure's result as a DataSet. Callers choose the
 * order of calls; no method here depends on another.
 */
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn;
namespace Sytavex.SQLServerDAL
{
    public class Report : IReport
    {
        #region  成员方法
        /// <summary>
		/// 添加
		/// </summary>
        /// <param name="model"></param>
		public void Add(Sytavex.Model.M_Report model)
		{
            // Each parameter is built from a name and a value, so its SQL type is inferred from
            // the runtime value of the matching model property instead of being declared here.
            SqlParameter[] parameters = {
					new SqlParameter("@MessageType", model.MessageType),
					new SqlParameter("@InformationId", model.InformationId),
					new SqlParameter("@ReportAbout", model.ReportAbout),
					new SqlParameter("@Message", model.Message),
					new SqlParameter("@State", model.State),
					new SqlParameter("@Mark", model.Mark)
                     };
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure,"Sytavex_Report_Add", parameters);		
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="reportId"></param>
		public void Delete(int reportId)
		{
            // The report is picked only by its id; Sytavex_Report_Delete decides what removing it
            // involves.
            SqlParameter[] parameters = { new SqlParameter("@ReportId", reportId) };
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure,"Sytavex_Report_Delete", parameters);
		}
		/// <summary>
		/// 获得列表
		/// </summary>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="whereStr"></param>
		/// <returns></returns>
		public DataSet GetList(int pageIndex, int pageSize, string whereStr)
		{
            // Paging numbers and the filter text go to the procedure unchanged; nothing here
            // checks that pageIndex or pageSize is positive or inspects whereStr.
            SqlParameter[] parameters = {
					new SqlParameter("@pageIndex", pageIndex),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@strWhere", whereStr)};
            // The DataSet comes back as SqlHelper returns it, with whatever tables
            // Sytavex_Report_GetList produces.
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure,"Sytavex_Report_GetList", parameters);		
		}
		/// <summary>
		/// 设定状态
		/// </summary>
		/// <param name="reportId">举报Id</param>
		/// <param name="status">状态（0、未处理，1、有效，2无效）</param>
		public void SetStatus(int reportId, int status)
		{
            // The status is sent as given, with no check that it is one of the 0, 1 or 2 values
            // listed in the summary.
            SqlParameter[] parameters = {
					new SqlParameter("@ReportId", reportId),
					new SqlParameter("@State", status)};
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure,"Sytavex_Report_SetStatus", parameters);	
		}
		#endregion  成员方法
    }
}
