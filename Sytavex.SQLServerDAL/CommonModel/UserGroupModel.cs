/*
 * Reads and writes user-group model records in the CMS database through SqlHelperHost on
 * ConnectionStringCms, mostly by passing parameters to named stored procedures. AddInfoModel and
 * UpdateInfoModel instead build INSERT and UPDATE text from the columns of a DataTable and bind
 * only its first row. Both wrap column names with QuoteName and check the target table with
 * CheckTableName before running, then remove two "_ds" entries from the HTTP cache. GetModel turns
 * the first result row into an M_UserGroupModel, or returns null when no row comes back.
 */
using System;
using System.Data;
using System.Web;
using Sytavex.Model;
using Sytavex.DALFactory;
using Sytavex.Conn.SqlHelperHost;
using System.Data.SqlClient;
using Sytavex.Common;
using System.Text;
/// <summary>
///Model数据访问类
/// </summary>
namespace Sytavex.SQLServerDAL
{
    namespace CommonModel
    {
        public class UserGroupModel : IUserGroupModel
        {
            /// <summary>
            /// Returns the scalar from the add procedure, converted to int by
            /// TypeConverter.StrToInt.
            /// </summary>
            public int Add(M_UserGroupModel model)
            {
                // Values are set by position below, so indexes 0 to 8 must keep this order;
                // inserting or reordering an entry shifts every later assignment onto the wrong
                // parameter.
                SqlParameter[] parameters = {
					new SqlParameter("@ModelName", SqlDbType.NVarChar),
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@ModelContent", SqlDbType.NVarChar),
					new SqlParameter("@ModelType", SqlDbType.Int,4),
					new SqlParameter("@ModelHtml", SqlDbType.NText),
					new SqlParameter("@CreateTime",SqlDbType.DateTime),
                    new SqlParameter("@AllowIntegration",SqlDbType.Bit),
                    new SqlParameter("@AllowLogon",SqlDbType.Bit),
                    new SqlParameter("@UserGroupId",SqlDbType.Int,4)
					};
                parameters[0].Value = model.ModelName;
                parameters[1].Value = model.TableName;
                parameters[2].Value = model.ModelContent;
                parameters[3].Value = model.ModelType;
                parameters[4].Value = model.ModelHtml;
                parameters[5].Value = model.CreateTime;
                parameters[6].Value = model.AllowIntegration;
                parameters[7].Value = model.AllowLogon;
                parameters[8].Value = model.UserGroupId;
                return TypeConverter.StrToInt(SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,"Sytavex_usp_UserGroup_Add",parameters));
            }
            /// <summary>
            /// 会员组用户组表数据
            /// </summary>
            /// <param name="dt"></param>
            /// <param name="TableName"></param>
            /// <returns></returns>
            public int AddInfoModel(DataTable dt,string TableName)
            {
                // The column list and the placeholder list are built in step, and the last column
                // gets no trailing comma. For example, columns ModelName and Title give
                // "[ModelName],[Title]" and "@p0,@p1". With zero columns both strings stay empty.
                int i;
                string ZhiDuan = "";
                string ZhiZhi = "";
                StringBuilder strSql = new StringBuilder();
                for (i = 0; i < dt.Columns.Count; i++)
                {
                    if ((dt.Columns.Count - 1) == i)
                    {
                        ZhiDuan = ZhiDuan + QuoteName(dt.Columns[i].ColumnName.Trim());
                        ZhiZhi = ZhiZhi + "@p" + i;
                    }
                    else
                    {
                        ZhiDuan = ZhiDuan + QuoteName(dt.Columns[i].ColumnName.Trim()) + ",";
                        ZhiZhi = ZhiZhi + "@p" + i + ",";
                    }
                }
                // The table name is "UserGroupInfoModel_" plus TableName, passed through
                // Function.GetStrForPrefix and then CheckTableName. CheckTableName throws
                // ArgumentException when the database has no such object, so nothing is inserted
                // in that case.
                strSql.Append("insert into " + CheckTableName(Function.GetStrForPrefix("UserGroupInfoModel_" + TableName + "")) + "(");
                strSql.Append(ZhiDuan);
                strSql.Append(")");
                strSql.Append(" values (");
                strSql.Append(ZhiZhi);
                strSql.Append(")");
                // Parameter i carries the name "@p"+i to match placeholder i above. Only row 0
                // supplies values; other rows are ignored, and an empty Rows collection makes
                // dt.Rows[0] throw.
                SqlParameter[] parameters = new SqlParameter[dt.Columns.Count];
                for (i = 0; i < dt.Columns.Count; i++)
                {
                    parameters[i] = new SqlParameter("@p" + i, dt.Rows[0][i]);
                }
                int rows = SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.Text, strSql.ToString(), parameters);
                // Clears cached entries keyed by the DataTable's TableName and by the row's
                // ModelName, each followed by "_ds". This needs a ModelName column and a current
                // HttpContext.
                HttpContext.Current.Cache.Remove(dt.TableName + "_ds");
                HttpContext.Current.Cache.Remove(dt.Rows[0]["ModelName"].ToString().Trim() + "_ds");
                return rows;
            }
            /// <summary>
            /// 创建会员组用户组附属模型表
            /// </summary>
            /// <param name="TableName"></param>
            public void AddTable(string TableName)
            {
                // Sends the table name as one parameter; the procedure decides what it creates
                // from it.
                SqlParameter[] parameters = {
					new SqlParameter("@TableName", TableName)
			    };
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_mscs_UserGroupModel_AddTable", parameters);
            }
            public void Delete(int Id)
            {
                SqlParameter[] parameters = {
					new SqlParameter("@ID", Id)			};
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_usp_UserGroup_Delete", parameters);
            }

