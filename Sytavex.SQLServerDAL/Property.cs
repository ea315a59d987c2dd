/*
 * Reads and writes property records through stored procedures. Each method fills a SqlParameter
 * array by position and runs a named procedure: through SqlHelper with its CMS connection string,
 * or with SqlHelperHost or SqlHelperSubSite chosen by a site id. Writes return true only when the
 * reported row count is positive. Reads return a DataTable or model, or null when no rows come
 * back, so callers must check for null rather than for an empty table. UpdatePropertyArea first
 * loads the current record through GetModel, edits a comma-separated list in memory, then writes
 * the whole list back.
 */
using System;
using Sytavex.DALFactory;
using System.Data.SqlClient;
using Sytavex.Conn;
using Sytavex.Model;
using System.Data;
using Sytavex.Conn.SqlHelperSubSite;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
    //Property
    public partial class Property : IProperty
    {
        #region  BasicMethod



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Sytavex.Model.M_Property model)
        {
            // The values below are set by index, so adding or reordering a parameter here means
            // shifting every index that follows. The @dwarea slot is filled from PropertyPrice,
            // which is the property GetModel loads from the PropertyDwarea column.
            SqlParameter[] parameters = {
					new SqlParameter("@type", SqlDbType.Int),
					new SqlParameter("@PropertyTitle", SqlDbType.NVarChar),
                    new SqlParameter("@PropertyValue", SqlDbType.NVarChar),
					new SqlParameter("@PropertyPic", SqlDbType.NVarChar),
					new SqlParameter("@PropertyContent", SqlDbType.NVarChar),
					new SqlParameter("@IsActive", SqlDbType.Int,4),
					new SqlParameter("@PropertyTemplate",SqlDbType.NVarChar),
                    new SqlParameter("@dwarea",SqlDbType.NVarChar),
                    new SqlParameter("@FlagB", SqlDbType.Int,4),
                     new SqlParameter("@FlagF", SqlDbType.Int,4)                    };
            parameters[0].Value = model.PropertyType;
            parameters[1].Value = model.PropertyTitle;
            parameters[2].Value = model.PropertyValue;
            parameters[3].Value = model.PropertyPic;
            parameters[4].Value = model.PropertyContent;
            parameters[5].Value = model.IsActive;
            parameters[6].Value = model.PropertyTemplate;
            parameters[7].Value = model.PropertyPrice;
            parameters[8].Value = model.FlagB;
            parameters[9].Value = model.FlagF;
            // A result of zero or less, for example when the procedure reports no affected rows,
            // turns into false rather than an exception.
            int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_PropertyAdd", parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Sytavex.Model.M_Property model)
        {
            // Same layout as Add with @id in front, so every model value sits one index later than
            // in Add. PropertyContent is sent as Text here, not NVarChar.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@type", SqlDbType.Int,4),
					new SqlParameter("@PropertyTitle", SqlDbType.NVarChar),
                    new SqlParameter("@PropertyValue", SqlDbType.NVarChar),
					new SqlParameter("@PropertyPic", SqlDbType.NVarChar),
					new SqlParameter("@PropertyContent", SqlDbType.Text),
					new SqlParameter("@IsActive", SqlDbType.Int,4),
					new SqlParameter("@PropertyTemplate",SqlDbType.NVarChar),
                    new SqlParameter("@dwarea",SqlDbType.NVarChar),
                    new SqlParameter("@FlagB", SqlDbType.Int,4),
                     new SqlParameter("@FlagF", SqlDbType.Int,4)                };
            parameters[0].Value = model.Id;
            parameters[1].Value = model.PropertyType;
            parameters[2].Value = model.PropertyTitle;
            parameters[3].Value = model.PropertyValue;
            parameters[4].Value = model.PropertyPic;
            parameters[5].Value = model.PropertyContent;
            parameters[6].Value = model.IsActive;
            parameters[7].Value = model.PropertyTemplate;
            parameters[8].Value = model.PropertyPrice;
            parameters[9].Value = model.FlagB;
            parameters[10].Value = model.FlagF;
            int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_PropertyUpdate", parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The type argument picks the list to edit: 0 uses PropertyValue, 1 uses PropertyContent
        /// and 2 uses PropertyDwarea. A flag of 0 adds the value and any other flag removes it. Any
        /// other type leaves areaString empty, and an empty list is written.
        /// </summary>
        public void UpdatePropertyArea(int id, int type, string value, int flag)
        {
            SqlParameter[] parameters ={
                new SqlParameter("@id", SqlDbType.Int),
                new SqlParameter("@type", SqlDbType.Int), 
                new SqlParameter("@value", SqlDbType.NVarChar)
            };
            // The list is wrapped in commas so that matching ",5," finds only the whole item 5 and
            // not part of 15 or 51.
            string areaString = "";
            if (type == 0)
            {
                // GetModel returns null when the id has no row, and the member access on the next
                // line then throws.
                M_Property model = GetModel(id);
                areaString = "," + model.PropertyValue + ",";
                if (flag == 0)
                {
                    // Add trace: stored "3,5" becomes ",3,5,"; value "7" is not found, so
                    // appending gives ",3,5,7", and the final trim stores "3,5,7".
                    if (areaString.IndexOf("," + value + ",") == -1)
                    {
                        areaString += value;
                    }
                    else
                    {
                        // The value is already present, so only the trailing comma is dropped:
                        // ",3,5," becomes ",3,5", which trims back to the unchanged "3,5".
                        areaString = areaString.Substring(0, (areaString.Length - 1));
                    }
                }
                else
                {
                    // Remove trace: ",3,5," with value "3" becomes ",5,", which trims to "5". A
                    // value that is not present leaves the list unchanged.
                    areaString = areaString.Replace("," + value + ",", ",");
                }

            }
            else if (type == 1)
            {
                M_Property model = GetModel(id);
                // Same add and remove steps as the type 0 branch, applied to PropertyContent.
                areaString = "," + model.PropertyContent + ",";
                if (flag == 0)
                {
                    if (areaString.IndexOf("," + value + ",") == -1)
                    {
                        areaString += value;
                    }
                    else
                    {
                        areaString = areaString.Substring(0, (areaString.Length - 1));
                    }
                }
                else
                {
                    areaString = areaString.Replace("," + value + ",", ",");
                }
            }
            else if (type == 2)
            {
                M_Property model = GetModel(id);
                // Same steps again, applied to PropertyDwarea.
                areaString = "," + model.PropertyDwarea + ",";
                if (flag == 0)
                {
                    if (areaString.IndexOf("," + value + ",") == -1)
                    {
                        areaString += value;
                    }
                    else
                    {
                        areaString = areaString.Substring(0, (areaString.Length - 1));
                    }
                }
                else
                {
                    areaString = areaString.Replace("," + value + ",", ",");
                }
            }
            // Strips every leading and trailing comma. An empty or null stored list wraps to ",,",
            // and after adding "7" it becomes ",,7", which still ends up as "7".
            areaString = areaString.TrimStart(',').TrimEnd(',');
            parameters[0].Value = id;
            parameters[1].Value = type;
            parameters[2].Value = areaString;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_UpdatePropertyArea", parameters);
        }

        /// <summary>
        /// 根据id删除一条数据
        /// </summary>
        public bool Delete(string idStr)
        {
            // The whole idStr goes to the procedure as one string, so how many rows a single call
            // deletes depends on how the procedure reads it.
            SqlParameter[] parameters = {
					new SqlParameter("@idStr", SqlDbType.NVarChar)			};
            parameters[0].Value = idStr;

            int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_PropertyDelete", parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public DataTable GetAllSubProperty(string subIdStr)
        {
            SqlParameter parameters = new SqlParameter("@subIdStr", SqlDbType.NVarChar);
            parameters.Value = subIdStr;

            // An empty result comes back as null instead of an empty table.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetAllSubProperty", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }
        ///// <summary>
        ///// 得到一个对象实体
        ///// </summary>
        public Sytavex.Model.M_Property GetModel(int Id)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            // Id is set before the row check, but the model is returned only when a row exists;
            // otherwise the result is null.
            Sytavex.Model.M_Property model = new Sytavex.Model.M_Property();
            DataSet ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_PropertyModel", parameters);
            model.Id = Id;
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.PropertyTemplate = ds.Tables[0].Rows[0]["PropertyTemplate"].ToString();
                // A blank template falls back to the text of the type column. For example, type 4
                // gives "4", and type 11 gives "question" instead.
                if (ds.Tables[0].Rows[0]["PropertyTemplate"].ToString().Trim() == "")
                {
                    model.PropertyTemplate = Convert.ToString(ds.Tables[0].Rows[0]["type"]);
                    if (ds.Tables[0].Rows[0]["type"].ToString() == "11")
                    {
                        model.PropertyTemplate = "question";
                    }
                }
                // A null column converts to "" through ToString, so the field is skipped and keeps
                // its M_Property default. Non-numeric text here makes Convert.ToInt32 throw a
                // FormatException.
                if (ds.Tables[0].Rows[0]["PropertyDwarea"].ToString() != "")
                {
                    model.PropertyPrice = Convert.ToInt32(ds.Tables[0].Rows[0]["PropertyDwarea"]);
                }
                // Content and Value are only copied when non-empty, so a null or empty column
                // leaves the model's default in place.
                if (ds.Tables[0].Rows[0]["PropertyContent"].ToString() != "")
                {
                    model.PropertyContent = ds.Tables[0].Rows[0]["PropertyContent"].ToString();
                }
                if (ds.Tables[0].Rows[0]["PropertyValue"].ToString() != "")
                {
                    model.PropertyValue = ds.Tables[0].Rows[0]["PropertyValue"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList()
        {
            // Runs the list procedure with no parameters and maps an empty result to null.
            DataTable table = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_PropertyGetList");
            if (table.Rows.Count > 0)
            {
                return table;
            }
            else
            {
                return null;
            }
        }
        #endregion  BasicMethod

        #region 操作行业大类
        /// <summary>
        /// Lists the board entries under one parent id; an empty result becomes null.
        /// </summary>
        public DataTable GetList(int parentId)
        {
            SqlParameter parameters = new SqlParameter("@parentId", SqlDbType.Int);
            parameters.Value = parentId;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetPropertyBoardList", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }

        public DataTable GetAllSubProperty(string subIdStr, int siteid)
        {
            SqlParameter parameters = new SqlParameter("@subIdStr", SqlDbType.NVarChar);
            parameters.Value = subIdStr;
            DataTable dt;
            // A site id of 0 reads through the host connection string. Any other id goes to
            // SqlHelperSubSite together with the site id.
            if (siteid == 0)
            {
                 dt = SqlHelper.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetAllSubProperty", parameters);
            }
            else
            {
                 dt = SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetAllSubProperty",siteid, parameters);
            }
            
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }
        public DataTable GetList(string idStr)
        {
            // Calls the same procedure as GetList(int) but binds @parentIdStr, so the procedure's
            // handling of that parameter decides which rows come back.
            SqlParameter parameters = new SqlParameter("@parentIdStr", SqlDbType.NVarChar);
            parameters.Value = idStr;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetPropertyBoardList", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }

        public DataTable GetList(int siteid,int siteid1)
        {
            DataTable dt;
            // A site id of 0 runs the host list procedure. Any other id runs the _subsite variant
            // with the site id and no parameters.
            if (siteid == 0)
            {
                dt = SqlHelper.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetPropertyList");
            }
            else
            {
                dt =  SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetPropertyList_subsite",siteid, null); 
            }
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }
       
        public DataTable GetList(int parentId,string siteid)
        {
            SqlParameter parameters = new SqlParameter("@parentId", SqlDbType.Int);
            parameters.Value = parentId;
            DataTable dt;
            // The site id is compared as text, so "00" does not match "0" and goes to the sub-site
            // path as site 0. Text that is not a number makes Convert.ToInt32 throw a
            // FormatException.
            if (siteid == "0")
            {
                 dt = SqlHelper.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetPropertyBoardList", parameters);
            }
            else
            {
                dt = SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_GetPropertyBoardList_subsite",Convert.ToInt32(siteid), parameters);
            }
            
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }
        #endregion
    }
}
