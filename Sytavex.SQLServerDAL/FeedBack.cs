/*
 * Gives feedback records database access by sending model fields and ids to stored procedures
 * through SqlHelperCms on the CMS connection string. Every method builds a fresh SqlParameter
 * array, fills it by position and runs one procedure, so no state is shared between calls. Write
 * operations return nothing, and reads return a DataSet or DataTable exactly as the helper yields
 * it. GetFeedBack and GetReplyers call the same procedure and differ only in the @Type and @ID
 * values they send.
 */
using Sytavex.Conn.SqlHelperHost;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using System;

namespace Sytavex.SQLServerDAL
{
    public class FeedBack : IFeedBack
    {
        /// <summary>
        /// Values are assigned by array index, so each index must match the parameter declared at
        /// that position; adding or reordering a parameter means changing both lists together.
        /// </summary>
        public void Add(M_FeedBack model)
        {
            // NVarChar parameters declared without a size get their size inferred from the
            // assigned value by ADO.NET.
            SqlParameter[] parameters = {
					new SqlParameter("@FeedBackId", SqlDbType.Int,4),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@Email", SqlDbType.NVarChar),
					new SqlParameter("@IsChecked", SqlDbType.Int,4),
					new SqlParameter("@IsReply", SqlDbType.Int,4),
					new SqlParameter("@IsOpen", SqlDbType.Int,4),
					new SqlParameter("@ReplyContent", SqlDbType.NText),
					new SqlParameter("@Author", SqlDbType.Int,4),
                    new SqlParameter("@InputTime", SqlDbType.DateTime),
                    new SqlParameter("@SendTime", SqlDbType.DateTime),
                    new SqlParameter("@ContactTel", SqlDbType.NVarChar)
                                        };
            parameters[0].Value = model.FeedBackId;
            parameters[1].Value = model.Content;
            parameters[2].Value = model.Email;
            parameters[3].Value = model.IsChecked;
            parameters[4].Value = model.IsReply;
            parameters[5].Value = model.IsOpen;
            parameters[6].Value = model.ReplyContent;
            parameters[7].Value = model.Author;
            parameters[8].Value = model.InputTime;
            parameters[9].Value = model.SendTime;
            parameters[10].Value = model.ContactTel;
            // Nothing is returned, so any failure shows up only as an exception from the helper.
            SqlHelperCms.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackAMI", parameters);
        }

        public DataSet Count()
        {
            // Null is passed as the parameter set because this procedure is called with no
            // arguments.
            return SqlHelperCms.ExecuteDataset(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackCount", null);
        }

        public void Delete(int FeedBackId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@FeedBackId", SqlDbType.Int,4)			};
            parameters[0].Value = FeedBackId;
            SqlHelperCms.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackDelete", parameters);
        }

        /// <summary>
        /// Returns the full DataSet from the procedure, which may hold more than one table.
        /// </summary>
        public DataSet GetFeedBack(int FeedBackId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@FeedBackId", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.NVarChar)			};
            parameters[0].Value = FeedBackId;
            // GetFeedBack always sends @Type 1 and an empty @ID; other combinations reach the same
            // procedure only through GetReplyers.
            parameters[1].Value = 1;
            parameters[2].Value = "";
            return SqlHelperCms.ExecuteDataset(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackById", parameters);
        }

        /// <summary>
        /// Paging values are forwarded unchanged; whereStr is sent as a parameter value, and the
        /// procedure decides how it is applied.
        /// </summary>
        public DataSet GetList(int pageSize, int pageIndex, string whereStr)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@pageSize", SqlDbType.Int,4),
					new SqlParameter("@pageIndex", SqlDbType.Int,4),
					new SqlParameter("@where", SqlDbType.NVarChar)			};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = whereStr;
            return SqlHelperCms.ExecuteDataset(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackList_Pages", parameters);
        }

        public DataTable GetReplyers(int type, int FeedBackId, string author)
        {
            SqlParameter[] parameters = {						
					new SqlParameter("@FeedBackId", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.NVarChar)};
            parameters[0].Value = FeedBackId;
            parameters[1].Value = type;
            parameters[2].Value = author;
            return SqlHelperCms.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackById", parameters); ;
        }

        /// <summary>
        /// The procedure interprets type and value; this method only forwards the three integers.
        /// </summary>
        public void UpdateState(int id, int type, int value)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@FeedBackId", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Value", SqlDbType.Int,4)};
            parameters[0].Value = id;
            parameters[1].Value = type;
            parameters[2].Value = value;
            SqlHelperCms.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_FeedBackState", parameters);
        }
    }
}
