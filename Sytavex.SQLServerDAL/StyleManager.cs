/*
 * Reads and writes style records in the CMS database through named stored procedures. Each method
 * builds its own SqlParameter array, runs it through a connection helper, and turns the result
 * into a bool, int, string, DataRow, M_Style or DataTable. Most methods use SqlHelper with its
 * ConnectionStringCms. The overloads that take a siteId send 0 to SqlHelperHost and any other
 * value, plus the siteId, to SqlHelperSubSite. The entity's ModelID is written to and read from
 * the ParentID column, and the class keeps no fields, so calls share no state and need no order.
 */
using System.Data;
using System.Data.SqlClient;
using Sytavex.Model;
using Sytavex.DALFactory;
using Sytavex.Common;
using Sytavex.Conn;
using SqlHelperHost = Sytavex.Conn.SqlHelperHost;
using SqlHelperSubSite = Sytavex.Conn.SqlHelperSubSite;
using System.Web;

namespace Sytavex.SQLServerDAL
{
    public class StyleManager : IStyle
    {
        /// <summary>
        /// 根据模型Id添加检索的界面元素
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public bool AddSearchStyle(int modelId, string content)
        {
            // Sends the model id and content to ZL_Style_SearchUpdate, the same procedure and
            // parameters UpdateSearchStyle uses, so the two methods behave alike; the result is
            // true only when the helper reports more than zero affected rows.
            SqlParameter[] parameters = {
					new SqlParameter("@ModelID", SqlDbType.Int,4),
					new SqlParameter("@content", SqlDbType.NText)
					};
            parameters[0].Value = modelId;
            parameters[1].Value = content;
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_SearchUpdate", parameters) > 0;
        }
        /// <summary>
        /// 插入风格节点
        /// </summary>
        /// <param name="mStyle">一个故事实体</param>
        /// <returns>返回最后修改的ID </returns>
        public int AddStyle(M_Style mStyle)
        {
            // The values are assigned by index below, so this order must match. StyleName is sized
            // 225 and StylePath 500, and @ID is the slot that carries the new record's id back.
            SqlParameter[] parameters = {
					new SqlParameter("@StyleName", SqlDbType.NVarChar,225),
					new SqlParameter("@StylePath", SqlDbType.NVarChar,500),
					new SqlParameter("@StyleContent", SqlDbType.NText),
					new SqlParameter("@ParentID", SqlDbType.Int,4),
                    new SqlParameter("@ID", SqlDbType.Int,4)
					};
            parameters[0].Value = mStyle.StyleName;
            parameters[1].Value = mStyle.StylePath;
            parameters[2].Value = mStyle.StyleContent;
            // ModelID fills @ParentID; GetStyle reads the ParentID column back into ModelID, so
            // the value round-trips through that column.
            parameters[3].Value = mStyle.ModelID;
            parameters[4].Value = 0;
            // Marking @ID as Output lets the procedure return the new id on this same parameter
            // object; the 0 set above is only its starting value.
            parameters[4].Direction = ParameterDirection.Output;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_Add", parameters);
            // The id is read after the call; if it came back as DBNull, ToString gives an empty
            // string and the result depends on what ConvertHelper.StrToInt does with that.
            return ConvertHelper.StrToInt(parameters[4].Value.ToString());
        }
        /// <summary>
        /// 插入风格节点
        /// </summary>
        /// <param name="mStyle">一个故事实体</param>
        /// <returns>返回最后修改的ID </returns>
        public int AddStyle(M_Style mStyle, int siteId)
        {
            // Same parameters and field mapping as the single-argument AddStyle; only the helper
            // chosen below differs.
            SqlParameter[] parameters = {
					new SqlParameter("@StyleName", SqlDbType.NVarChar,225),
					new SqlParameter("@StylePath", SqlDbType.NVarChar,500),
					new SqlParameter("@StyleContent", SqlDbType.NText),
					new SqlParameter("@ParentID", SqlDbType.Int,4),
                    new SqlParameter("@ID", SqlDbType.Int,4)
					};
            parameters[0].Value = mStyle.StyleName;
            parameters[1].Value = mStyle.StylePath;
            parameters[2].Value = mStyle.StyleContent;
            parameters[3].Value = mStyle.ModelID;
            parameters[4].Value = 0;
            parameters[4].Direction = ParameterDirection.Output;
            // siteId 0 selects the host helper; any other value, negative included, goes to the
            // subsite helper.
            if (siteId == 0)
            {
                SqlHelperHost.SqlHelperHost.ExecuteNonQuery(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_Add", parameters);
            }
            else
            {
                // The subsite helper also receives siteId as an extra argument ahead of the
                // parameter array.
                SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_Add", siteId, parameters);
            }
            // Read back exactly as in the other overload, whichever helper ran the insert.
            return ConvertHelper.StrToInt(parameters[4].Value.ToString());
        }
        /// <summary>
        /// 删除一个记录(根据ID)
        /// </summary>
        /// <param name="styleId"></param>
        public void Delete(int styleId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
					};
            parameters[0].Value = styleId;
            // The helper's result is discarded, so deleting an id that has no record gives the
            // caller no signal.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_Delete", parameters);
        }
        /// <summary>
        /// 根据ID获得频道的名称
        /// </summary>
        /// <param name="ChId"></param>
        /// <returns></returns>
        public string Get_Channel_Name(int ChId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
					};
            parameters[0].Value = ChId;
            // Looks up by id through ZL_Style_GetChName and returns the StyleName column, so the
            // name returned here is a style name; if several rows come back, only the first
            // counts.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetChName", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["StyleName"].ToString();
            }
            else
            {
                // No row yields an empty string rather than null, so callers cannot tell an
                // unknown id from an empty name.
                return string.Empty;
            }
        }
        /// <summary>
        /// 返回所有风格
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllStyle()
        {
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetAll");
            return dt;
        }
        /// <summary>
        /// 返回所有风格
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllStyle(int siteId)
        {
            // 0 uses the host helper; any other siteId uses the subsite helper with the siteId
            // passed along, as in AddStyle(mStyle, siteId).
            if (siteId == 0) return SqlHelperHost.SqlHelperHost.ExecuteTable(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetAll");
            return SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetAll", siteId);
        }
        /// <summary>
        /// 根据模型Id获取检索的界面元素
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public DataRow GetSearchStyle(int modelId)
        {
            // This parameter is built from the value, so its type is inferred from the int rather
            // than set explicitly as elsewhere.
            SqlParameter[] parameters = {
					new SqlParameter("@ModelID", modelId)
					};
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_SearchSel", parameters);
            // Returns the first row of ZL_Style_SearchSel, or null when there is none, so callers
            // must check for null before reading columns.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        /// <summary>
        /// 根据ID获得风格节点
        /// </summary>
        /// <param name="styleId">风格ID</param>
        /// <returns>返回风格类</returns>
        public M_Style GetStyle(int styleId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
					};
            parameters[0].Value = styleId;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetOne", parameters);
            // The entity is created before the row check but returned only when a row exists; with
            // no row the method returns null, not an empty M_Style.
            M_Style mStyle = new M_Style();
            if (dt.Rows.Count > 0)
            {
                // ID and ParentID are converted with a default of 0. StyleContent is not filled
                // here; GetStyleContent reads it from the same procedure.
                mStyle.ID = ConvertHelper.StrToInt(dt.Rows[0]["ID"].ToString(), 0);
                mStyle.StylePath = dt.Rows[0]["StylePath"].ToString();
                mStyle.StyleName = dt.Rows[0]["StyleName"].ToString();
                // ParentID is stored in ModelID, matching how AddStyle and UpdateStyle write
                // ModelID into @ParentID.
                mStyle.ModelID = ConvertHelper.StrToInt(dt.Rows[0]["ParentID"].ToString(), 0);
                return mStyle;
            }
            return null;
        }
        /// <summary>
        /// 根据模型Id获取该模型对象的风格
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public DataTable GetStyleByModel(int modelId)
        {
            SqlParameter[] parameters = {
					 new SqlParameter("@ModelID", SqlDbType.Int,4)
					};
            parameters[0].Value = modelId;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetListByModel", parameters);
            return dt;
        }
        public string GetStyleContent(int styleId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
					};
            parameters[0].Value = styleId;
            // Runs the same ZL_Style_GetOne lookup as GetStyle but returns only StyleContent, or
            // an empty string when the id has no row.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetOne", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["StyleContent"].ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据参数得到选择的风格
        /// </summary>
        /// <param name="styleId"></param>
        /// <returns></returns>
        public DataTable GetStyleList(int styleId)
        {
            // Passes the id as @StyleID to ZL_Style_GetList and returns the table unchanged.
            SqlParameter[] parameters = {
					new SqlParameter("@StyleID", SqlDbType.Int,4)
					};
            parameters[0].Value = styleId;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetList", parameters);
            return dt;
        }
        /// <summary>
        /// 根据风格名称查询节点列表 
        /// </summary>
        /// <param name="labelName">风格名称</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页总数</param>
        /// <param name="recordCount">记录总数</param>
        /// <returns>查询的结点列表</returns>
        public DataTable GetStyleNameList(string labelName, int pageIndex, int pageSize, ref int recordCount)
        {
            // @key is a VarChar of size 50, unlike the NVarChar name fields used elsewhere;
            // @recordCount is the output slot for the total match count.
            SqlParameter[] parameters = {
					new SqlParameter("@key", SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex", SqlDbType.Int,4),
					new SqlParameter("@pageSize", SqlDbType.Int,4),
					new SqlParameter("@recordCount", SqlDbType.Int,4)
					};
            parameters[0].Value = labelName;
            parameters[1].Value = pageIndex;
            parameters[2].Value = pageSize;
            // The incoming recordCount is never sent; the parameter starts at 0 and is marked
            // Output so the procedure can fill it.
            parameters[3].Value = 0;
            parameters[3].Direction = ParameterDirection.Output;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_SelByKey", parameters);
            // The ref argument is overwritten only after the table is fetched, so its value on
            // entry has no effect; dt holds whatever rows the procedure returns for pageIndex and
            // pageSize.
            recordCount = ConvertHelper.StrToInt(parameters[3].Value.ToString());
            return dt;
        }
        /// <summary>
        /// 列出所有子节点
        /// </summary>
        /// <param name="parentId">父节点ID</param>
        /// <returns>返回节点列表 DataTable</returns>
        public DataTable StyleCategory_GetList(int parentId)
        {
            // Calls the same ZL_Style_GetList as GetStyleList but names the parameter @ParentID
            // and passes the parent node id.
            SqlParameter[] parameters = {
					new SqlParameter("@ParentID", SqlDbType.Int,4)
					};
            parameters[0].Value = parentId;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetList", parameters);
            return dt;
        }
        /// <summary>
        /// 根据当前程序ID得所在节点
        /// </summary>
        /// <param name="styleId">程序集ID</param>
        /// <returns>返回风格节点值</returns>
        public int StyleIDGetStylegoryId(int styleId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = styleId;
            // Uses ZL_Style_GetOne again and keeps only the ParentID column of the first row.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_GetOne", parameters);
            if (dt.Rows.Count > 0)
            {
                return ConvertHelper.StrToInt(dt.Rows[0]["ParentID"].ToString());
            }
            else
            {
                // 0 is returned both for an unknown id and for a record whose ParentID is 0, so
                // callers cannot tell these cases apart.
                return 0;
            }
        }
        /// <summary>
        /// 组合模型
        /// </summary>
        /// <param name="oldModelId"></param>
        /// <param name="newModelId"></param>
        public void UpdateModeId(int oldModelId, int newModelId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@oldModelID", SqlDbType.Int,4),
					new SqlParameter("@newModelID", SqlDbType.Int,4)
					};
            parameters[0].Value = oldModelId;
            parameters[1].Value = newModelId;
            // The helper's result is discarded, so the caller learns nothing about how many rows
            // changed.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_UpdateModelID", parameters);
        }
        /// <summary>
        /// 组合模型
        /// </summary>
        /// <param name="oldModelId"></param>
        /// <param name="newModelId"></param>
        public void UpdateModeId(int oldModelId, int newModelId, int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@oldModelID", SqlDbType.Int,4),
					new SqlParameter("@newModelID", SqlDbType.Int,4)
					};
            parameters[0].Value = oldModelId;
            parameters[1].Value = newModelId;
            // siteId 0 runs on the host helper, any other value on the subsite helper with siteId
            // passed as an extra argument.
            if (siteId == 0) SqlHelperHost.SqlHelperHost.ExecuteNonQuery(SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_UpdateModelID", parameters);
            else
                SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_UpdateModelID", siteId, parameters);
        }
        /// <summary>
        /// 根据模型Id更新检索的界面元素
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public bool UpdateSearchStyle(int modelId, string content)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ModelID", SqlDbType.Int,4),
					new SqlParameter("@content", SqlDbType.NText)
					};
            parameters[0].Value = modelId;
            parameters[1].Value = content;
            // Same call as AddSearchStyle; true only when more than zero rows are reported
            // affected.
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_SearchUpdate", parameters) > 0;
        }
        /// <summary>
        /// 更新风格节点
        /// </summary>
        /// <param name="mStyle">程序实体</param>
        public void UpdateStyle(M_Style mStyle)
        {
            // Unlike AddStyle, @ID comes first and is an input here, naming the record to update.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@StyleName", SqlDbType.NVarChar,225),
					new SqlParameter("@StylePath", SqlDbType.NVarChar,500),
					new SqlParameter("@StyleContent", SqlDbType.NText),
					new SqlParameter("@ParentID", SqlDbType.Int,4)
					};
            parameters[0].Value = mStyle.ID;
            parameters[1].Value = mStyle.StyleName;
            parameters[2].Value = mStyle.StylePath;
            parameters[3].Value = mStyle.StyleContent;
            // ModelID again fills @ParentID, keeping the same field-to-column mapping as AddStyle
            // and GetStyle.
            parameters[4].Value = mStyle.ModelID;
            // The affected-row count is dropped, so an entity whose ID matches no record passes
            // silently.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "ZL_Style_Update", parameters);

        }
    }
}
