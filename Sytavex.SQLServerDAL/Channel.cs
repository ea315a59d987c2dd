/*
 * Stores and reads channel records through SQL Server stored procedures. Every method names a
 * procedure and runs it through a static helper against the CMS connection string, passing any
 * arguments as SqlParameter objects. Writes use ExecuteNonQuery or ExecuteScalar, and reads hand
 * back a DataTable or DataSet for the caller to map. The class holds no fields, so its methods can
 * be called in any order. The site-filtered GetAll goes through SqlHelperHost, while all other
 * methods use SqlHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SqlHelperHost = Sytavex.Conn.SqlHelperHost.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
   /// <summary>
   /// Carries out the IChannel data contract for SQL Server by mapping each operation to one stored
   /// procedure.
   /// </summary>
   public class Channel : Sytavex.DALFactory.IChannel
	{
        /// <summary>
        /// Inserts a channel from every model field except chId and returns the id produced by
        /// proc_Channel_Add.
        /// </summary>
        public int Add(Sytavex.Model.M_Channel model)
        {
            // The 33 parameters, at indices 0 to 32, are filled by position below, so adding,
            // removing or reordering one means shifting every later index in the assignments that
            // follow.
            SqlParameter[] parameters = {					                  
						new SqlParameter("@chName", SqlDbType.NVarChar),
						new SqlParameter("@chNameEn", SqlDbType.NVarChar),
						new SqlParameter("@chDir", SqlDbType.NVarChar),
						new SqlParameter("@isDisabled", SqlDbType.Bit,1),
						new SqlParameter("@chTemplateDir", SqlDbType.NVarChar),
						new SqlParameter("@isOuterChain", SqlDbType.Bit,1),
						new SqlParameter("@nRelType", SqlDbType.Int,4),
						new SqlParameter("@chOuterChainUrl", SqlDbType.NVarChar),
						new SqlParameter("@chTheFirstNodeDetailTemplate", SqlDbType.NVarChar),
						new SqlParameter("@chTheOtherNodeDetailTemplate", SqlDbType.NVarChar),
						new SqlParameter("@isTheFirstNodeTitle", SqlDbType.Bit,1),
						new SqlParameter("@isLink", SqlDbType.Bit,1),
						new SqlParameter("@chLink", SqlDbType.VarChar,500),
						new SqlParameter("@nCateId", SqlDbType.Int,4),
						new SqlParameter("@chChannelCount", SqlDbType.NVarChar),
						new SqlParameter("@chListPicCount", SqlDbType.NVarChar),
						new SqlParameter("@chListTxtCount", SqlDbType.NVarChar),
						new SqlParameter("@chListContent", SqlDbType.NVarChar),
						new SqlParameter("@nParentId", SqlDbType.Int,4),
						new SqlParameter("@isFisrtNodeOpenLink", SqlDbType.Bit,1),
						new SqlParameter("@nListPicWidth", SqlDbType.Int,4),
						new SqlParameter("@nListPicHeight", SqlDbType.Int,4),
						new SqlParameter("@nListPicCutType", SqlDbType.Int,4),
						new SqlParameter("@nListPicCutScale", SqlDbType.Int,4),
						new SqlParameter("@nListPicCutFactor", SqlDbType.Int,4),
						new SqlParameter("@nListPicKeepType", SqlDbType.Int,4),
						new SqlParameter("@dLastPublishTime", SqlDbType.DateTime,8),
						new SqlParameter("@nRecordCount", SqlDbType.Int,4),
						new SqlParameter("@chTypeColor", SqlDbType.NVarChar),
						new SqlParameter("@chTypeBColor", SqlDbType.NVarChar),
						new SqlParameter("@chTypeLogo", SqlDbType.NVarChar),
						new SqlParameter("@isTypeChannel", SqlDbType.Bit,1),
						new SqlParameter("@siteId", SqlDbType.Int,4)};

			// Each index must match its declaration above. For example, model.siteId lands at
			// index 32, which is @siteId here, but at index 31 in Update, because Update puts @nId
			// first and omits two fields.
			parameters[0].Value = model.chName;
			parameters[1].Value = model.chNameEn;
			parameters[2].Value = model.chDir;
			parameters[3].Value = model.isDisabled;
			parameters[4].Value = model.chTemplateDir;
			parameters[5].Value = model.isOuterChain;
			parameters[6].Value = model.nRelType;
			parameters[7].Value = model.chOuterChainUrl;
			parameters[8].Value = model.chTheFirstNodeDetailTemplate;
			parameters[9].Value = model.chTheOtherNodeDetailTemplate;
			parameters[10].Value = model.isTheFirstNodeTitle;
			parameters[11].Value = model.isLink;
			parameters[12].Value = model.chLink;
			parameters[13].Value = model.nCateId;
			parameters[14].Value = model.chChannelCount;
			parameters[15].Value = model.chListPicCount;
			parameters[16].Value = model.chListTxtCount;
			parameters[17].Value = model.chListContent;
			parameters[18].Value = model.nParentId;
			parameters[19].Value = model.isFisrtNodeOpenLink;
			parameters[20].Value = model.nListPicWidth;
			parameters[21].Value = model.nListPicHeight;
			parameters[22].Value = model.nListPicCutType;
			parameters[23].Value = model.nListPicCutScale;
			parameters[24].Value = model.nListPicCutFactor;
			parameters[25].Value = model.nListPicKeepType;
			parameters[26].Value = model.dLastPublishTime;
			parameters[27].Value = model.nRecordCount;
			parameters[28].Value = model.chTypeColor;
			parameters[29].Value = model.chTypeBColor;
			parameters[30].Value = model.chTypeLogo;
			parameters[31].Value = model.isTypeChannel;
			parameters[32].Value = model.siteId;

		    // Convert.ToInt32 gives 0 when the scalar comes back as null, and it throws for DBNull
		    // or a non-numeric value, so a procedure that selects no id yields 0 or an exception
		    // rather than a valid id.
		    int nChannelId = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_Add",
                parameters));
            return nChannelId;
        }

        /// <summary>
        /// 彻底删除
        /// </summary>
        /// <param name="chId"></param>
        public void CompleteDelete(int chId)
        {
            // This parameter is built from the value, so its type is inferred as Int from the int
            // argument. Its name is @nChId, unlike the @nId that Delete and SetDisable send.
            var parameters = new[] {
					new SqlParameter("@nChId", chId),};
            // What a complete delete removes beyond a plain Delete is decided inside
            // proc_Channel_CompleteDelete, not here.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_CompleteDelete", parameters);

        }
        #region 频道操作

		public void Delete(int id)
		{
			var parameters = new[] {
					new SqlParameter("@nId", SqlDbType.Int,4)};
			parameters[0].Value = id;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_Delete", parameters);
		}

		/// <summary>
		/// Returns whatever rows proc_Channel_GetAll selects, with no site filter.
		/// </summary>
		public DataTable GetAll()
		{
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_GetAll");
		}

        public DataTable GetAll(int siteId)
        {
            return SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_GetAllBySite", new SqlParameter("@siteId", siteId));
        }

        /// <summary>
        /// Passes paging values and a filter text straight to proc_Channel_List. The procedure
        /// alone decides how the page is counted and how strWhere is applied, and it can return
        /// more than one result table in the DataSet.
        /// </summary>
        public DataSet GetList(int pageSize, int pageIndex, string strWhere)
        {
            // @strWhere is declared with a size of 2000 characters, while the page values are
            // plain Int parameters.
            var parameters = new[] {
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@strWhere", SqlDbType.NVarChar,2000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = strWhere;
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_List", parameters);
        }

        /// <summary>
        ///设置频道的状态
        /// </summary>
        /// <param name="chId"></param>
        /// <param name="isDisabled"></param>
        public void SetDisable(int chId,bool isDisabled)
        {
            // The flag is sent as @nIsDisabled, while Add and Update send the same model state as
            // @isDisabled.
            var paraeters = new[]{
                new SqlParameter("@nId",SqlDbType.Int,4),
                new SqlParameter("@nIsDisabled",SqlDbType.Bit,1)
            };
            paraeters[0].Value = chId;
            paraeters[1].Value = isDisabled;
            // Only the disabled flag and the id go to the procedure, so no other channel field is
            // touched by this call.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_SetDisable", paraeters);
        }
		/// <summary>
		/// 更新频道
		/// </summary>
		/// <param name="model"></param>
		public int Update(Sytavex.Model.M_Channel model)
		{     
				// Unlike Add, @nId comes first, which shifts every later index up by one.
				// @dLastPublishTime and @isTypeChannel are not declared, so those model values are
				// never sent on update.
				SqlParameter[] parameters = {
						new SqlParameter("@nId", SqlDbType.Int,4),					                
						new SqlParameter("@chName", SqlDbType.NVarChar),
						new SqlParameter("@chNameEn", SqlDbType.NVarChar),
						new SqlParameter("@chDir", SqlDbType.NVarChar),
						new SqlParameter("@isDisabled", SqlDbType.Bit,1),
						new SqlParameter("@chTemplateDir", SqlDbType.NVarChar),
						new SqlParameter("@isOuterChain", SqlDbType.Bit,1),
						new SqlParameter("@nRelType", SqlDbType.Int,4),
						new SqlParameter("@chOuterChainUrl", SqlDbType.NVarChar),
						new SqlParameter("@chTheFirstNodeDetailTemplate", SqlDbType.NVarChar),
						new SqlParameter("@chTheOtherNodeDetailTemplate", SqlDbType.NVarChar),
						new SqlParameter("@isTheFirstNodeTitle", SqlDbType.Bit,1),
						new SqlParameter("@isLink", SqlDbType.Bit,1),
						new SqlParameter("@chLink", SqlDbType.VarChar,500),
						new SqlParameter("@nCateId", SqlDbType.Int,4),
						new SqlParameter("@chChannelCount", SqlDbType.NVarChar),
						new SqlParameter("@chListPicCount", SqlDbType.NVarChar),
						new SqlParameter("@chListTxtCount", SqlDbType.NVarChar),
						new SqlParameter("@chListContent", SqlDbType.NVarChar),
						new SqlParameter("@nParentId", SqlDbType.Int,4),
						new SqlParameter("@isFisrtNodeOpenLink", SqlDbType.Bit,1),
						new SqlParameter("@nListPicWidth", SqlDbType.Int,4),
						new SqlParameter("@nListPicHeight", SqlDbType.Int,4),
						new SqlParameter("@nListPicCutType", SqlDbType.Int,4),
						new SqlParameter("@nListPicCutScale", SqlDbType.Int,4),
						new SqlParameter("@nListPicCutFactor", SqlDbType.Int,4),
						new SqlParameter("@nListPicKeepType", SqlDbType.Int,4),
						new SqlParameter("@nRecordCount", SqlDbType.Int,4),
						new SqlParameter("@chTypeColor", SqlDbType.NVarChar),
						new SqlParameter("@chTypeBColor", SqlDbType.NVarChar),
						new SqlParameter("@chTypeLogo", SqlDbType.NVarChar),
						new SqlParameter("@siteId", SqlDbType.Int,4)};

				// chId selects the row to change. The remaining 31 assignments follow the
				// declaration order above, ending with siteId at index 31.
				parameters[0].Value = model.chId;
				parameters[1].Value = model.chName;
				parameters[2].Value = model.chNameEn;
				parameters[3].Value = model.chDir;
				parameters[4].Value = model.isDisabled;
				parameters[5].Value = model.chTemplateDir;
				parameters[6].Value = model.isOuterChain;
				parameters[7].Value = model.nRelType;
				parameters[8].Value = model.chOuterChainUrl;
				parameters[9].Value = model.chTheFirstNodeDetailTemplate;
				parameters[10].Value = model.chTheOtherNodeDetailTemplate;
				parameters[11].Value = model.isTheFirstNodeTitle;
				parameters[12].Value = model.isLink;
				parameters[13].Value = model.chLink;
				parameters[14].Value = model.nCateId;
				parameters[15].Value = model.chChannelCount;
				parameters[16].Value = model.chListPicCount;
				parameters[17].Value = model.chListTxtCount;
				parameters[18].Value = model.chListContent;
				parameters[19].Value = model.nParentId;
				parameters[20].Value = model.isFisrtNodeOpenLink;
				parameters[21].Value = model.nListPicWidth;
				parameters[22].Value = model.nListPicHeight;
				parameters[23].Value = model.nListPicCutType;
				parameters[24].Value = model.nListPicCutScale;
				parameters[25].Value = model.nListPicCutFactor;
				parameters[26].Value = model.nListPicKeepType;
				parameters[27].Value = model.nRecordCount;
				parameters[28].Value = model.chTypeColor;
				parameters[29].Value = model.chTypeBColor;
				parameters[30].Value = model.chTypeLogo;
				parameters[31].Value = model.siteId;
                // The number of affected rows returned by ExecuteNonQuery is ignored.
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_Channel_Update", parameters);
                // The returned id is the caller's own chId and is not read back from the database,
                // so it comes back unchanged even when no row matched.
                return model.chId;
		}

        #endregion
    }
}