            /// <summary>
            /// 获得数据列表
            /// </summary>
            public DataTable GetAll()
            {
                // Returns the procedure's first result set as a DataTable.
                DataTable dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,"Sytavex_usp_UserGroup_GetAll");
                return dt;
            }
            public M_UserGroupModel GetModel(int Id)
            {
                // The ID is assigned to the model before the row check, but that model is dropped
                // and null is returned when no row matches.
                SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			    };
                parameters[0].Value = Id;
                M_UserGroupModel model = new M_UserGroupModel();
                DataSet ds = SqlHelperHost.ExecuteDataset(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_usp_UserGroup_GetModel", parameters);
                model.ID = Id;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.ModelName = ds.Tables[0].Rows[0]["ModelName"].ToString().Trim();
                    model.TableName = ds.Tables[0].Rows[0]["TableName"].ToString().Trim();
                    model.ModelContent = ds.Tables[0].Rows[0]["ModelContent"].ToString().Trim();
                    // A bit column turns into the string "True", so the lowercase compare matches
                    // it; the "on" branch also accepts a form-style text value. Any other value,
                    // including DBNull (which turns into ""), gives false.
                    Boolean booAllowIntegration = ds.Tables[0].Rows[0]["AllowIntegration"].ToString().ToLower() == "true" ||TypeConverter.ObjectToString(ds.Tables[0].Rows[0]["AllowIntegration"]).ToLower() == "on";
                    if (booAllowIntegration)
                    {
                        model.AllowIntegration = true;
                    }
                    else
                    {
                        model.AllowIntegration = false;
                    }
                    // Uses the same true-or-"on" rule as AllowIntegration.
                    Boolean booAllowLogon = ds.Tables[0].Rows[0]["AllowLogon"].ToString().ToLower() == "true" ||TypeConverter.ObjectToString(ds.Tables[0].Rows[0]["AllowLogon"]).ToLower() == "on";
                    if (booAllowLogon)
                    {
                        model.AllowLogon = true;
                    }
                    else
                    {
                        model.AllowLogon = false;
                    }
                }
                else
                {
                    return null;
                }
                // DBNull turns into "", so this check keeps a NULL ModelHtml from reaching the
                // string cast, which would throw on DBNull.
                if (ds.Tables[0].Rows[0]["ModelHtml"].ToString() != "")
                {
                    model.ModelHtml = (string)ds.Tables[0].Rows[0]["ModelHtml"];
                }
                // The time is parsed only when the column has a value, so a NULL CreateTime leaves
                // the model's default.
                if (TypeConverter.ObjectToString(ds.Tables[0].Rows[0]["CreateTime"]) != "")
                {
                    model.CreateTime = TypeConverter.StrToDateTime(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                }
                // UserGroupId is read through StrToInt from the column's string form.
                model.UserGroupId = TypeConverter.StrToInt(ds.Tables[0].Rows[0]["UserGroupId"].ToString());
                return model;
            }

            /// <summary>
            /// 得到会员组用户组每一个模型的所有字段类型
            /// </summary>
            /// <param name="ModelId"></param>
            /// <returns></returns>
            public DataTable GetTextType(int ModelId)
            {
                SqlParameter[] parameters = {
					new SqlParameter("@ModelId", ModelId)
			    };
                DataTable dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_mscs_UserGroupModelField_GetTextType", parameters);
                return dt;
            }
            public void Update(M_UserGroupModel model)
            {
                // Parameters are bound by name here, so their order has no effect, unlike in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@ModelName", model.ModelName),
					new SqlParameter("@TableName", model.TableName),
					new SqlParameter("@ModelContent", model.ModelContent),
					new SqlParameter("@ModelType", model.ModelType),
					new SqlParameter("@ModelHtml", model.ModelHtml),
					new SqlParameter("@ID", model.ID),
					new SqlParameter("@AllowIntegration",model.AllowIntegration),
					new SqlParameter("@AllowLogon",model.AllowLogon),
					new SqlParameter("@UserGroupId",model.UserGroupId)
					};
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_usp_UserGroup_Update", parameters);
            }
            /// <summary>
            /// 修改会员组用户组表数据
            /// </summary>
            /// <param name="dt"></param>
            /// <param name="TableName"></param>
            public void UpdateInfoModel(DataTable dt,string TableName)
            {
                int i;
                string strShiBie = "";
                StringBuilder SbSql = new StringBuilder();
                // TableName is used as given, with no "UserGroupInfoModel_" prefix as in
                // AddInfoModel. It is only checked for existence, not quoted.
                SbSql.Append("update " + CheckTableName(TableName) + "");
                SbSql.Append(" set ");
                SqlParameter[] parameters = new SqlParameter[dt.Columns.Count];
                for (i = 0; i < dt.Columns.Count; i++)
                {
                    //会员组用户组表是主键，只能作为查询条件，不需要修改，Id是会员组用户组表iframe id
                    if (dt.Columns[i].ColumnName.ToLower().Trim() == "id")
                    {
                        continue;
                    }
                    // For columns ID, Title, Body this adds " [Title]=@p1," and then " [Body]=@p2
                    // ". The placeholder numbers keep the column index, so @p0 is never used in
                    // the SET list.
                    if ((dt.Columns.Count - 1) == i)
                    {
                        strShiBie = " " + QuoteName(dt.Columns[i].ColumnName.Trim()) + "=@p" + i + " ";
                    }
                    else
                    {
                        strShiBie = " " + QuoteName(dt.Columns[i].ColumnName.Trim()) + "=@p" + i + ",";
                    }
                    SbSql.Append(strShiBie);
                }
                // When the id column comes last, the column before it still ends with a comma. For
                // example, Title, ID gives " [Title]=@p0,", which this trim cuts to "
                // [Title]=@p0".
                SbSql = new StringBuilder(SbSql.ToString().TrimEnd(','));
                SbSql.Append(" where ID=@ID");
                for (i = 0; i < dt.Columns.Count; i++)
                {
                    // The id column's value is bound as @ID for the WHERE clause, and every other
                    // column is bound as "@p"+i to match its SET entry. The array therefore holds
                    // one parameter per column, the id included.
                    string paramName = dt.Columns[i].ColumnName.ToLower().Trim() == "id" ? "@ID" : "@p" + i;
                    parameters[i] = new SqlParameter(paramName, dt.Rows[0][i]);
                }
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.Text, SbSql.ToString(), parameters);
                // Removes the same two cache keys as AddInfoModel, so the same ModelName column
                // and HttpContext needs apply.
                HttpContext.Current.Cache.Remove(dt.TableName + "_ds");
                HttpContext.Current.Cache.Remove(dt.Rows[0]["ModelName"].ToString().Trim() + "_ds");
            }
            public void UpdateModelHtml(M_UserGroupModel model)
            {
                // Changes only ModelHtml for the record whose ID is model.ID.
                SqlParameter[] parameters = {
					new SqlParameter("@ModelHtml", model.ModelHtml),
					new SqlParameter("@ID", model.ID)
				};
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_mscs_UserGroup_UpdateModelHtml", parameters);
            }
            /// <summary>
            /// Wraps the name in brackets and doubles any closing bracket inside it, so "a]b"
            /// becomes "[a]]b]" and stays one identifier.
            /// </summary>
            private static string QuoteName(string name)
            {
                return "[" + name.Replace("]", "]]") + "]";
            }
            private static string CheckTableName(string tableName)
            {
                // A null name is sent as DBNull, so OBJECT_ID returns NULL and the check below
                // throws.
                SqlParameter[] parameters = {
					new SqlParameter("@TableName", (object)tableName ?? DBNull.Value)
				};
                // OBJECT_ID returns NULL for a name the database does not know, and the helper may
                // return either null or DBNull for that.
                object id = SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.Text, "select OBJECT_ID(@TableName)", parameters);
                if (id == null || id == DBNull.Value)
                {
                    throw new ArgumentException("Table does not exist.", "tableName");
                }
                // Returns the name unchanged; callers put this exact text into their SQL.
                return tableName;
            }
            public void UpdateUserGroupId(int Id, int UserGroupId)
            {
                // Changes only the UserGroupId of the record whose ID is Id.
                SqlParameter[] parameters = {
					new SqlParameter("@ID", Id),
					new SqlParameter("@UserGroupId",UserGroupId)
					};
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_mscs_UserGroup_UpdateUserGroupId", parameters);
            }
        }
    }
}
