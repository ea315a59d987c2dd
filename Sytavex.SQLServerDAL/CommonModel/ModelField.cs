/*
 * Provides data access for model field definitions and for the columns of the tables those
 * definitions describe. Each method packs its arguments into a SqlParameter array, runs a named
 * stored procedure (or, in GetUpdateColFieldOrder, one text exec command) and returns a DataTable,
 * a converted scalar, a bool or nothing. Overloads that take a siteId run a different procedure
 * from their siteId-free forms. They use SqlHelperHost when siteId is 0 and SqlHelperSubSite
 * otherwise, passing siteId along. GetModel alone maps a result row back into a
 * Model.M_ModelField. The class has no fields and each call builds its own parameters, so no call
 * order is required.
 */
using System;
using System.Linq;
using System.Text;
using Sytavex.Common;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn;
using SqlHelperHost = Sytavex.Conn.SqlHelperHost;
using SqlHelperSubSite = Sytavex.Conn.SqlHelperSubSite;

namespace Sytavex.SQLServerDAL.CommonModel
{
    /// <summary>
    /// 字段数据访问类
    /// </summary>
    public class ModelField : DALFactory.IModelField
    {
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public Int32 Add(Model.M_ModelField model)
        {
            // Values are assigned below by array index, so the position of each parameter here
            // matters: inserting one means renumbering every later assignment. The NVarChar
            // parameters have no explicit size, so SqlClient sizes them from each value; the 4 on
            // ModelId is the byte size of an int.
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int,4),
					new SqlParameter("@FieldName", SqlDbType.NVarChar),
					new SqlParameter("@FieldEnName", SqlDbType.NVarChar),
					new SqlParameter("@FieldType", SqlDbType.NVarChar),
					new SqlParameter("@IsSys", SqlDbType.Bit),
					new SqlParameter("@IsUserInsert", SqlDbType.Bit),
					new SqlParameter("@DefaultValue", SqlDbType.NVarChar),
					new SqlParameter("@FieldTs", SqlDbType.NText),
					new SqlParameter("@InsertTime", SqlDbType.DateTime),
					new SqlParameter("@OrderNum", SqlDbType.Int),
					new SqlParameter("@IsMustFill", SqlDbType.Bit),
					new SqlParameter("@IsShowAdd", SqlDbType.Bit),
					new SqlParameter("@IsShowManage", SqlDbType.Bit)};
            // Each model property is copied as it stands into the parameter at the matching index,
            // with no conversion or validation at this layer.
            parameters[0].Value = model.ModelId;
            parameters[1].Value = model.FieldName;
            parameters[2].Value = model.FieldEnName;
            parameters[3].Value = model.FieldType;
            parameters[4].Value = model.IsSys;
            parameters[5].Value = model.IsUserInsert;
            parameters[6].Value = model.DefaultValue;
            parameters[7].Value = model.FieldTs;
            parameters[8].Value = model.InsertTime;
            parameters[9].Value = model.OrderNum;
            parameters[10].Value = model.IsMustFill;
            parameters[11].Value = model.IsShowAdd;
            parameters[12].Value = model.IsShowManage;

