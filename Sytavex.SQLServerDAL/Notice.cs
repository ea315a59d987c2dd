/*
 * Reads and writes notice records by handing SqlParameter arrays to stored procedures on the CMS
 * connection string through SqlHelper. Each method builds its own array, fills it by index in the
 * declared order and runs one procedure. GetList, GetTop and Manage return the raw DataSet or
 * DataTable, while Show maps the first row into an M_Notice. UpdateIsState calls Show first to
 * read the current IsState and then writes back the opposite value, so it makes two round trips.
 * Del, Show and UpdateIsState send a fixed @UserId constant rather than a caller's id.
 */
using System;
using System.Data;
using Sytavex.Model;
using System.Data.SqlClient;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.DALFactory;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 内容 的摘要说明
    /// </summary>
    public class Notice : INotice
    {
        #region 删除
        /// <summary>
        /// 删除（真删除）
        /// </summary>
        /// <param name="NoticeId"></param>
        public void Del(int NoticeId)
        {
            // @UserId gets the constant 3 here, not a value from the caller; Show and
            // UpdateIsState put 4 and 5 in the same slot.
            SqlParameter[] parms = new SqlParameter[]{
				       new SqlParameter("@NoticeId",SqlDbType.Int,4),
					   new SqlParameter("@UserId",SqlDbType.Int,4)};
            parms[0].Value = NoticeId;
            parms[1].Value = 3;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_Del", parms);
        }
        #endregion

        #region 获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="currPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="WhereStr"></param>
        /// <returns></returns>
        public DataSet GetList(int currPage, int pageSize, string WhereStr)
        {
            // Paging and filtering are done in QB_Notice_GetList, and the three values pass
            // through as given; WhereStr is sized at 1000 characters, so SqlParameter cuts longer
            // input to that length.
            SqlParameter[] parms = new SqlParameter[]{
				       new SqlParameter("@currPage",SqlDbType.Int,4),
					   new SqlParameter("@pageSize",SqlDbType.Int,4),
				       new SqlParameter("@WhereStr",SqlDbType.NVarChar,1000)};
            parms[0].Value = currPage;
            parms[1].Value = pageSize;
            parms[2].Value = WhereStr;
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_GetList", parms);
        }
        #endregion

        #region 获取序列前几值
        /// <summary>
        /// 获取序列前几值
        /// </summary>
        /// <param name="TopValue"></param>
        /// <returns></returns>
        public DataTable GetTop(int TopValue)
        {
            // TopValue goes straight to QB_Notice_GetTop, which decides how many rows come back;
            // the table is returned unmapped.
            SqlParameter[] parms = new SqlParameter[]{
                       new SqlParameter("@TopValue", SqlDbType.Int,4)};
            parms[0].Value = TopValue;
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_GetTop", parms);
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        public void Insert(M_Notice model)
        {
            // Values are assigned by index, so this array order must match the assignments below;
            // because @AttSavePath is typed DateTime, model.AttSavePath must convert to a date
            // when the command runs.
            SqlParameter[] parms = new SqlParameter[]{
				       new SqlParameter("@UserName",SqlDbType.NVarChar),
					   new SqlParameter("@Title",SqlDbType.NText),
					   new SqlParameter("@TypeId",SqlDbType.Int,4),
			           new SqlParameter("@Author",SqlDbType.NVarChar),
			           new SqlParameter("@DateAndTime",SqlDbType.DateTime),
			           new SqlParameter("@UserId",SqlDbType.Int,4),
			           new SqlParameter("@Att",SqlDbType.NVarChar), 
                       new SqlParameter("@AttSavePath",SqlDbType.DateTime),  
                       new SqlParameter("@AttSource",SqlDbType.Int,4),
                       new SqlParameter("@Lm_Text",SqlDbType.NText)};
            parms[0].Value = model.UserName;
            parms[1].Value = model.Title;
            parms[2].Value = model.TypeId;
            parms[3].Value = model.Author;
            parms[4].Value = model.DateAndTime;
            parms[5].Value = model.UserId;
            parms[6].Value = model.Att;
            parms[7].Value = model.AttSavePath;
            parms[8].Value = model.AttSource;
            parms[9].Value = model.lm_Text;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_Insert", parms);
        }
        #endregion

        #region 管理

        /// <summary>
        /// 管理
        /// </summary>
        public DataTable Manage(int TypeId)
        {
            // Returns the procedure's rows for the given TypeId as a raw table, with no mapping.
            SqlParameter[] parms = new SqlParameter[]{
                  new SqlParameter("@TypeId",SqlDbType.Int,4)};
            parms[0].Value = TypeId;
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_Manage", parms);
        }
        #endregion

        #region 显示

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="NoticeId"></param>
        /// <returns></returns>
        public M_Notice Show(int NoticeId)
        {
            
                SqlParameter[] parms = new SqlParameter[]{
				       new SqlParameter("@NoticeId",SqlDbType.Int,4),
					   new SqlParameter("@UserId",SqlDbType.Int,4)};
                parms[0].Value = NoticeId;
                parms[1].Value = 4;
                // The model gets NoticeId before the lookup is checked, but it is returned only
                // when a row exists.
                M_Notice model = new M_Notice();
                DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_Show", parms);
                model.NoticeId = NoticeId;
                // Only the first row is read; with no rows the method returns null, and
                // UpdateIsState relies on that to skip its write.
                if (dt.Rows.Count > 0)
                {
                    // ToString() on a DBNull column gives an empty string, so a missing Title,
                    // Lm_Text, UserName or IsState becomes "" rather than null.
                    model.Title = dt.Rows[0]["Title"].ToString();
                    model.lm_Text = dt.Rows[0]["Lm_Text"].ToString();
                    // Optional columns are copied only when non-empty, so an empty FileName,
                    // TypeKeywords, TypeId or TypeDescription leaves that property as the new
                    // M_Notice had it.
                    if (dt.Rows[0]["FileName"].ToString() != "")
                    {
                        model.Att = dt.Rows[0]["FileName"].ToString();
                    }
                    model.UserName = dt.Rows[0]["UserName"].ToString();
                    if (dt.Rows[0]["TypeKeywords"].ToString() != "")
                    {
                        model.Keywords = StrHelper.GetLength(dt.Rows[0]["TypeKeywords"].ToString());
                    }
                    if (dt.Rows[0]["TypeId"].ToString() != "")
                    {
                        // Convert.ToInt32 parses the text, so "12" becomes 12, and non-numeric
                        // text throws out of Show.
                        model.TypeId = Convert.ToInt32(dt.Rows[0]["TypeId"].ToString());
                    }
                    model.IsState = dt.Rows[0]["IsState"].ToString();
                    if (dt.Rows[0]["TypeDescription"].ToString() != "")
                    {
                        model.Description = StrHelper.GetLength(dt.Rows[0]["TypeDescription"].ToString());
                    }
                    return model;
                }
                return null;
            
        }
        #endregion

        #region 更新

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void Update(M_Notice model)
        {
            // Same layout as Insert with @NoticeId added at the front, so each model value sits
            // one index higher than in Insert; for example, lm_Text is index 10 here and 9 there.
            SqlParameter[] parms = new SqlParameter[]{
                   new SqlParameter("@NoticeId",SqlDbType.Int,4),
				   new SqlParameter("@UserName",SqlDbType.NVarChar),
				   new SqlParameter("@Title",SqlDbType.NText),
				   new SqlParameter("@TypeId",SqlDbType.Int,4),
			       new SqlParameter("@Author",SqlDbType.NVarChar),
			       new SqlParameter("@DateAndTime",SqlDbType.DateTime),
			       new SqlParameter("@Userid",SqlDbType.Int,4),
			       new SqlParameter("@Att",SqlDbType.NVarChar), 
                   new SqlParameter("@AttSavePath",SqlDbType.DateTime),  
                   new SqlParameter("@AttSource",SqlDbType.Int,4),
                   new SqlParameter("@Lm_Text",SqlDbType.NText)};
            parms[0].Value = model.NoticeId;
            parms[1].Value = model.UserName;
            parms[2].Value = model.Title;
            parms[3].Value = model.TypeId;
            parms[4].Value = model.Author;
            parms[5].Value = model.DateAndTime;
            parms[6].Value = model.UserId;
            parms[7].Value = model.Att;
            parms[8].Value = model.AttSavePath;
            parms[9].Value = model.AttSource;
            parms[10].Value = model.lm_Text;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_Update", parms);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="NoticeId"></param>
        public void UpdateIsState(int NoticeId)
        {
            // The notice is not removed: this flips its IsState flag through
            // QB_Notice_UpdateIsState and sends the constant 5 as @UserId.
            SqlParameter[] parms = new SqlParameter[]{
                   new SqlParameter("@NoticeId", SqlDbType.Int, 4),
					   new SqlParameter("@IsState", SqlDbType.NVarChar),
					   new SqlParameter("@UserId", SqlDbType.Int, 4)};
            parms[0].Value = NoticeId;
            // Show reads the notice again to learn its current flag; if no row matches, the method
            // returns before any update is sent.
            M_Notice notice = Show(NoticeId);
            if (notice == null)
            {
                return;
            }
            // The comparison ignores case: "True" or "TRUE" becomes "false", and any other text,
            // including an empty IsState, is written back as "true".
            if (notice.IsState.ToLower() == "true")
            {
                parms[1].Value = "false";
            }
            else
            {
                parms[1].Value = "true";
            }
            parms[2].Value = 5;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Notice_UpdateIsState", parms);
        }
        #endregion
    }
}
