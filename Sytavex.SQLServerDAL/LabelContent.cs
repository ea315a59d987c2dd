/*
 * Reads and writes label records in the CMS database, each method wrapping one stored procedure
 * with typed SqlParameters. Results come back as a DataTable, a string, an M_LabelContent or
 * nothing. Most methods use SqlHelper's CMS connection. The overloads that take an int site id
 * send site 0 to the host helper and any other id to the subsite helper, which also receives that
 * id. Two list methods page through results and hand back the total row count through a ref
 * argument filled from an output parameter. Lookups differ on empty results: some give null,
 * others an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:M_LabelContent
	/// </summary>
	public class LabelContent:ILabelContent
	{
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public void Add(Sytavex.Model.M_LabelContent model)
		{
			// Values are assigned below by index, so positions 0 to 5 in this array must stay in
			// step with those assignments.
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.NVarChar,100),
					new SqlParameter("@Description", SqlDbType.Text),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@LabelCategoryId", SqlDbType.Int,4),
					new SqlParameter("@IsPlan", SqlDbType.Int,4),
					new SqlParameter("@Content", SqlDbType.Text)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.Description;
			parameters[2].Value = model.Type;
			parameters[3].Value = model.LabelCategoryId;
			// IsPlan is always stored as 0 on insert, whatever the model holds; only Update writes
			// model.IsPlan.
			parameters[4].Value = 0;
			parameters[5].Value = model.Content;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_Add", parameters);
		}
        /// <summary>
        /// Builds the same parameters as Add(model), then routes by site: 0 goes to the host
        /// database, any other id to the subsite helper together with that id.
        /// </summary>
        public void Add(Sytavex.Model.M_LabelContent model,int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.NVarChar,100),
					new SqlParameter("@Description", SqlDbType.Text),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@LabelCategoryId", SqlDbType.Int,4),
					new SqlParameter("@IsPlan", SqlDbType.Int,4),
					new SqlParameter("@Content", SqlDbType.Text)};
            parameters[0].Value = model.Name;
            parameters[1].Value = model.Description;
            parameters[2].Value = model.Type;
            parameters[3].Value = model.LabelCategoryId;
            parameters[4].Value = 0;
            parameters[5].Value = model.Content;
            if(siteId==0)
            {
                Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_Add", parameters);
            }
            else
            {
                Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_Add",siteId, parameters);
            }
        }
		

		/// <summary>
		/// 根据分类删除数据
		/// </summary>
		public void Delete(string labelCategoryId)
		{
			// The category id arrives as a string and is sent as VarChar of up to 500 characters,
			// so how its content is read is left to CMS_LabelContent_Delete.
			SqlParameter[] parameters = {
					new SqlParameter("@LabelCategoryId", SqlDbType.VarChar,500)			};
			parameters[0].Value = labelCategoryId;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_Delete", parameters);
		}


		/// <summary>
		/// 根据ModelId获取标签内容
		/// </summary>
		public DataTable GetLabelByModelId(int modelId)
		{
			SqlParameter parameter = new SqlParameter("@ModelId", SqlDbType.Int);
			parameter.Value =modelId;

			DataTable table = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "CMS_GetLabel_ByModelId", parameter);
			// An empty or null result becomes null, so callers must check for null rather than for
			// zero rows.
			return (table!=null && table.Rows.Count>0) ? table : null;
		}


		/// <summary>
		/// 通过分类编号获得标签内容
		/// </summary>
		public string GetLabelContent(int labelCategoryId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@LabelCategoryId", SqlDbType.Int)			};
			parameters[0].Value = labelCategoryId;

			DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_GetContent", parameters);
			// Only the first row's Content column is read; when there are no rows the result is
			// string.Empty.
			return (dt.Rows.Count > 0) ? dt.Rows[0]["Content"].ToString() : string.Empty;
		}


		/// <summary>
		/// 根据名称获得标签内容
		/// </summary>
		public string GetLabelContentByName(string name)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.NVarChar,100)			};
			parameters[0].Value = name;

			DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "CMS_LabelContent_GetContentByName", parameters);
			// Matches by name instead of category id; as with GetLabelContent, only the first row
			// counts and no rows gives an empty string.
			return (dt.Rows.Count > 0) ? dt.Rows[0]["Content"].ToString() : "";
		}

		/// <summary>
		/// 根据分类编号获得标签内容
		/// </summary>
		public Sytavex.Model.M_LabelContent GetLabelContentId(int labelCagegoryId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@LabelCategoryId", SqlDbType.Int)			};
			parameters[0].Value = labelCagegoryId;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "CMS_LabelContent_GetContentId", parameters);
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				Sytavex.Model.M_LabelContent model=new Sytavex.Model.M_LabelContent();
				// Only Name, Type and Content are copied; Description, LabelCategoryId and IsPlan
				// keep the model's defaults. Type is parsed from text, so a DBNull Type turns into
				// an empty string and int.Parse throws FormatException.
				model.Name = dr["Name"].ToString();model.Type = int.Parse(dr["Type"].ToString());
				model.Content = dr["Content"].ToString();
				return model;
			}
			else
			{
				// No matching row gives null rather than an empty model.
				return null;
			}
		}


		/// <summary>
		/// 获得所有标签记录
		/// </summary>
		public DataTable GetLabelList()
		{
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_GetList");
		}
        /// <summary>
        /// 根据站点取得标签列表
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public DataTable GetLabelList(int siteId)
        {
            DataTable _result = null;
            try
            {
                // Site 0 means the host database; any other id is handed to the subsite helper,
                // which receives it as an extra argument.
                if(siteId==0)
                {
                    // Null is passed as the parameter set, so the same parameterless procedure as
                    // GetLabelList() runs against the chosen database.
                    _result = Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteTable(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_GetList", null);
                }
                else
                {
                    _result = Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_GetList", siteId, null);
                }               
            }
            catch (Exception)
            {
                throw;
            }
            return _result;
        }

		/// <summary>
		/// 根据分类编号获得模板标签表记录
		/// </summary>
		public DataTable GetLbCategoryIdList(int labelCagegoryId,int cursorPage,int pageSize,ref int recordCount)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@ModeTemplateId", SqlDbType.Int),
					new SqlParameter("@CursorPage", SqlDbType.Int),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@RecordCount", SqlDbType.Int)			};

			// The label category id is bound to the parameter named @ModeTemplateId, the name this
			// procedure is called with.
			parameters[0].Value =labelCagegoryId;
			parameters[1].Value =cursorPage;
			parameters[2].Value =pageSize;
			parameters[3].Value = 0;
			// RecordCount is an output parameter. Its starting 0 is replaced by the procedure, and
			// its value is readable only after the command has run, which is why the read comes
			// after the call.
			parameters[3].Direction = ParameterDirection.Output;
            
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_GetListId", parameters);	
			// The output value becomes the total for the ref argument. For example, 57 matching
			// rows with pageSize 10 lets a caller show 6 pages, while the returned table holds
			// only the rows of the requested page.
			recordCount = Convert.ToInt32(parameters[3].Value);
			return dt;
		}


		/// <summary>
		/// 通过名称获得标签内容
		/// </summary>
		public DataTable GetLbCategoryNameList(string labelName,int pageIndex,int pageSize,ref int recordCount)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@LabelName", SqlDbType.VarChar),
					new SqlParameter("@CursorPage", SqlDbType.Int),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@RecordCount", SqlDbType.Int)			};
			parameters[0].Value = labelName;
			// pageIndex is sent as @CursorPage, the same parameter name GetLbCategoryIdList uses
			// for its page argument.
			parameters[1].Value = pageIndex;
			parameters[2].Value = pageSize;
			parameters[3].Value = 0;
            // As in GetLbCategoryIdList, the total row count comes back through this output
            // parameter and is copied to recordCount after the call.
            parameters[3].Direction = ParameterDirection.Output;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_GetNameId", parameters);
            recordCount = Convert.ToInt32(parameters[3].Value);
			return dt;
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Sytavex.Model.M_LabelContent model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.NVarChar,100),
					new SqlParameter("@Description", SqlDbType.Text),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@LabelCategoryId", SqlDbType.Int,4),
					new SqlParameter("@IsPlan", SqlDbType.Int,4),
					new SqlParameter("@Content", SqlDbType.Text)};
			parameters[0].Value = model.Name;
			parameters[1].Value = model.Description;
			parameters[2].Value = model.Type;
			parameters[3].Value = model.LabelCategoryId;
			// Unlike Add, Update writes the model's IsPlan value instead of a fixed 0.
			parameters[4].Value = model.IsPlan;
			parameters[5].Value = model.Content;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_Update", parameters);
		}

		/// <summary>
		/// 更新模型ID
		/// </summary>
		public void UpdateModeId(int oldModelId,int newModelId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@OldModelId", SqlDbType.Int,4),
					new SqlParameter("@NewModelId", SqlDbType.Int,4)};
			parameters[0].Value = oldModelId;
			parameters[1].Value = newModelId;

            // Both ids go to CMS_LabelContent_UpdateModelId. The method returns nothing, so how
            // many rows changed is not reported to the caller.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_UpdateModelId", parameters);
		}
        public void UpdateModeId(int oldModelId, int newModelId,int siteId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@OldModelId", SqlDbType.Int,4),
					new SqlParameter("@NewModelId", SqlDbType.Int,4)};
            parameters[0].Value = oldModelId;
            parameters[1].Value = newModelId;
            // Same routing rule as the other site overloads: 0 uses the host helper, any other id
            // the subsite helper with that id passed along.
            if(siteId==0)
            {
                Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_UpdateModelId", parameters);
            }
            else
            {
                  Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "CMS_LabelContent_UpdateModelId",siteId, parameters);
            }
           
        }
		#endregion  BasicMethod
	}
}
