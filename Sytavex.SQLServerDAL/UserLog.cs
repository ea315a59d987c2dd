/*
 * Writes and queries user log records through stored procedures on the CMS connection string, with
 * each method building its own parameter array and making one SqlHelperHost call. Add inserts a
 * log row. ListLog pages through logs and reports a total through an output parameter. CheckIsPay
 * and ReducePoint turn a scalar result into a boolean, and no state is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using Sytavex.Conn.SqlHelperHost;
using Sytavex.DALFactory;
using Sytavex.Model;

namespace Sytavex.SQLServerDAL
{
    public class UserLog:IUserLog
    {
        #region implement Interface
        public void Add(M_UserLog model)
        {
            SqlParameter[] para = new SqlParameter[] { 
                	new SqlParameter("UserId",model.UserId),
                	new SqlParameter("CheckPayType",model.CheckPayType),
                	new SqlParameter("LogType",model.LogType),
                	new SqlParameter("PublicNumber",model.PublicNumber),
                	new SqlParameter("Point",model.Point),
                	new SqlParameter("PageUrl",model.PageUrl),
                	new SqlParameter("CreatedTime",model.CreatedTime)};
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "K_UserLog_Add", para);
        }

        public bool CheckIsPay(int checkPayType, int modelType, int infoId, int userId, int hourCount, int viewCount)
        {
            SqlParameter[] para = new SqlParameter[] { 
                 new SqlParameter("CheckPayType",checkPayType)
                , new SqlParameter("ModelType",modelType)
                , new SqlParameter("InfoId",infoId)
                , new SqlParameter("UserId",userId)
                , new SqlParameter("hourCount",hourCount)
                , new SqlParameter("viewCount",viewCount)};

           // The result is true only when the scalar converts to exactly 1. A null scalar (no row
           // returned) converts to 0 and gives false, and a result of 2 also gives false.
           return  Convert.ToInt32(SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "K_MemberPayLog_Check", para))== 1;
           
        }

        public DataTable ListLog(string whereStr, int pageSize, int pageIndex, ref int total)
        {
            SqlParameter[] parameters = {
						new SqlParameter("@WhereStr", SqlDbType.NVarChar,200),		
						new SqlParameter("@PageSize", SqlDbType.Int,4),		
						new SqlParameter("@CurrentPage", SqlDbType.Int,4),		
						new SqlParameter("@TotalCount", SqlDbType.Int,4)};

            parameters[0].Value = whereStr;
            parameters[1].Value = pageSize;
            parameters[2].Value = pageIndex;
            // @TotalCount is marked Output, so the procedure writes the row count into it; its
            // Value is filled only after the call returns, which is why total is read after
            // ExecuteTable.
            parameters[3].Value = 0;
            parameters[3].Direction = ParameterDirection.Output;

            DataTable dt= SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "K_UserLog_List_ByPage", parameters);
            // Until the procedure sets the output, the value stays at the 0 assigned above, so
            // total comes back as 0 in that case.
            total = Convert.ToInt32(parameters[3].Value);
            return dt;
        }

        public bool ReducePoint(int userId, int point)
        {
            SqlParameter[] parameters = {
						new SqlParameter("@UserId", userId),		
						new SqlParameter("@ReducePoint", point)};
            // As in CheckIsPay, success means the first column of the first returned row equals 1;
            // no row gives false.
            return Convert.ToInt32(SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "K_UserLog_ReducePoint", parameters))==1 ;

        }
        #endregion

    }
}
