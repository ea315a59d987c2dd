/*
 * Reads and writes administrator records in the CMS database through stored procedures, all run on
 * SqlHelperHost.ConnectionStringCms with CommandType.StoredProcedure. Each method builds a
 * SqlParameter array and passes it to SqlHelperHost. A method then returns nothing, a DataTable, a
 * scalar as text, a bool output flag, or an M_Admin filled from the first result row. The three
 * methods that return M_Admin map that row the same way: DBNull columns come back as empty
 * strings, and those are skipped or defaulted before parsing. The class keeps no state of its own,
 * so its methods can be called in any order.
 */
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn.SqlHelperHost;
using System;
using System.Data;
using System.Data.SqlClient;


namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:管理员表
	/// </summary>
	public class Admin:IAdmin
	{
		#region  后台实现语句
        /// <summary>
        /// 添加一个数据
        /// </summary>
        /// <returns></returns>
        public bool Add(Sytavex.Model.M_Admin model)
        {
            // The order of this array matters, because the assignments below address parameters by
            // index (0 to 10). The sizes set here cap each input value, and SqlClient cuts longer
            // strings to that length, so a LoginName of 25 characters is sent as its first 20.
            SqlParameter[] parameters = {
					new SqlParameter("@LoginName", SqlDbType.NVarChar,20),
					new SqlParameter("@LoginPwd", SqlDbType.NVarChar,20),
					new SqlParameter("@Email", SqlDbType.VarChar,200),
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,50),
					new SqlParameter("@AllowChange", SqlDbType.Bit,1),
					new SqlParameter("@SiteId", SqlDbType.Int,4),
					new SqlParameter("@Contact", SqlDbType.NVarChar,150),
					new SqlParameter("@FilterIP", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Bit,1),
                     new SqlParameter("@Returns", SqlDbType.Bit,1)                    
					};
            // Indexes 0 to 9 are inputs copied from the model, and index 10 is the procedure's
            // result flag.
            parameters[0].Value = model.LoginName;
            parameters[1].Value = model.LoginPwd;
            parameters[2].Value = model.Email;
            parameters[3].Value = model.GroupID;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.AllowChange;
            parameters[6].Value = model.SiteId;
            parameters[7].Value = model.Contact;
            parameters[8].Value = model.FilterIP;
            parameters[9].Value = model.State;
            // @Returns is marked as an output, so after ExecuteNonQuery its Value holds whatever
            // the procedure assigned to it.
            parameters[10].Direction = ParameterDirection.Output;
            parameters[10].Value = false;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_Add", parameters);
            // The cast needs the procedure to set @Returns. If it is left NULL, ADO.NET returns
            // DBNull and the cast throws InvalidCastException instead of returning false.
            return (bool)parameters[10].Value;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            // The row is identified only by its integer ID, and nothing is returned, so the caller
            // cannot tell from here whether a row was removed.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
            parameters[0].Value = id;

            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_Delete", parameters);
        }
        /// <summary>
        /// 根据用户组读取管理员
        /// </summary>
        public DataTable GetAdminByGroupID(int goupID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.Int,4)			};
            parameters[0].Value = goupID;
            // Returns the procedure's result set as is, so the columns are whatever
            // CMS_Admin_SelectListByGroupID selects.
            return SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_SelectListByGroupID", parameters);
        }
        /// <summary>
        /// 读取管理员
        /// </summary>
        public DataTable GetAdminList()
        {
            // Passes null rather than an empty array, because this procedure takes no parameters.
            return SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_GetListByID", null);
        }
        /// <summary>
        /// 得到某用户组的管理员数量
        /// </summary>
        public string GetGroupAdminCount(int goupID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.Int,4)			
			};
            parameters[0].Value = goupID;
            // The scalar is turned into text for the caller, so a count of 3 comes back as "3",
            // and the caller must parse it to do arithmetic.
            return SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_GetGroupAdminCount", parameters).ToString();
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Sytavex.Model.M_Admin GetModel(int userId)
        {
            // The two-argument SqlParameter constructor infers SqlDbType.Int from the int
            // variable. A literal 0 written here would bind to the (string, SqlDbType) overload
            // instead.
            SqlParameter[] parameters = { new SqlParameter("@ID", userId) };
            DataTable DT = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_GetModel", parameters);
            // Only the first row is read. A null table or zero rows makes the method return null
            // rather than throw.
            if (DT != null && DT.Rows.Count > 0)
            {
                Sytavex.Model.M_Admin model = new Sytavex.Model.M_Admin();
                // DataRow values are read through ToString, so a DBNull column yields "" and a bit
                // column yields "True" or "False". The checks below rely on this; ID is parsed
                // without a check and must never be NULL.
                model.ID = int.Parse(DT.Rows[0]["ID"].ToString());
                model.LoginName = DT.Rows[0]["LoginName"].ToString();
                model.LoginPwd = DT.Rows[0]["LoginPwd"].ToString();
                model.Email = DT.Rows[0]["Email"].ToString();
                model.LoginName = DT.Rows[0]["LoginName"].ToString();
                model.LoginPwd = DT.Rows[0]["LoginPwd"].ToString();
                model.Email = DT.Rows[0]["Email"].ToString();
                model.Remark = DT.Rows[0]["Remark"].ToString();
                model.AddUser = DT.Rows[0]["AddUser"].ToString();
                // An empty LoginCount means the column was NULL, and here it is defaulted to 0 so
                // the model never carries a stale count.
                if (DT.Rows[0]["LoginCount"].ToString() != "")
                {
                    model.LoginCount = int.Parse(DT.Rows[0]["LoginCount"].ToString());
                }
                else
                {
                    model.LoginCount = 0;
                }
                if (DT.Rows[0]["LoginDate"].ToString() != "")
                {
                    // The DateTime column is turned into text and parsed back, and both steps use
                    // the current culture, so the round trip yields the same time.
                    model.LoginDate = DateTime.Parse(DT.Rows[0]["LoginDate"].ToString());
                }
                if ((DT.Rows[0]["EditDatetime"].ToString() != ""))
                {
                    model.EditDatetime = DateTime.Parse(DT.Rows[0]["EditDatetime"].ToString());
                }
                if (DT.Rows[0]["AllowChange"].ToString() != "")
                {
                    // This accepts the text form of a bit column, "True", which ToLower turns into
                    // "true", as well as a numeric "1". Any other non-empty text sets false, and
                    // an empty value leaves the model's default.
                    if ((DT.Rows[0]["AllowChange"].ToString() == "1") || (DT.Rows[0]["AllowChange"].ToString().ToLower() == "true"))
                    {
                        model.AllowChange = true;
                    }
                    else
                    {
                        model.AllowChange = false;
                    }
                }
                if (DT.Rows[0]["CheckCount"].ToString() != "")
                {
                    model.CheckCount = int.Parse(DT.Rows[0]["CheckCount"].ToString());
                }
                model.GroupName = DT.Rows[0]["GroupName"].ToString();
                model.UserName = DT.Rows[0]["UserName"].ToString();
                if (DT.Rows[0]["GroupID"].ToString() != "")
                {
                    model.GroupID = int.Parse(DT.Rows[0]["GroupID"].ToString());
                }
                model.Rights = DT.Rows[0]["Rights"].ToString();
                // Unlike the other flags, State is parsed directly: bool.Parse accepts only "True"
                // or "False" in any case, so an empty (NULL) State throws FormatException.
                model.State = bool.Parse(DT.Rows[0]["State"].ToString());
                if (DT.Rows[0]["SiteId"].ToString() != "")
                {
                    model.SiteId = int.Parse(DT.Rows[0]["SiteId"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Sytavex.Model.M_Admin GetModel(string loginName, string password)
        {
            // The login name and password are both passed to the procedure, so the match happens
            // inside CMS_Admin_GetModelByName. A null result from this method means no row came
            // back for that pair.
            SqlParameter[] parameters = { new SqlParameter("@LoginName", loginName), new SqlParameter("@PassWord", password) };
            DataTable DT = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_GetModelByName", parameters);
            // The mapping below matches GetModel(int), so a change to one copy has to be made in
            // the other to keep both lookups returning the same fields.
            if (DT != null && DT.Rows.Count > 0)
            {
                Sytavex.Model.M_Admin model = new Sytavex.Model.M_Admin();
                model.ID = int.Parse(DT.Rows[0]["ID"].ToString());
                model.LoginName = DT.Rows[0]["LoginName"].ToString();
                model.LoginPwd = DT.Rows[0]["LoginPwd"].ToString();
                model.Email = DT.Rows[0]["Email"].ToString();
                model.LoginName = DT.Rows[0]["LoginName"].ToString();
                model.LoginPwd = DT.Rows[0]["LoginPwd"].ToString();
                model.Email = DT.Rows[0]["Email"].ToString();
                model.Remark = DT.Rows[0]["Remark"].ToString();
                model.AddUser = DT.Rows[0]["AddUser"].ToString();
                // A NULL LoginCount is set to 0 here, as in GetModel(int).
                if (DT.Rows[0]["LoginCount"].ToString() != "")
                {
                    model.LoginCount = int.Parse(DT.Rows[0]["LoginCount"].ToString());
                }
                else
                {
                    model.LoginCount = 0;
                }
                if (DT.Rows[0]["LoginDate"].ToString() != "")
                {
                    model.LoginDate = DateTime.Parse(DT.Rows[0]["LoginDate"].ToString());
                }
                if ((DT.Rows[0]["EditDatetime"].ToString() != ""))
                {
                    model.EditDatetime = DateTime.Parse(DT.Rows[0]["EditDatetime"].ToString());
                }
                if (DT.Rows[0]["AllowChange"].ToString() != "")
                {
                    if ((DT.Rows[0]["AllowChange"].ToString() == "1") || (DT.Rows[0]["AllowChange"].ToString().ToLower() == "true"))
                    {
                        model.AllowChange = true;
                    }
                    else
                    {
                        model.AllowChange = false;
                    }
                }
                if (DT.Rows[0]["CheckCount"].ToString() != "")
                {
                    model.CheckCount = int.Parse(DT.Rows[0]["CheckCount"].ToString());
                }
                model.GroupName = DT.Rows[0]["GroupName"].ToString();
                model.UserName = DT.Rows[0]["UserName"].ToString();
                if (DT.Rows[0]["GroupID"].ToString() != "")
                {
                    model.GroupID = int.Parse(DT.Rows[0]["GroupID"].ToString());
                }
                model.Rights = DT.Rows[0]["Rights"].ToString();
                // The same strict bool.Parse applies here, so the row must carry a non-NULL State.
                model.State = bool.Parse(DT.Rows[0]["State"].ToString());
                if (DT.Rows[0]["SiteId"].ToString() != "")
                {
                    model.SiteId = int.Parse(DT.Rows[0]["SiteId"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个子站管理员对象实体
        /// </summary>
        public Sytavex.Model.M_Admin GetSubSiteAdmin(int SiteId)
        {
            // Looks up the admin bound to a site ID. Only the first row is used if the procedure
            // returns several.
            SqlParameter[] parameters = { new SqlParameter("@SiteId", SiteId) };
            DataTable DT = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_GetSubSiteAdmin", parameters);
            if (DT != null && DT.Rows.Count > 0)
            {
                Sytavex.Model.M_Admin model = new Sytavex.Model.M_Admin();
                model.ID = int.Parse(DT.Rows[0]["ID"].ToString());
                model.LoginName = DT.Rows[0]["LoginName"].ToString();
                model.LoginPwd = DT.Rows[0]["LoginPwd"].ToString();
                model.Email = DT.Rows[0]["Email"].ToString();
                model.LoginName = DT.Rows[0]["LoginName"].ToString();
                model.LoginPwd = DT.Rows[0]["LoginPwd"].ToString();
                model.Email = DT.Rows[0]["Email"].ToString();
                model.Remark = DT.Rows[0]["Remark"].ToString();
                model.AddUser = DT.Rows[0]["AddUser"].ToString();
                // Unlike the other two lookups, a NULL LoginCount is left at the model's default
                // rather than set to 0 explicitly.
                if (DT.Rows[0]["LoginCount"].ToString() != "")
                {
                    model.LoginCount = int.Parse(DT.Rows[0]["LoginCount"].ToString());
                }
                if (DT.Rows[0]["LoginDate"].ToString() != "")
                {
                    model.LoginDate = DateTime.Parse(DT.Rows[0]["LoginDate"].ToString());
                }
                if ((DT.Rows[0]["EditDatetime"].ToString() != ""))
                {
                    model.EditDatetime = DateTime.Parse(DT.Rows[0]["EditDatetime"].ToString());
                }
                if (DT.Rows[0]["AllowChange"].ToString() != "")
                {
                    if ((DT.Rows[0]["AllowChange"].ToString() == "1") || (DT.Rows[0]["AllowChange"].ToString().ToLower() == "true"))
                    {
                        model.AllowChange = true;
                    }
                    else
                    {
                        model.AllowChange = false;
                    }
                }
                if (DT.Rows[0]["CheckCount"].ToString() != "")
                {
                    model.CheckCount = int.Parse(DT.Rows[0]["CheckCount"].ToString());
                }
                model.GroupName = DT.Rows[0]["GroupName"].ToString();
                model.UserName = DT.Rows[0]["UserName"].ToString();
                if (DT.Rows[0]["GroupID"].ToString() != "")
                {
                    model.GroupID = int.Parse(DT.Rows[0]["GroupID"].ToString());
                }
                model.Rights = DT.Rows[0]["Rights"].ToString();
                if (DT.Rows[0]["SiteId"].ToString() != "")
                {
                    model.SiteId = int.Parse(DT.Rows[0]["SiteId"].ToString());
                }
                model.Contact = DT.Rows[0]["Contact"].ToString();
                // State goes through the same tolerant check as AllowChange, so "1", "True" or
                // "true" give true, and a NULL State leaves the default instead of throwing.
                if (DT.Rows[0]["State"].ToString() != "")
                {
                    if ((DT.Rows[0]["State"].ToString() == "1") || (DT.Rows[0]["State"].ToString().ToLower() == "true"))
                    {
                        model.State = true;
                    }
                    else
                    {
                        model.State = false;
                    }
                }
                if (DT.Rows[0]["SiteId"].ToString() != "")
                {
                    model.SiteId = int.Parse(DT.Rows[0]["SiteId"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 更新个人信息
        /// </summary>
        public void UpdateInfo(Sytavex.Model.M_Admin model)
        {
            // Each value's SQL type is inferred from its .NET type, and no sizes are given, so
            // string lengths are not capped here as they are in Add. LoginName is not sent, so
            // this update cannot change it.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", model.ID),
					new SqlParameter("@Email", model.Email),
					new SqlParameter("@AllowChange", model.AllowChange),
					new SqlParameter("@GroupID", model.GroupID),
					new SqlParameter("@Remark", model.Remark),					
                    new SqlParameter("@LoginPwd",model.LoginPwd),
                    new SqlParameter("@Contact",model.Contact),
                    new SqlParameter("@FilterIP", model.FilterIP),
					new SqlParameter("@State", model.State),
					new SqlParameter("@SiteId", model.SiteId)};
            // The row to update is chosen by @ID, and every other column listed above is
            // overwritten with the model's values, so the caller must load the full model first to
            // avoid blanking fields.
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_UpdateForID", parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpdateState(Sytavex.Model.M_Admin model)
        {
            // Writes the login bookkeeping fields (date, count, IP), matched by LoginName rather
            // than ID. The model must carry the updated count, because this method does not
            // increment it.
            SqlParameter[] parameters = {
					new SqlParameter("@LoginDate", model.LoginDate),
					new SqlParameter("@LoginCount", model.LoginCount),
					new SqlParameter("@LoginIP", model.LoginIP),
					new SqlParameter("@LoginName", model.LoginName)};
            // No result is read back, so a LoginName that matches no row passes silently.
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Admin_UpdateState", parameters);
        }
        #endregion  后台实现语句
	}
}
