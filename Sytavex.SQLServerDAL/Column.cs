/*
 * Maps CMS column records onto stored procedures in the CMS database and implements the IColumn
 * data-access contract. Each method builds an array of SqlParameter objects, fills their values by
 * array index from a model or from its arguments, and passes the array with a procedure name to a
 * static helper. Methods that take a siteId choose between two helpers: zero goes through the host
 * helper, and any other value goes through the sub-site helper, which also receives the site id.
 * The remaining methods use SqlHelper. The class holds no fields, so each call stands on its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.Conn.SqlHelperSubSite;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:Column
    /// </summary>
    public partial class Column : Sytavex.DALFactory.IColumn
    {
        public Column()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Sytavex.Model.M_Column model)
        {
            // The declaration order here must match the index-based assignments below, because
            // parameter i receives the i-th model value; inserting or removing an entry shifts
            // every later index. Sizes matter for the VarChar entries: ADO.NET truncates a longer
            // string to 255 characters for @LinkUrl and to 500 for @lingPa. The unsized NVarChar
            // entries take their size from the value.
            SqlParameter[] parameters = {
					new SqlParameter("@ChannelID", SqlDbType.Int,4),
					new SqlParameter("@ColumnName", SqlDbType.NVarChar),
					new SqlParameter("@ColumnEName", SqlDbType.NVarChar),
					new SqlParameter("@ColumnTaxis", SqlDbType.Int,4),
					new SqlParameter("@ColumnIsSubClass", SqlDbType.Bit,1),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,255),
					new SqlParameter("@IndexTemplate", SqlDbType.NVarChar),
					new SqlParameter("@IndexFileName", SqlDbType.NVarChar),
					new SqlParameter("@CategoryTemplate", SqlDbType.NVarChar),
					new SqlParameter("@CategoryFileName", SqlDbType.NVarChar),
					new SqlParameter("@TopColumn", SqlDbType.Bit,1),
					new SqlParameter("@Keyword", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@QueryString", SqlDbType.NVarChar),
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@IsDocument", SqlDbType.Bit,1),
					new SqlParameter("@IsShowInChannel", SqlDbType.Bit,1),
					new SqlParameter("@ActionTable", SqlDbType.NVarChar),
					new SqlParameter("@DisableAdd", SqlDbType.Int,4),
					new SqlParameter("@DisableEdit", SqlDbType.Int,4),
					new SqlParameter("@isPassDeploy", SqlDbType.Int,4),
					new SqlParameter("@Deploy", SqlDbType.Int,4),
					new SqlParameter("@Disabled", SqlDbType.Int,4),
					new SqlParameter("@IsPas", SqlDbType.Bit,1),
					new SqlParameter("@lingPa", SqlDbType.VarChar,500),
					new SqlParameter("@CollectionId", SqlDbType.Int,4),
					new SqlParameter("@IsReadLocal", SqlDbType.Int,4),
                    new SqlParameter("@IsEventNameUpdate",SqlDbType.Bit,1),
                    new SqlParameter("@LastUserId",SqlDbType.Int,4),
					new SqlParameter("@@IDENTITY", SqlDbType.Int)};
            // Values are copied straight from the model with no null handling. ADO.NET treats a
            // parameter whose Value is a null reference as not supplied, whereas DBNull.Value
            // sends SQL NULL, so a null string property only works if the procedure has a default
            // for that parameter.
            parameters[0].Value = model.ChannelID;
            parameters[1].Value = model.ColumnName;
            parameters[2].Value = model.ColumnEName;
            parameters[3].Value = model.ColumnTaxis;
            parameters[4].Value = model.ColumnIsSubClass;
            parameters[5].Value = model.LinkUrl;
            parameters[6].Value = model.IndexTemplate;
            parameters[7].Value = model.IndexFileName;
            parameters[8].Value = model.CategoryTemplate;
            parameters[9].Value = model.CategoryFileName;
            parameters[10].Value = model.TopColumn;
            parameters[11].Value = model.Keyword;
            parameters[12].Value = model.Description;
            parameters[13].Value = model.QueryString;
            parameters[14].Value = model.PageSize;
            parameters[15].Value = model.IsDocument;
            parameters[16].Value = model.IsShowInChannel;
            parameters[17].Value = model.ActionTable;
            parameters[18].Value = model.DisableAdd;
            parameters[19].Value = model.DisableEdit;
            parameters[20].Value = model.IsPassDeploy;
            parameters[21].Value = model.Deploy;
            parameters[22].Value = model.Disabled;
            // The model's IsPassword and Password go into @IsPas and @lingPa. The procedure binds
            // on these parameter names, not on the property names.
            parameters[23].Value = model.IsPassword;
            parameters[24].Value = model.Password;
            parameters[25].Value = model.CollectionId;
            parameters[26].Value = model.IsReadLocal;
            parameters[27].Value = model.IsEventNameUpdate;
            parameters[28].Value = model.LastUserId;

            int result;
            // Convert.ToInt32 turns the helper's scalar result into the return value. It turns a
            // null reference into 0 and throws on DBNull.Value or a non-numeric value, so if the
            // helper hands back null the method returns 0 rather than an id.
            result = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_Add", parameters));

            return result;
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public int Update(Sytavex.Model.M_Column model)
        {
            // Same layout as Add, but with @ColumnID placed first, so every later index is one
            // higher than in Add; for example, @ChannelID is index 1 here and index 0 there.
            // @LastUserId is not part of this set.
            SqlParameter[] parameters = {
					new SqlParameter("@ColumnID", SqlDbType.Int,4),
					new SqlParameter("@ChannelID", SqlDbType.Int,4),
					new SqlParameter("@ColumnName", SqlDbType.NVarChar),
					new SqlParameter("@ColumnEName", SqlDbType.NVarChar),
					new SqlParameter("@ColumnTaxis", SqlDbType.Int,4),
					new SqlParameter("@ColumnIsSubClass", SqlDbType.Bit,1),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,255),
					new SqlParameter("@IndexTemplate", SqlDbType.NVarChar),
					new SqlParameter("@IndexFileName", SqlDbType.NVarChar),
					new SqlParameter("@CategoryTemplate", SqlDbType.NVarChar),
					new SqlParameter("@CategoryFileName", SqlDbType.NVarChar),
					new SqlParameter("@TopColumn", SqlDbType.Bit,1),
					new SqlParameter("@Keyword", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@QueryString", SqlDbType.NVarChar),
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@IsDocument", SqlDbType.Bit,1),
					new SqlParameter("@IsShowInChannel", SqlDbType.Bit,1),
					new SqlParameter("@ActionTable", SqlDbType.NVarChar),
					new SqlParameter("@DisableAdd", SqlDbType.Int,4),
					new SqlParameter("@DisableEdit", SqlDbType.Int,4),
					new SqlParameter("@isPassDeploy", SqlDbType.Int,4),
					new SqlParameter("@Deploy", SqlDbType.Int,4),
					new SqlParameter("@Disabled", SqlDbType.Int,4),
                    new SqlParameter("@IsPas", SqlDbType.Bit,1),
					new SqlParameter("@lingPa", SqlDbType.VarChar,500),
					new SqlParameter("@CollectionId", SqlDbType.Int,4),
					new SqlParameter("@IsReadLocal", SqlDbType.Int,4),
                    new SqlParameter("@IsEventNameUpdate",SqlDbType.Bit,1)
                    };
            // Assignments follow the declaration order above, index by index. model.ColumnID fills
            // index 0 and is read back after the call.
            parameters[0].Value = model.ColumnID;
            parameters[1].Value = model.ChannelID;
            parameters[2].Value = model.ColumnName;
            parameters[3].Value = model.ColumnEName;
            parameters[4].Value = model.ColumnTaxis;
            parameters[5].Value = model.ColumnIsSubClass;
            parameters[6].Value = model.LinkUrl;
            parameters[7].Value = model.IndexTemplate;
            parameters[8].Value = model.IndexFileName;
            parameters[9].Value = model.CategoryTemplate;
            parameters[10].Value = model.CategoryFileName;
            parameters[11].Value = model.TopColumn;
            parameters[12].Value = model.Keyword;
            parameters[13].Value = model.Description;
            parameters[14].Value = model.QueryString;
            parameters[15].Value = model.PageSize;
            parameters[16].Value = model.IsDocument;
            parameters[17].Value = model.IsShowInChannel;
            parameters[18].Value = model.ActionTable;
            parameters[19].Value = model.DisableAdd;
            parameters[20].Value = model.DisableEdit;
            parameters[21].Value = model.IsPassDeploy;
            parameters[22].Value = model.Deploy;
            parameters[23].Value = model.Disabled;
            parameters[24].Value = model.IsPassword;
            parameters[25].Value = model.Password;
            parameters[26].Value = model.CollectionId;
            parameters[27].Value = model.IsReadLocal;
            parameters[28].Value = model.IsEventNameUpdate;

            // The helper's return value is discarded, so the number of affected rows is not
            // reported to the caller.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_Update", parameters);
            // @ColumnID keeps the default input direction, so reading it back yields the
            // model.ColumnID assigned above rather than anything the procedure produces. The (int)
            // cast succeeds only when that boxed value is an int.
            int result = (int)parameters[0].Value;

            return result;
        }

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="model"></param>
        public void UpdateTemplate(Sytavex.Model.M_Column model)
        {
            // Only these five values are sent, keyed by @ColumnID: the English name, both
            // templates and the index file name. Indexes 0 to 4 below follow this order.
            SqlParameter[] parameters = {
					new SqlParameter("@ColumnID", SqlDbType.Int,4),
					new SqlParameter("@ColumnEName", SqlDbType.NVarChar),
					new SqlParameter("@IndexTemplate", SqlDbType.NVarChar),
					new SqlParameter("@CategoryTemplate", SqlDbType.NVarChar),
                    new SqlParameter("@IndexFileName", SqlDbType.NVarChar)  
                    };
            parameters[0].Value = model.ColumnID;
            parameters[1].Value = model.ColumnEName;
            parameters[2].Value = model.IndexTemplate;
            parameters[3].Value = model.CategoryTemplate;
            parameters[4].Value = model.IndexFileName;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_UpdateTemplateByID", parameters);
        }

        /// <summary>
        /// 更新操作表和内容模板
        /// </summary>
        /// <param name="ColId"></param>
        /// <param name="ActionTable"></param>
        /// <param name="InfoTemplatePath"></param>
        public void UpdateActionTableTemplate(int ColId, string ActionTable, string InfoTemplatePath)
        {
            // @InfoTemplate is declared as non-Unicode VarChar with no fixed size, so its length
            // comes from the InfoTemplatePath value. The other two entries follow the argument
            // order of the signature.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@ColId", SqlDbType.Int),
					new SqlParameter("@ActionTable", SqlDbType.NVarChar),
					new SqlParameter("@InfoTemplate", SqlDbType.VarChar)};
            parameters[0].Value = ColId;
            parameters[1].Value = ActionTable;
            parameters[2].Value = InfoTemplatePath;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_UpdateActionTableTemplate", parameters);
        }

        /// <summary>
        /// 获取所有栏目
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public DataTable GetAll(int siteId)
        {
            // A site id of 0 selects the host helper with no site argument. Any other value,
            // negatives included, goes to the sub-site helper, which gets siteId as an extra
            // argument; for example, GetAll(3) runs WD_Column_GetAll through SqlHelperSubSite with
            // 3.
            if (siteId == 0)
            {
                return SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_GetAll");
            }
            else
            {
                return SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_GetAll", siteId);
            }
        }
        /// <summary>
        /// Overload without site selection that always goes through SqlHelper rather than either of
        /// the site-aware helpers used above.
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_GetAll");
        }

        /// <summary>
        ///完全删除栏目(物理)
        /// </summary>
        public void CompleteDelete(int colId)
        {
            // The column id is the only input, so whatever else is removed alongside the column is
            // up to WD_Column_CompleteDelete.
            SqlParameter[] para ={
                    new SqlParameter("@colId",SqlDbType.Int)                   
			    };
            para[0].Value = colId;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_CompleteDelete", para);
        }

        /// <summary>
        /// 移动栏目
        /// </summary>
        /// <param name="colId"></param>
        /// <param name="targetId"></param>
        /// <param name="isChannel"></param>
        /// <param name="childIdStr"></param>
        public void Move(int colId, int targetId, bool isChannel, string childIdStr)
        {
            // childIdStr is passed through unchanged as unsized NVarChar, and nothing here checks
            // its format; it must be in whatever form WD_Column_MoveColumn expects. isChannel is
            // sent as a Bit, so the procedure receives 1 or 0.
            SqlParameter[] para ={
                    new SqlParameter("@colId",SqlDbType.Int),
                    new SqlParameter("@targetId",SqlDbType.Int),
                    new SqlParameter("@isChannel",SqlDbType.Bit),
                    new SqlParameter("@childIdStr",SqlDbType.NVarChar)
			    };
            para[0].Value = colId;
            para[1].Value = targetId;
            para[2].Value = isChannel;
            para[3].Value = childIdStr;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_MoveColumn", para);
        }

        /// <summary>
        /// delete userChannelColumn
        /// </summary>
        /// <param name="colStr"></param>
        /// <param name="chId"></param>
        public void Delete(int chId, string colStr)
        {
            // The signature takes chId first and colStr second, which is the reverse of the param
            // list in the comment above, so positional callers must follow the signature. colStr
            // goes as a single NVarChar value, so any list it carries arrives as one piece of
            // text.
            SqlParameter[] para ={
                    new SqlParameter("@chId",SqlDbType.Int),
                    new SqlParameter("@colStr",SqlDbType.NVarChar)
			    };
            para[0].Value = chId;
            para[1].Value = colStr;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_SysDelete", para);
        }
        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="ColId"></param>
        /// <param name="FieldOrder"></param>
        /// <param name="IsUserHtml"></param>
        /// <param name="IsSystemHtml"></param>
        /// <param name="UserHtml"></param>
        /// <param name="SystemHtml"></param>
        /// <param name="TypeId"></param>
        /// <param name="siteId"></param>
        public void UpdateHtml(int ColId, string FieldOrder, bool IsUserHtml, bool IsSystemHtml, string UserHtml, string SystemHtml, string TypeId,int siteId)
        {
            // These are the same seven parameters as in the overload below. FieldOrder and both
            // HTML bodies are NText, so they can hold long text, and both flags go as Bit values.
            SqlParameter[] parameters = {
					new SqlParameter("@ColId", SqlDbType.Int),
					new SqlParameter("@FieldOrder", SqlDbType.NText),
					new SqlParameter("@IsUserHtml", SqlDbType.Bit),
                    new SqlParameter("@IsSystemHtml",SqlDbType.Bit),
                    new SqlParameter("@UserHtml",SqlDbType.NText),
                    new SqlParameter("@SystemHtml",SqlDbType.NText),
                    new SqlParameter("@TypeId",SqlDbType.NVarChar)
                    };
            parameters[0].Value = ColId;
            parameters[1].Value = FieldOrder;
            parameters[2].Value = IsUserHtml;
            parameters[3].Value = IsSystemHtml;
            parameters[4].Value = UserHtml;
            parameters[5].Value = SystemHtml;
            parameters[6].Value = TypeId;
            // Zero routes to the host helper. Any other siteId goes to the sub-site helper, where
            // siteId is passed ahead of the parameter array; for example, siteId 5 runs
            // WD_Column_UpdateHtml through SqlHelperSubSite with 5.
            if (siteId == 0)
            {
                SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_UpdateHtml", parameters);
            }
            else
            {
                SqlHelperSubSite.ExecuteNonQuery(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_UpdateHtml", siteId, parameters); 
            }
        }
        /// <summary>
        /// Overload without siteId that calls SqlHelper directly instead of choosing between the
        /// host and sub-site helpers. It sends the same procedure and parameters as the site-aware
        /// version.
        /// </summary>
        public void UpdateHtml(int ColId, string FieldOrder, bool IsUserHtml, bool IsSystemHtml, string UserHtml, string SystemHtml, string TypeId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ColId", SqlDbType.Int),
					new SqlParameter("@FieldOrder", SqlDbType.NText),
					new SqlParameter("@IsUserHtml", SqlDbType.Bit),
                    new SqlParameter("@IsSystemHtml",SqlDbType.Bit),
                    new SqlParameter("@UserHtml",SqlDbType.NText),
                    new SqlParameter("@SystemHtml",SqlDbType.NText),
                    new SqlParameter("@TypeId",SqlDbType.NVarChar)
                    };
            parameters[0].Value = ColId;
            parameters[1].Value = FieldOrder;
            parameters[2].Value = IsUserHtml;
            parameters[3].Value = IsSystemHtml;
            parameters[4].Value = UserHtml;
            parameters[5].Value = SystemHtml;
            parameters[6].Value = TypeId;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "WD_Column_UpdateHtml", parameters);
        }

        #endregion ExtensionMethod
    }
}
