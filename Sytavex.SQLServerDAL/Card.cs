/*
 * Maps M_Card records to and from the CP_Card_Add, CP_Card_Update, CP_Card_Delete, CP_Card_B and
 * CP_Card_List stored procedures through SqlHelperHost on ConnectionStringCms. The card type is
 * stored in the SiteID column: Add writes 1 for SuperUser and 0 otherwise, and GetCard reads 0
 * back as User and any other number as SuperUser. Delete and GetCard find a card by account, while
 * Update sends the model's Id. GetCards returns a page of rows plus a separate one-row table
 * holding the page count from an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 系统管理、卡密码管理数据操作类
    /// </summary>
    public class Card : ICard
    {
        #region ICard 成员

        /// <summary>
        /// 添加一条卡密信息
        /// </summary>
        /// <param name="model">卡密信息实体对象</param>
        /// <returns>添加成功后的UID</returns>
        public string Add(M_Card model)
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@SiteID",SqlDbType.Int,4),
                new SqlParameter("@Account",SqlDbType.VarChar,10),
                new SqlParameter("@Password",SqlDbType.VarChar,200),
                new SqlParameter("@Flag",SqlDbType.Bit,1),
                new SqlParameter("@AdminId",SqlDbType.Int,4),
                new SqlParameter("@Limit",SqlDbType.Int,4),
                new SqlParameter("@GroupId",SqlDbType.Int,4),
                new SqlParameter("@UserName",SqlDbType.VarChar,50),
                new SqlParameter("@CreateDate",SqlDbType.DateTime)
            };
            // For example, a model with Type CardType.SuperUser sends SiteID 1, and CardType.User
            // sends 0.
            param[0].Value = model.Type == CardType.SuperUser ? 1 : 0;
            param[1].Value = model.Account;
            param[2].Value = model.Password;
            param[3].Value = model.Flag;
            param[4].Value = model.AdminId;
            param[5].Value = model.Limit;
            param[6].Value = model.GroupId;
            param[7].Value = model.UserName;
            param[8].Value = model.CreateDate;

            // The procedure is run through ExecuteTable rather than ExecuteNonQuery so that the
            // new row's id can be read from its result set.
            DataTable _dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CP_Card_Add", param);
            string _id = string.Empty;
            // When the procedure returns no rows, the method returns an empty string instead of an
            // id, so callers must check for it.
            if (_dt.Rows.Count > 0)
            {
                _id = _dt.Rows[0]["id"].ToString();
            }
            return _id;
        }

        /// <summary>
        /// 更新卡密信息
        /// </summary>
        /// <param name="model">卡密信息实体对象</param>
        public void Update(M_Card model)
        {
            // Unlike Add, this also sends @id and @AdminName, so the model must carry the Id
            // obtained from GetCard or Add.
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@SiteID",SqlDbType.Int,4),
                new SqlParameter("@Account",SqlDbType.VarChar,20),
                new SqlParameter("@Password",SqlDbType.VarChar,200),
                new SqlParameter("@Flag",SqlDbType.Bit,1),
                new SqlParameter("@AdminId",SqlDbType.Int,4),
                new SqlParameter("@Limit",SqlDbType.Int,4),
                new SqlParameter("@GroupId",SqlDbType.Int,4),
                new SqlParameter("@UserName",SqlDbType.VarChar,50),
                new SqlParameter("@id",SqlDbType.Int,4),
                new SqlParameter("@AdminName",SqlDbType.NVarChar),
                new SqlParameter("@CreateDate",SqlDbType.DateTime)
            };
            param[0].Value = model.Type;
            param[1].Value = model.Account;
            param[2].Value = model.Password;
            param[3].Value = model.Flag;
            param[4].Value = model.AdminId;
            param[5].Value = model.Limit;
            param[6].Value = model.GroupId;
            param[7].Value = model.UserName;
            param[8].Value = model.Id;
            param[9].Value = model.AdminName;
            param[10].Value = model.CreateDate;

            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CP_Card_Update", param);
        }

        /// <summary>
        /// 删除卡密信息
        /// </summary>
        /// <param name="account">卡密账号</param>
        public void Delete(string account)
        {
            // Cards are removed by their account string, not by id.
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@Account", SqlDbType.VarChar, 15) };
            param[0].Value = account;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CP_Card_Delete", param);
        }

        /// <summary>
        /// 获取指定卡密账号信息
        /// </summary>
        /// <param name="account">卡密账号</param>
        /// <returns></returns>
        public M_Card GetCard(string account)
        {
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@Account", SqlDbType.VarChar, 20) };
            param[0].Value = account;
            // The model is created before the query and given the requested account rather than
            // the stored one. If no row comes back, it is discarded and null is returned.
            M_Card _model = new M_Card();
            DataTable _dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CP_Card_B", param);
            _model.Account = account;

            if (_dt.Rows.Count > 0)
            {
                // The empty-string checks also cover DBNull, whose ToString is empty, so missing
                // columns leave the M_Card defaults unchanged. For example, SiteID 0 maps to User,
                // and SiteID 1 or 5 maps to SuperUser.
                if (_dt.Rows[0]["SiteID"].ToString() != "")
                {
                    _model.Type = Convert.ToInt32(_dt.Rows[0]["SiteID"].ToString()) == 0 ? CardType.User : CardType.SuperUser;
                }
                _model.Password = _dt.Rows[0]["Password"].ToString();
                #region if
                if (_dt.Rows[0]["Flag"].ToString() != "")
                {
                    // Accepts "1" and "true" in any casing, because a bit column read as a bool
                    // prints as "True". Any other non-empty text sets Flag to false.
                    if (_dt.Rows[0]["Flag"].ToString().Equals("1") || _dt.Rows[0]["Flag"].ToString().ToLower().Equals("true"))
                    {
                        _model.Flag = true;
                    }
                    else
                    {
                        _model.Flag = false;
                    }
                }
                if (_dt.Rows[0]["AdminId"].ToString() != "")
                {
                    _model.AdminId = Convert.ToInt32(_dt.Rows[0]["AdminId"].ToString());
                }
                if (_dt.Rows[0]["Limit"].ToString() != "")
                {
                    _model.Limit = Convert.ToInt32(_dt.Rows[0]["Limit"].ToString());
                }
                if (_dt.Rows[0]["GroupId"].ToString() != "")
                {
                    _model.GroupId = Convert.ToInt32(_dt.Rows[0]["GroupId"].ToString());
                }
                #endregion
                // AdminName and UserName are copied without an empty check, so a DBNull value
                // becomes an empty string.
                _model.AdminName = _dt.Rows[0]["AdminName"].ToString();
                if (_dt.Rows[0]["id"].ToString() != "")
                {
                    _model.Id = Convert.ToInt32(_dt.Rows[0]["id"].ToString());
                }
                _model.UserName = _dt.Rows[0]["UserName"].ToString();
                if (_dt.Rows[0]["CreateDate"].ToString() != "")
                {
                    // The date is parsed from its string form by Convert.ToDateTime, which uses
                    // the current culture's date format.
                    _model.CreateDate = Convert.ToDateTime(_dt.Rows[0]["CreateDate"].ToString());
                }
                return _model;
            }
            return null;
        }

        /// <summary>
        /// 获取卡密信息(分页)
        /// </summary>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="whereString">条件</param>
        /// <returns></returns>
        public DataSet GetCards(int pageSize, int pageIndex, string whereString)
        {
            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@PageSize",SqlDbType.Int ,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@PageCount",SqlDbType.Int,4),
                    new SqlParameter("@Where",SqlDbType.VarChar,100)
                };
            paras[0].Value = pageSize;
            paras[1].Value = pageIndex;
            // @PageCount is an output parameter; its value is read only after ExecuteTable has
            // returned.
            paras[2].Direction = ParameterDirection.Output;
            paras[2].Value = "0";
            paras[3].Value = whereString;
            DataTable _dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CP_Card_List", paras);
            DataSet ds = new DataSet();
            if (_dt != null)
            {
                // The result rows are copied into the set as its first table. When ExecuteTable
                // returns null, this table is missing and the page-count table becomes the first.
                ds.Tables.Add(_dt.Copy());
            }
            // The page count goes into its own one-column, one-row table named CP_Card, which is
            // always added last. For example, if the procedure sets PageCount to 4, then
            // ds.Tables[ds.Tables.Count - 1].Rows[0]["PageCount"] is 4.
            DataTable dt = new DataTable("CP_Card");
            dt.Columns.Add("PageCount", typeof(int));
            dt.Rows.Add(new object[] { (int)paras[2].Value });
            ds.Tables.Add(dt.Copy());
            return ds;
        }

        /// <summary>
        /// 获取卡密信息
        /// </summary>
        /// <param name="type">卡密类型</param>
        /// <returns></returns>
        public DataTable GetCardsByType(CardType type)
        {
            throw new Exception("未实现该方法");
        }

        /// <summary>
        /// 获取指定用户卡密信息(包括其下级分站账户信息)
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <returns></returns>
        public DataTable GetCardsByUser(string userName)
        {
            throw new Exception("未实现该方法");
        }

        #endregion
    }
}
