/*
 * Reads and writes rows of the Galretec_Web_Message table for a site messaging feature, using the
 * connection string SqlHelperHost.ConnectionStringCms. Most methods build a complete SQL statement
 * as text and pass it as the single @strSql argument of the stored procedure proc_procResultSql.
 * Insert instead runs a parameterized statement, and the paged GetList calls the GetPageData
 * procedure. Show reads one message and, as a side effect, may call UpdateRead. UpdateDel's fourth
 * mode first calls GetDelType and Show, so it queries the same row twice before it updates.
 */
using System;
using System.Linq;
using System.Text;
using Sytavex.DALFactory;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.Model;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// Implements IWebMessage and keeps no state, so every call opens its own round trip through
    /// SqlHelper.
    /// </summary>
    public class WebMessage: IWebMessage
    {
        /// <summary>
        /// Removes the row whose WMId matches, with no check on sender or receiver.
        /// </summary>
        public void Delete(int WMId)
        {
            StringBuilder strSql = new StringBuilder();
            #region MyRegion
            strSql.Append("delete from Galretec_Web_Message");
            strSql.Append(" where WMId=" + WMId);
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@strSql", SqlDbType.NVarChar,10000) 
                                       };
            parameters[0].Value = strSql.ToString();
            SqlHelper.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_procResultSql", parameters);
            #endregion
        }

        /// <summary>
        /// Decides which flag column the user's delete should set: Status for the receiver,
        /// DelStatus for anyone else. UpdateDel uses the result both as the SET clause and inside a
        /// "not (...)" guard.
        /// </summary>
        public string GetDelType(int WMId, int UserId)
        {
            string strTerm = "";
            // Show returns null when no row matches, so reading ReceiverId then throws; Show may
            // also run UpdateRead here.
            if (Show(WMId, UserId).ReceiverId == UserId)
                strTerm = " Status=1 ";
            else
                strTerm = " DelStatus=1 ";
            return strTerm;
        }

        /// <summary>
        /// Returns matching rows as a DataTable.
        /// </summary>
        public System.Data.DataTable GetList(string WhereStr)
        {
            StringBuilder strSql = new StringBuilder();
            #region MyRegion
            strSql.Append("select * from Galretec_Web_Message");
            // WhereStr goes straight after the table name, so the caller must supply its own
            // leading " where ..."; null or empty returns every row.
            strSql.Append(WhereStr ?? "");
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@strSql", SqlDbType.NVarChar,10000) 
                                       };
            parameters[0].Value = strSql.ToString();
            return SqlHelper.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_procResultSql", parameters);
            #endregion
        }

        /// <summary>
        /// Returns one page of results from the GetPageData procedure; currPage, pageSize and the
        /// filter text are passed through unchanged.
        /// </summary>
        public System.Data.DataSet GetList(int currPage, int pageSize, string WhereStr)
        {
            SqlParameter[] parameters ={
                                           new SqlParameter("@currPage",SqlDbType.Int,4),
                                           new SqlParameter("@pageSize",SqlDbType.Int,4),
                                           new SqlParameter("@WhereStr",SqlDbType.NVarChar,1000)
                                       };
            parameters[0].Value = currPage;
            parameters[1].Value = pageSize;
            parameters[2].Value = WhereStr;
            DataSet ds = SqlHelper.ExecuteDataset(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "GetPageData", parameters);
            return ds;
        }

        /// <summary>
        /// Adds one message with all fourteen columns taken from the model; WMId is not written.
        /// </summary>
        public void Insert(Sytavex.Model.M_WebMessage model)
        {
            #region MyRegion
            SqlParameter[] parameters ={
				         			new SqlParameter("@ReceiverId",SqlDbType.Int,4),
									new SqlParameter("@Title",SqlDbType.NVarChar),
									new SqlParameter("@SendId",SqlDbType.Int,4),
									new SqlParameter("@SendName",SqlDbType.NVarChar),
									new SqlParameter("@ReceiverName",SqlDbType.NVarChar),
									new SqlParameter("@Content",SqlDbType.NVarChar),
									new SqlParameter("@ReplyId",SqlDbType.Int,4),
									new SqlParameter("@Status",SqlDbType.Int,4),
									new SqlParameter("@LifeId",SqlDbType.Int,4),
									new SqlParameter("@DelStatus",SqlDbType.Int,4),
								    new SqlParameter("@ReadCount",SqlDbType.Int,4),
									new SqlParameter("@Type",SqlDbType.Int,4),
									new SqlParameter("@SendDate",SqlDbType.DateTime),
									new SqlParameter("@ReadDate",SqlDbType.DateTime)};
            // Each index must match the parameter declared at the same position above, or values
            // land in the wrong columns.
            parameters[0].Value = model.ReceiverId;
            parameters[1].Value = model.Title;
            parameters[2].Value = model.SendId;
            parameters[3].Value = model.SendName;
            parameters[4].Value = model.ReceiverName;
            parameters[5].Value = model.Content;
            parameters[6].Value = model.ReplyId;
            parameters[7].Value = model.Status;
            parameters[8].Value = model.LifeId;
            parameters[9].Value = model.DelStatus;
            parameters[10].Value = model.ReadCount;
            parameters[11].Value = model.Type;
            parameters[12].Value = model.SendDate;
            parameters[13].Value = model.ReadDate;
            SqlHelper.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.Text, "insert into Galretec_Web_Message(ReceiverId,Title,SendId,SendName,ReceiverName,Content,ReplyId,Status,LifeId,DelStatus,ReadCount,Type,SendDate,ReadDate) values (@ReceiverId,@Title,@SendId,@SendName,@ReceiverName,@Content,@ReplyId,@Status,@LifeId,@DelStatus,@ReadCount,@Type,@SendDate,@ReadDate)", parameters);
            #endregion
        }

        /// <summary>
        /// Loads one message by WMId into a new M_WebMessage, or returns null when no row matches.
        /// </summary>
        public Sytavex.Model.M_WebMessage Show(int WMId, int UserId)
        {
            Sytavex.Model.M_WebMessage model = null;
            StringBuilder strSql2 = new StringBuilder();
            #region MyRegion
            strSql2.Append(" select * from Galretec_Web_Message");
            strSql2.Append(" where WMId=" + WMId);
            SqlParameter[] parameters ={ new SqlParameter("@strSql", SqlDbType.NVarChar,10000) };
            parameters[0].Value = strSql2.ToString();
            DataTable dt2 = SqlHelper.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_procResultSql", parameters);
            if (dt2.Rows.Count > 0)
            {
                model = new Sytavex.Model.M_WebMessage();
                // A database null becomes "" through ToString, so these checks leave the model's
                // default value for empty numeric and date columns.
                if (dt2.Rows[0]["WMId"].ToString() != "")
                    model.WMId = int.Parse(dt2.Rows[0]["WMId"].ToString());
                // String columns are copied as they are, so a null in the database becomes an
                // empty string.
                model.ReceiverName = dt2.Rows[0]["ReceiverName"].ToString();
                if (dt2.Rows[0]["SendId"].ToString() != "")
                {
                    model.SendId = int.Parse(dt2.Rows[0]["SendId"].ToString());
                }
                model.SendName = dt2.Rows[0]["SendName"].ToString();
                model.Title = dt2.Rows[0]["Title"].ToString();
                model.Content = dt2.Rows[0]["Content"].ToString();
                if (dt2.Rows[0]["ReceiverId"].ToString() != "")
                    model.ReceiverId = int.Parse(dt2.Rows[0]["ReceiverId"].ToString());
                if (dt2.Rows[0]["ReplyId"].ToString() != "")
                    model.ReplyId = int.Parse(dt2.Rows[0]["ReplyId"].ToString());
                if (dt2.Rows[0]["Status"].ToString() != "")
                    model.Status = int.Parse(dt2.Rows[0]["Status"].ToString());
                if (dt2.Rows[0]["LifeId"].ToString() != "")
                    model.LifeId = int.Parse(dt2.Rows[0]["LifeId"].ToString());
                if (dt2.Rows[0]["DelStatus"].ToString() != "")
                    model.DelStatus = int.Parse(dt2.Rows[0]["DelStatus"].ToString());
                if (dt2.Rows[0]["ReadCount"].ToString() != "")
                    model.ReadCount = int.Parse(dt2.Rows[0]["ReadCount"].ToString());
                if (dt2.Rows[0]["SendDate"].ToString() != "")
                    model.SendDate = DateTime.Parse(dt2.Rows[0]["SendDate"].ToString());
                if (dt2.Rows[0]["ReadDate"].ToString() != "")
                    model.ReadDate = DateTime.Parse(dt2.Rows[0]["ReadDate"].ToString());
                // When Status is "1" and the caller is the receiver, the row is marked read. The
                // model was filled before that update, so it still carries the old ReadCount and
                // ReadDate. ReceiverId is parsed only when Status is "1".
                if (dt2.Rows[0]["Status"].ToString() == "1" && int.Parse(dt2.Rows[0]["ReceiverId"].ToString()) == UserId)
                    UpdateRead(WMId);
                return model;
            }
            else
            {
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Sets delete flags for one message according to DelTypeId. Any value other than 1 to 4
        /// leaves the SQL text empty, and that empty text is still sent to the procedure.
        /// </summary>
        public void UpdateDel(int WMId, int UserId, int DelTypeId)
        {


            StringBuilder strSql = new StringBuilder();
            #region MyRegion
            // Mode 1 applies only when the user is the receiver.
            if (DelTypeId == 1)
            {
                strSql.Append("update Galretec_Web_Message set Status=1");
                strSql.Append(" where WMId=" + WMId + " and ReceiverId=" + UserId);
            }
            // Mode 2 applies only when the user is the sender.
            if (DelTypeId == 2)
            {
                strSql.Append("update Galretec_Web_Message set DelStatus=1");
                strSql.Append(" where WMId=" + WMId + " and SendId=" + UserId);
            }
            // Mode 3 sets both flags, but only on a message the user sent to themselves.
            if (DelTypeId == 3)
            {
                strSql.Append("update Galretec_Web_Message set Status=1,DelStatus=1");
                strSql.Append(" where WMId=" + WMId + " and ReceiverId=" + UserId + " and SendId=ReceiverId");
            }
            if (DelTypeId == 4)
            {
                // GetDelType and Show each read the row, and each may trigger UpdateRead.
                string StrTerm = GetDelType(WMId, UserId);
                Sytavex.Model.M_WebMessage model = Show(WMId, UserId);
                // If LifeId or DelStatus is already 2, or this is a self-sent message with LifeId
                // 1 and DelStatus 1, Status is reset to 0 for the whole row, whoever the user is.
                if (model.LifeId == 2 || model.DelStatus == 2 || (model.SendId == model.ReceiverId && model.LifeId == 1 && model.DelStatus == 1))
                {
                    strSql.Append("update Galretec_Web_Message set Status=0");
                    strSql.Append(" where WMId=" + WMId);
                }
                else
                {
                    // For example, for a receiver on message 5 this builds "update ... set
                    // Status=1  where WMId=5 and not ( Status=1 )", so a flag that is already set
                    // is not written again.
                    strSql.Append("update Galretec_Web_Message set ");
                    strSql.Append(StrTerm + " where WMId=" + WMId + " and not (" + StrTerm + ")");
                }
            }
            SqlParameter[] parameters ={ 
				                       new SqlParameter("@strSql", SqlDbType.NVarChar,2000) 
                                 
                                       };
            parameters[0].Value = strSql.ToString();
            SqlHelper.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_procResultSql", parameters);
            #endregion

        }

        /// <summary>
        /// Marks a message as read by setting ReadCount to 1, not by incrementing it. ReadDate
        /// comes from the database server's clock through getdate(), not the application's.
        /// </summary>
        public void UpdateRead(int WMId)
        {

            StringBuilder strSql = new StringBuilder();
            #region MyRegion
            strSql.Append("update Galretec_Web_Message set ReadCount=1,ReadDate=getdate()");
            strSql.Append(" where WMId=" + WMId);
            SqlParameter[] parameters ={ 
				                       new SqlParameter("@strSql", SqlDbType.NVarChar) 
                                 
                                       };
            parameters[0].Value = strSql.ToString();
            SqlHelper.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_procResultSql", parameters);
            #endregion

        }
    }
}
