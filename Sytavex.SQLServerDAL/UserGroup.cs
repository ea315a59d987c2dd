/*
 * Stores, removes, lists and loads user groups through stored procedures on the CMS connection
 * string. Add and Update both call UserGroup_Add, but they pass different @IsUse values and
 * different parameter lists. GetModel and ManageList both call UserGroup_Manage: GetModel sends an
 * id with @type 4, and ManageList sends only a filter string. Each method builds a parameter
 * array, sets its values by index and makes one SqlHelperHost call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
    public class UserGroup:IUserGroup
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        public void Add(Sytavex.Model.M_UserGroup model)
        {
            // The index assignments below depend on this order. @IsSystem sits at index 2 here,
            // but Update has no such parameter, so the two arrays do not line up index for index.
            SqlParameter[] prams = { 
                new SqlParameter("@GroupName",SqlDbType.NVarChar), 
                new SqlParameter("@GroupParent",SqlDbType.NVarChar), 
                new SqlParameter("@IsSystem",SqlDbType.Int,4), 
                new SqlParameter("@Description",SqlDbType.NText), 
                new SqlParameter("@GroupPower",SqlDbType.NText), 
                new SqlParameter("@UserNums",SqlDbType.Int,4)
                , new SqlParameter("@CreateDate",SqlDbType.DateTime), 
                new SqlParameter("@IsUse",SqlDbType.Int,4), 
                new SqlParameter("@GroupPic",SqlDbType.NText), 
                new SqlParameter("@GroupRoom",SqlDbType.NText), 
                new SqlParameter("@GroupInfo",SqlDbType.NText) 
            };

            prams[0].Value = model.GroupName;
            prams[1].Value = model.GroupParent;
            prams[2].Value = model.IsSystem;
            prams[3].Value = model.Description;
            prams[4].Value = model.GroupPower;
            prams[5].Value = model.UserNums;
            prams[6].Value = model.CreateDate;
            // @IsUse is set to 1 rather than read from the model.
            prams[7].Value = 1;
            prams[8].Value = model.GroupPic;
            prams[9].Value = model.GroupRoom;
            prams[10].Value = model.GroupInfo;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserGroup_Add", prams);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(int UserGroupId)
        {
            SqlParameter[] prams = { 
                                   new SqlParameter("@UserGroupId",SqlDbType.Int,4),
                                   new SqlParameter("@type",SqlDbType.Int,4)
                                   };
            prams[0].Value = UserGroupId;
            // @type is set to 3 for every delete.
            prams[1].Value = 3;

            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserGroup_Delete", prams);
        }

        /// <summary>
        /// 所有列表
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetList(int currPage, int pageSize, string WhereStr)
        {
            SqlParameter[] prams = { 
                new SqlParameter("@CurrentPage",SqlDbType.Int,4),
                new SqlParameter("@pageSize",SqlDbType.Int,4),
                new SqlParameter("@WhereStr",SqlDbType.NVarChar,100)
            };
            prams[0].Value = currPage;
            prams[1].Value = pageSize;
            // @WhereStr is sized at 100 characters, so SqlClient truncates a longer filter.
            // ManageList allows 1000 characters for its filter.
            prams[2].Value = WhereStr;
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserGroup_pager", prams);
            return ds;

        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public M_UserGroup GetModel(int UserGroupId)
        {

            SqlParameter[] prams = { 
                                  new SqlParameter("@Id",SqlDbType.Int,4),
                                   new SqlParameter("@type",SqlDbType.Int,4)
                                   };
            prams[0].Value = UserGroupId;
            prams[1].Value = 4;
            // The model is created before the query, but it is returned only when a row exists.
            // Callers therefore get null, not a partly filled object, for an unknown id.
            M_UserGroup model = new M_UserGroup();
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserGroup_Manage", prams);
            // Id is set from the argument, not from the result row.
            model.Id = UserGroupId;
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.GroupName = ds.Tables[0].Rows[0]["GroupName"].ToString();
                model.GroupParent = ds.Tables[0].Rows[0]["GroupParent"].ToString();
                // Numeric and date columns are converted only when their text is non-empty.
                // ToString turns a DBNull into an empty string, so a null IsSystem, UserNums or
                // CreateDate keeps the model's default instead of throwing.
                if (ds.Tables[0].Rows[0]["IsSystem"].ToString() != "")
                {
                    model.IsSystem = Convert.ToInt32(ds.Tables[0].Rows[0]["IsSystem"].ToString());
                }
                model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                model.GroupPower = ds.Tables[0].Rows[0]["GroupPower"].ToString();
                if (ds.Tables[0].Rows[0]["UserNums"].ToString() != "")
                {
                    model.UserNums = Convert.ToInt32(ds.Tables[0].Rows[0]["UserNums"].ToString());
                }
                model.GroupPic = ds.Tables[0].Rows[0]["GroupPic"].ToString();
                model.GroupRoom = ds.Tables[0].Rows[0]["GroupRoom"].ToString();
                model.GroupInfo = ds.Tables[0].Rows[0]["GroupInfo"].ToString();
                if (ds.Tables[0].Rows[0]["CreateDate"].ToString() != "")
                {
                    // The date goes through ToString and then Convert.ToDateTime, so both steps
                    // use the current culture's format.
                    model.CreateDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["CreateDate"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// 管理用户组的下拉
        /// </summary>
        /// <returns></returns>
        public DataTable ManageList(string StrWhere)
        {
            SqlParameter[] prams = { 
                                   new SqlParameter("@strWhere",SqlDbType.NVarChar,1000)
                                   };
            prams[0].Value = StrWhere;
            // This calls the same UserGroup_Manage procedure as GetModel, but with only @strWhere,
            // and returns just the first result table.
            return SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserGroup_Manage", prams).Tables[0];
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update(M_UserGroup model)
        {
            // Unlike Add's array, this one starts with @Id and leaves out @IsSystem, so the
            // indexes differ. GroupParent, for example, is index 2 here and index 1 in Add.
            SqlParameter[] prams = { 
                                   new SqlParameter("@Id",SqlDbType.Int,4),
                                   new SqlParameter("@GroupName",SqlDbType.NVarChar), 
                new SqlParameter("@GroupParent",SqlDbType.NVarChar), 
                new SqlParameter("@Description",SqlDbType.NText), 
                new SqlParameter("@GroupPower",SqlDbType.NText), 
                new SqlParameter("@UserNums",SqlDbType.Int,4)
                , new SqlParameter("@CreateDate",SqlDbType.DateTime), 
                new SqlParameter("@IsUse",SqlDbType.Int,4), 
                new SqlParameter("@GroupPic",SqlDbType.NText), 
                new SqlParameter("@GroupRoom",SqlDbType.NText), 
                new SqlParameter("@GroupInfo",SqlDbType.NText)         
                                   
                                   };
            prams[0].Value = model.Id;
            prams[1].Value = model.GroupName;
            prams[2].Value = model.GroupParent;
            prams[3].Value = model.Description;
            prams[4].Value = model.GroupPower;
            prams[5].Value = model.UserNums;
            prams[6].Value = model.CreateDate;
            // This sends @IsUse 2 to the same UserGroup_Add procedure that Add calls with 1. It
            // also sends @Id, which Add never does.
            prams[7].Value = 2;
            prams[8].Value = model.GroupPic;
            prams[9].Value = model.GroupRoom;
            prams[10].Value = model.GroupInfo;
            // model.IsSystem is not among these parameters, so this call cannot change it.
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserGroup_Add", prams);
        }
    }
}