            // The scalar the procedure returns goes through Convert.ToInt32, which gives 0 for a
            // null reference and throws InvalidCastException for DBNull.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_Add", parameters));
        }
        /// <summary>
        /// Binds exactly the same thirteen parameters as Add(model), but runs M_C_ModelField_AddYZ
        /// and picks the helper from siteId.
        /// </summary>
        public Int32 Add(Model.M_ModelField model, int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int,4),
					new SqlParameter("@FieldName", SqlDbType.NVarChar),
					new SqlParameter("@FieldEnName", SqlDbType.NVarChar),
					new SqlParameter("@FieldType", SqlDbType.NVarChar),
					new SqlParameter("@IsSys", SqlDbType.Bit),
					new SqlParameter("@IsUserInsert", SqlDbType.Bit),
					new SqlParameter("@DefaultValue", SqlDbType.NVarChar),
					new SqlParameter("@FieldTs", SqlDbType.NText),
					new SqlParameter("@InsertTime", SqlDbType.DateTime),
					new SqlParameter("@OrderNum", SqlDbType.Int),
					new SqlParameter("@IsMustFill", SqlDbType.Bit),
					new SqlParameter("@IsShowAdd", SqlDbType.Bit),
					new SqlParameter("@IsShowManage", SqlDbType.Bit)};
            parameters[0].Value = model.ModelId;
            parameters[1].Value = model.FieldName;
            parameters[2].Value = model.FieldEnName;
            parameters[3].Value = model.FieldType;
            parameters[4].Value = model.IsSys;
            parameters[5].Value = model.IsUserInsert;
            parameters[6].Value = model.DefaultValue;
            parameters[7].Value = model.FieldTs;
            parameters[8].Value = model.InsertTime;
            parameters[9].Value = model.OrderNum;
            parameters[10].Value = model.IsMustFill;
            parameters[11].Value = model.IsShowAdd;
            parameters[12].Value = model.IsShowManage;
            // Only 0 selects SqlHelperHost, called without a site argument; every other value,
            // negative ones included, goes to SqlHelperSubSite with siteId passed ahead of the
            // parameters, e.g. siteId 3 reaches the sub-site helper as 3.
            if (siteId == 0)
            {
                return Convert.ToInt32(SqlHelperHost.SqlHelperHost.ExecuteScalar(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_AddYZ", parameters));
            }
            else
            {
                return Convert.ToInt32(SqlHelperSubSite.SqlHelperSubSite.ExecuteScalar(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure,
                     "M_C_ModelField_AddYZ", siteId, parameters));
            }
        }
        /// <summary>
        /// 在指定表中增加字段
        /// </summary>
        public void AddField(string TableName, string FieldName, string FieldType, string DefaultValue)
        {
            // The table name, column name, type and default are passed through as plain strings;
            // this method does not check their form, so whatever rules apply are those of
            // M_C_ModelField_AddField.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@FieldName", SqlDbType.NVarChar),
					new SqlParameter("@FieldType", SqlDbType.NVarChar),
					new SqlParameter("@DefaultValue", SqlDbType.NVarChar)};
            parameters[0].Value = TableName;
            parameters[1].Value = FieldName;
            parameters[2].Value = FieldType;
            parameters[3].Value = DefaultValue;

            // Runs through the default SqlHelper and its CMS connection string; nothing is read
            // back, so a failure surfaces only as an exception from the helper.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_AddField", parameters);
        }
        /// <summary>
        /// Same four parameters as the overload above, but runs M_C_ModelField_AddFieldYZ with the
        /// siteId routing used by Add(model, siteId).
        /// </summary>
        public void AddField(string TableName, string FieldName, string FieldType, string DefaultValue, int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@FieldName", SqlDbType.NVarChar),
					new SqlParameter("@FieldType", SqlDbType.NVarChar),
					new SqlParameter("@DefaultValue", SqlDbType.NVarChar)};
            parameters[0].Value = TableName;
            parameters[1].Value = FieldName;
            parameters[2].Value = FieldType;
            parameters[3].Value = DefaultValue;
            if (siteId == 0)
            {
                SqlHelperHost.SqlHelperHost.ExecuteNonQuery(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,
                     "M_C_ModelField_AddFieldYZ", parameters);
            }
            else
            {
                SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_AddFieldYZ", siteId, parameters);
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Del(Int32 FieldId)
        {
            // The field definition is identified by FieldId alone; this method makes no DelField
            // call, and nothing here joins the two calls in a transaction.
            SqlParameter[] parameters = {
					new SqlParameter("@FieldId", SqlDbType.Int)			};
            parameters[0].Value = FieldId;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_Del", parameters);
        }/// <summary>
        /// 在指定表中删除字段
        /// </summary>
        public void DelField(string TableName, string FieldName)
        {
            // Unlike Del, the column is identified by table and field name, not by an id.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@FieldName", SqlDbType.NVarChar)};
            parameters[0].Value = TableName;
            parameters[1].Value = FieldName;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_DelField", parameters);
        }
        /// <summary>
        /// 获取所有表
        /// </summary>
        public DataTable GetAllTable()
        {
            // Takes no parameters and returns whatever M_C_ModelField_GetAllTable selects,
            // unfiltered.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_C_ModelField_GetAllTable");
        }

        /// <summary>
        /// 获取某模型的所有字段信息
        /// </summary>
        public DataTable GetList(int ModelId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int)			};
            parameters[0].Value = ModelId;

            // The helper's table is returned directly, so a model with no fields yields an empty
            // table rather than null.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetList", parameters);
        }
        /// <summary>
        /// 根据FieldOrder获取一个字段
        /// </summary>
        public DataTable GetList(string FieldOrder)
        {
            // The string overload runs a different procedure, M_C_ModelField_GetListF; C# overload
            // resolution picks it only for a string argument, so an int always reaches the ModelId
            // version.
            SqlParameter[] parameters = {
					new SqlParameter("@FieldOrder", SqlDbType.NVarChar)};
            parameters[0].Value = FieldOrder;

            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetListF", parameters);
        }
        /// <summary>
        /// 获取某模型的所有字段信息
        /// </summary>
        public DataTable GetList(int ModelId,int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int)			};
            parameters[0].Value = ModelId;
            DataTable dt;
            // Same single ModelId parameter as GetList(int), but the query is
            // M_C_ModelField_GetListYZ, routed by siteId as in Add(model, siteId).
            if (siteId == 0)
            {
               dt = SqlHelperHost.SqlHelperHost.ExecuteTable(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_GetListYZ", parameters);
            }
            else
            {
                dt = SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_GetListYZ", siteId, parameters);
            }
            return dt;
        }

        /// <summary>
        /// 根据模型和字段获取字段中文名
        /// </summary>
        public DataTable GetListCol(int ModelId, string ColIdStr)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int),
					new SqlParameter("@ColIdStr", SqlDbType.NVarChar,4000)};
            parameters[0].Value = ModelId;
            parameters[1].Value = ColIdStr;
            DataTable dt=SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetListCol", parameters);
           // No matching rows produce null rather than an empty table, so callers must null-check
           // here, unlike with GetList.
           if (dt.Rows.Count > 0)
           {
               return dt;
           }
           else
           {
               return null;
           }
        }

        /// <summary>
        /// 获取某模型的所有字段信息
        /// </summary>
        public DataTable GetListModel(int ModelId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int)			};
            parameters[0].Value = ModelId;

            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetListModel", parameters);
        }
        /// <summary>
        /// 获取某模型的所有字段信息
        /// </summary>
        public DataTable GetListModel(int ModelId, int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int)			};
            // Mirrors GetListModel(int) but calls M_C_ModelField_GetListModelYZ through the siteId
            // routing; an empty result is returned as an empty table, not null.
            parameters[0].Value = ModelId;
            DataTable dt;
            if (siteId == 0)
            {
                dt = SqlHelperHost.SqlHelperHost.ExecuteTable(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_GetListModelYZ", parameters);
            }
            else
            {
                dt = SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_GetListModelYZ", siteId, parameters);
            }
            return dt;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.M_ModelField GetModel(Int32 FieldId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@FieldId", SqlDbType.Int,4)			};
            parameters[0].Value = FieldId;
            // The model is created before the query and FieldId is taken from the argument, not
            // from the row, so the returned object always carries the id that was asked for.
            Model.M_ModelField model = new Model.M_ModelField();
            DataSet ds= SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetModel", parameters);

            // Reads only the first result set; if the procedure returned none, the Tables[0]
            // indexer throws.
            DataTable dt = ds.Tables[0];
            model.FieldId = FieldId;
            // Only the first row is mapped, and any further rows are ignored.
            if (dt.Rows.Count > 0)
            {
                // Each assignment is guarded, so an empty or non-integer column leaves the
                // property at whatever value a new M_ModelField holds.
                if (ModelConvert.IsInt(dt.Rows[0]["ModelId"]))
                {
                    model.ModelId = ModelConvert.ToInt(dt.Rows[0]["ModelId"]);
                }
                if (dt.Rows[0]["FieldName"].ToString() != "")
                {
                    model.FieldName = ModelConvert.ToString(dt.Rows[0]["FieldName"]);
                }
                if (dt.Rows[0]["FieldEnName"].ToString() != "")
                {
                    // The text is converted to a bool: "true" in any letter case or "1" gives
                    // true, and any other non-empty text gives false, e.g. "False" or "yes" both
                    // give false.
                    if (ModelConvert.ToString(dt.Rows[0]["FieldEnName"]).ToLower() == "true" || ModelConvert.ToString(dt.Rows[0]["FieldEnName"]).ToLower() == "1")
                    {
                        model.FieldEnName = true;
                    }
                    else
                    {
                        model.FieldEnName = false;
                    }
                }
                if (dt.Rows[0]["FieldType"].ToString() != "")
                {
                    model.FieldType = ModelConvert.ToString(dt.Rows[0]["FieldType"]);
                }
           
                // IsSys is mapped through the integer conversion, not through the "true"/"1" text
                // test used for the bool columns.
                if (ModelConvert.IsInt(dt.Rows[0]["IsSys"]))
                {
                    model.IsSys = ModelConvert.ToInt(dt.Rows[0]["IsSys"]);
                }
                if (dt.Rows[0]["IsUserInsert"].ToString() != "")
                {
                    if (ModelConvert.ToString(dt.Rows[0]["IsUserInsert"]).ToLower() == "true" || ModelConvert.ToString(dt.Rows[0]["IsUserInsert"]).ToLower() == "1")
                    {
                        model.IsUserInsert = true;
                    }
                    else
                    {
                        model.IsUserInsert = false;
                    }
                }
                if (dt.Rows[0]["DefaultValue"].ToString() != "")
                {
                    model.DefaultValue = ModelConvert.ToString(dt.Rows[0]["DefaultValue"]);
                }
                if (dt.Rows[0]["FieldTs"].ToString() != "")
                {
                    // Only the "true" comparison is lower-cased here; "1" has no letter case, so
                    // the result matches the other bool columns.
                    if (ModelConvert.ToString(dt.Rows[0]["FieldTs"]).ToLower()=="true"||ModelConvert.ToString(dt.Rows[0]["FieldTs"]) == "1")
                    {
                        model.FieldTs = true;
                    }
                    else
                    {
                        model.FieldTs = false;
                    }
                }

                // Read without a guard; a DBNull column becomes an empty string through ToString.
                model.InsertUserId = dt.Rows[0]["InsertUserId"].ToString();
                // The column's ToString output is parsed back with DateTime.Parse in the current
                // culture; a DBNull column gives an empty string, which Parse rejects with a
                // FormatException, and the same applies to LastUpdateTime below.
                model.InsertTime = DateTime.Parse(dt.Rows[0]["InsertTime"].ToString());
                model.LastUpdateTime = DateTime.Parse(dt.Rows[0]["LastUpdateTime"].ToString());
                // OrderNum and IsMustFill use the same IsInt guard as ModelId, so non-integer
                // values are skipped silently.
                if (ModelConvert.IsInt(dt.Rows[0]["OrderNum"]))
                {
                    model.OrderNum = ModelConvert.ToInt(dt.Rows[0]["OrderNum"]);
                }
                if (ModelConvert.IsInt(dt.Rows[0]["IsMustFill"]))
                {
                    model.IsMustFill = ModelConvert.ToInt(dt.Rows[0]["IsMustFill"]);
                }
                // Same "true"/"1" rule as the other bool columns.
                if (dt.Rows[0]["IsShowManage"].ToString() != "")
                {
                    if (ModelConvert.ToString(dt.Rows[0]["IsShowManage"]).ToLower() == "true" || ModelConvert.ToString(dt.Rows[0]["IsShowManage"]) == "1")
                    {
                        model.IsShowManage = true;
                    }
                    else
                    {
                        model.IsShowManage = false;
                    }
                }
                if (dt.Rows[0]["IsShowAdd"].ToString() != "")
                {
                    // The extra ToString().ToLower() inside ModelConvert.ToString changes nothing
                    // for "1", so the test matches the other bool columns.
                    if (ModelConvert.ToString(dt.Rows[0]["IsShowAdd"]).ToLower() == "true" || ModelConvert.ToString(dt.Rows[0]["IsShowAdd"].ToString().ToLower()) == "1")
                    {
                        model.IsShowAdd = true;
                        // IsShowAdd is the last column mapped, so this early return hands back the
                        // same fully filled object that the fall-through return would.
                        return model;
                    }
                    else
                    {
                        model.IsShowAdd = false;
                    }
                }
                return model;
            }
            else
            {
                // No row for the FieldId yields null, not an empty model.
                return null;
            }
        }
        /// <summary>
        /// Passes FieldStr unchanged to M_C_ModelField_GetListInField and returns null instead of
        /// an empty table when nothing matches.
        /// </summary>
        public DataTable GetModelFieldInField(string FieldStr)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@FieldStr", SqlDbType.NVarChar)};
            parameters[0].Value = FieldStr;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetListInField", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 查询指定模型ID的字段
        /// </summary>
        public DataTable GetSearchField(int modelId)
        {
            // The name/value constructor infers SqlDbType.Int from the int argument, so this binds
            // the same as the explicitly typed ModelId parameters elsewhere.
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", modelId)};

            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                               "M_C_ModelField_GetSearchField", parameters);
        }
        public DataTable GetSelectPropertyTrue(int ModelId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int)			};
            parameters[0].Value = ModelId;

            // Returned directly, so no match gives an empty table.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetSelectPropertyTrue", parameters);
        }
        /// <summary>
        /// 获取指定表的字段
        /// </summary>
        public DataTable GetTableAllField(string TableName)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar)		};
            parameters[0].Value = TableName;
            // Unlike GetTableAllFieldAndType below, an empty result is returned as an empty table,
            // not null.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetTableAllField", parameters);

            return dt;
        }
        /// <summary>
        /// 获取指定表的字段
        /// </summary>
        public DataTable GetTableAllFieldAndType(string TableName)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar)};
            parameters[0].Value = TableName;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_GetTableAllFieldAndType", parameters);
            // Zero rows turn into null here, so the two table-column lookups differ in how they
            // report "nothing found".
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取模型对应表的字段
        /// </summary>
        public DataTable GetUpdateColFieldOrder(int ModelId)
        {
            StringBuilder strSql = new StringBuilder();
            // The command is built as text, not as a stored procedure call; ModelId is an int, so
            // only its decimal form goes between the quotes, e.g. 42 gives exec
            // M_C_Model_GetModelTableField '42'.
            strSql.Append(@"exec M_C_Model_GetModelTableField '"+ModelId.ToString()+@"'");

            // CommandType.Text is needed because the string is a full exec statement, not a bare
            // procedure name.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString());
            // An empty result becomes null, as in the other lookups of this kind.
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取模型对应表的字段
        /// </summary>
        public DataTable GetUpdateColFieldOrder(int ModelId, int siteId)
        {
            StringBuilder strSql = new StringBuilder();
            // Builds the same exec text as the overload above; only the helper chosen by siteId
            // differs.
            strSql.Append(@"exec M_C_Model_GetModelTableField '" + ModelId.ToString() + @"'");
            DataTable dt;
            if (siteId == 0)
            {
               dt = SqlHelperHost.SqlHelperHost.ExecuteTable(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.Text, strSql.ToString());
            }
            else
            {
                // Here siteId comes after the command text, whereas the stored procedure calls
                // pass it before the parameter array, so argument order must follow each helper
                // overload.
                dt = SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.Text, strSql.ToString(),siteId);
            }
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        ///  判断某字段在指定表中是否存在
        /// </summary>
        public bool IsNotField(string TableName, string FieldName)
        {
            // Despite the summary, the result is inverted: true means the procedure returned no
            // rows.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@FieldName", SqlDbType.NVarChar)};
            parameters[0].Value = TableName;
            parameters[1].Value = FieldName;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_IsNotField", parameters);
            // Any row at all counts as the field being present, e.g. one row gives false and zero
            // rows gives true.
            if (dt.Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        ///  判断某字段在指定表中是否存在
        /// </summary>
        public bool IsNotField(string TableName, string FieldName,int siteId)
        {
            // Same inverted result as IsNotField(table, field), but runs
            // M_C_ModelField_IsNotFieldYZ through the siteId routing.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@FieldName", SqlDbType.NVarChar)};
            parameters[0].Value = TableName;
            parameters[1].Value = FieldName;
            DataTable dt;
            if (siteId == 0)
            {
                dt = SqlHelperHost.SqlHelperHost.ExecuteTable(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,
                    "M_C_ModelField_IsNotFieldYZ", parameters);
            }
            else
            {
                dt = SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms,CommandType.StoredProcedure,
                    "M_C_ModelField_IsNotFieldYZ", siteId,  parameters);
            }
            if (dt.Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 移动字段顺序
        /// </summary>
        public void MoveField(int ModelId, int FieldId, string MoveType)
        {
            // MoveType is passed as free text; which values mean a move up or down is decided by
            // M_C_ModelField_Move, and nothing is read back.
            SqlParameter[] parameters = {
					new SqlParameter("@ModelId", SqlDbType.Int),
					new SqlParameter("@FieldId", SqlDbType.Int),
					new SqlParameter("@MoveType", SqlDbType.NVarChar)
		                    };
            parameters[0].Value = ModelId;
            parameters[1].Value = FieldId;
            parameters[2].Value = MoveType;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                 "M_C_ModelField_Move", parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.M_ModelField model)
        {
            // The parameter set differs from Add. FieldId and LastUpdateTime are included, while
            // FieldType, DefaultValue and InsertTime are not sent at all. A default value is
            // changed through UpdateFieldDefault instead.
            SqlParameter[] parameters = {
					new SqlParameter("@FieldId", SqlDbType.Int),
					new SqlParameter("@ModelId", SqlDbType.Int,4),
					new SqlParameter("@FieldName", SqlDbType.NVarChar),
					new SqlParameter("@FieldEnName", SqlDbType.NVarChar),
					new SqlParameter("@IsSys", SqlDbType.Bit),
					new SqlParameter("@IsUserInsert", SqlDbType.Bit),
					new SqlParameter("@FieldTs", SqlDbType.NText),
					new SqlParameter("@LastUpdateTime", SqlDbType.DateTime),
					new SqlParameter("@OrderNum", SqlDbType.Int),
					new SqlParameter("@IsMustFill", SqlDbType.Bit),
					new SqlParameter("@IsShowAdd", SqlDbType.Bit),
					new SqlParameter("@IsShowManage", SqlDbType.Bit)		};
            // Indices here do not line up with Add's, e.g. IsSys is at 4 here but also at 4 in Add
            // only by chance, while LastUpdateTime sits at 7 where Add has InsertTime at 8, so
            // copy assignments between the two with care.
            parameters[0].Value = model.FieldId;
            parameters[1].Value = model.ModelId;
            parameters[2].Value = model.FieldName;
            parameters[3].Value = model.FieldEnName;
            parameters[4].Value = model.IsSys;
            parameters[5].Value = model.IsUserInsert;
            parameters[6].Value = model.FieldTs;
            parameters[7].Value = model.LastUpdateTime;
            parameters[8].Value = model.OrderNum;
            parameters[9].Value = model.IsMustFill;
            parameters[10].Value = model.IsShowAdd;
            parameters[11].Value = model.IsShowManage;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_Update", parameters);
        }
        /// <summary>
        /// 更新字段的默认值
        /// </summary>
        public void UpdateFieldDefault(string TableName, string FieldName, string DefaultValue)
        {
            // The column is identified by table and field name, not by FieldId, and there is no
            // siteId overload, so this always runs through the default SqlHelper.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar),
					new SqlParameter("@FieldName", SqlDbType.NVarChar),
					new SqlParameter("@DefaultValue", SqlDbType.NVarChar)		};
            parameters[0].Value = TableName;
            parameters[1].Value = FieldName;
            parameters[2].Value = DefaultValue;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "M_C_ModelField_UpdateFieldDefault", parameters);
        }
        #endregion  成员方法
    }
}
