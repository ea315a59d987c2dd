/*
 * Stores and reads short messages between users through stored procedures on the CMS connection
 * string. AddMessage and ResumeMessage copy model fields into typed parameters by array position,
 * and DeleteMessage passes a list of ids as one string. The two read methods return either a
 * single row or a page of rows plus a total count. Each call is independent and shares no state.
 */
using System;

using System.Data;
using Sytavex.Conn.SqlHelperHost;
using System.Data.SqlClient;

using Sytavex.Model;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    public class UserMessage:IUserMessage
    {
        #region implement Interface
        public void AddMessage(M_UserMessage model)
        {

            SqlParameter[] parameters ={
                new SqlParameter("@FatherId",SqlDbType.Int,4),
                new SqlParameter("@SenderName",SqlDbType.NVarChar),
                new SqlParameter("@Message",SqlDbType.Text),
                new SqlParameter("@ReceiverId",SqlDbType.Int,4),
                new SqlParameter("@ReceiverName",SqlDbType.NVarChar),
                new SqlParameter("@DateCreated",SqlDbType.NVarChar),
                new SqlParameter("@IsRead",SqlDbType.Bit,1),
                new SqlParameter("@IsReceiverDel",SqlDbType.Bit,1),
                new SqlParameter("@Title",SqlDbType.Text),
                new SqlParameter("@Sender",SqlDbType.NVarChar)
                };

            // Values are assigned by index, so this order must match the parameter declarations
            // above; adding or moving a parameter means updating both lists.
            parameters[0].Value = model.FatherId;
            parameters[1].Value = model.SenderName;
            parameters[2].Value = model.Message;
            parameters[3].Value = model.ReceiverId;
            parameters[4].Value = model.ReceiverName;
            parameters[5].Value = model.DateCreated;
            parameters[6].Value = model.IsRead;
            parameters[7].Value = model.IsReceiverDel;
            parameters[8].Value = model.Title;
            parameters[9].Value = model.Sender;

            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserMessage_Add", parameters);
        }
        /// <summary>
        /// All ids travel in one string parameter, so how that string is split is decided by the
        /// procedure; the user id is sent alongside it.
        /// </summary>
        public void DeleteMessage(string idStr, int userId)
        {
            SqlParameter[] parameters ={
                new SqlParameter("@IdStr",idStr), 
                new SqlParameter("@UserId",userId)
                };
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserMessage_Delete", parameters);
        }
        /// <summary>
        /// 获得一条短消息(接收)
        /// </summary>
        public DataRow GetMessageById(int id, int userId)
        {
            SqlParameter[] parameters ={
                 new SqlParameter("@ID",id),
                  new SqlParameter("@ReceiverId",userId)
            };
            DataTable dt= SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserMessage_Get", parameters);
            // An empty result gives null rather than an exception, so callers must check for null
            // before reading columns.
            if (dt.Rows.Count > 0)
                return dt.Rows[0];
            else
                return null;
        }
        public DataTable GetMessageByUserId(int userId, int pageIndex, int pageSize, ref int recordCount)
        {
            SqlParameter[] parameters ={
                 new SqlParameter("@ReceiverId",userId),
                 new SqlParameter("@CurrentPage",pageIndex),
                new SqlParameter("@PageSize",pageSize)
                 
                 };
            // The procedure returns two result sets: the first holds the page of messages, and the
            // second has a single cell with the total count. If the second set is missing or
            // empty, the indexing or int.Parse throws.
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserMessage_List", parameters);
            recordCount =int.Parse(ds.Tables[1].Rows[0][0].ToString());
            return ds.Tables[0];
        }

        public void ResumeMessage(M_UserMessage model)
        {
            SqlParameter[] parameters ={
                new SqlParameter("@ID",SqlDbType.Int,4),
                new SqlParameter("@IsReceiverDel",SqlDbType.Int,4),
                new SqlParameter("@Message",SqlDbType.Text),
                new SqlParameter("@Title",SqlDbType.NVarChar)
                };

            // Uses the same index-based mapping as AddMessage, but only the id, deletion flag,
            // body and title are sent.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.IsReceiverDel;
            parameters[2].Value = model.Message;
            parameters[3].Value = model.Title;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserMessage_Resume", parameters);
        }

        #endregion

    }
}
