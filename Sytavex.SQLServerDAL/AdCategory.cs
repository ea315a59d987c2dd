/*
 * Stores and reads ad category records through stored procedures on the CMS connection string, in
 * the same pattern as the advertisement data class. Add, Update and Delete funnel into ExcuteSet,
 * which sends codes 1, 2 and 3 in @Type to cm_AdCategory_AddAndUpdateAndDel. GetList returns one
 * page from cm_AdCategoryPager as a DataSet. GetModel copies the first row of
 * cm_AdCategory_GetModleByAdCateId into an M_AdCategory, or returns null when the procedure finds
 * nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Common;
namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:AdCategory
	/// </summary>
	public class AdCategory:IAdCategory
	{
		#region  BasicMethod
	
        #region IAdCategory 成员

        public void Add(M_AdCategory model)
        {
            // Code 1 is sent with every field of the model.
            ExcuteSet(1, model);
        }

        public void Delete(int AdCategoryId)
        {
            // Only the id is set here. Islock and ChancelType go out with their defaults, and the
            // null strings go out as "".
            M_AdCategory Da_model = new M_AdCategory();
            Da_model.AdCategoryId = AdCategoryId;
            this.ExcuteSet(3, Da_model);
        }

        private void ExcuteSet(int type, M_AdCategory model)
        {
            SqlParameter[] prams = { 
                                   new SqlParameter("@Type",SqlDbType.Int,4),
                                   new SqlParameter("@AdcateggoryId",SqlDbType.Int,4),
                                   new SqlParameter("@Name",SqlDbType.NVarChar,50), 
                                   new SqlParameter("@Islock",SqlDbType.Int,4), 
                                   new SqlParameter("@Description",SqlDbType.VarChar,12),
                                   new SqlParameter("@ChancelType",SqlDbType.Int,4), 
                                   new SqlParameter("@WidthHeigth",SqlDbType.NVarChar,50)};
            prams[0].Value = type;
            prams[1].Value = model.AdCategoryId;
            prams[2].Value = model.Name == null ? "" : model.Name;
            // Islock and ChancelType are sent as given, while null Name, Description and
            // WidthHeigth values are replaced by "".
            prams[3].Value = model.Islock;  
            prams[4].Value = model.Description == null ? "" : model.Description;                  
            prams[5].Value = model.ChancelType;
            prams[6].Value = model.WidthHeigth == null ? "" : model.WidthHeigth;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "cm_AdCategory_AddAndUpdateAndDel", prams);
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere)
        {
            SqlParameter[] prams = { 
                                     new SqlParameter("@Type",SqlDbType.Int,4), 
                                     new SqlParameter("@PageSize",SqlDbType.Int,4), 
                                     new SqlParameter("@PageIndex",SqlDbType.Int,4), 
                                     new SqlParameter("@RecordCount",SqlDbType.Int,4), 
                                     new SqlParameter("@where",SqlDbType.NVarChar,2000)};
            prams[0].Value = 2;
            prams[1].Value = PageSize;
            prams[2].Value = PageIndex;
            // @RecordCount is an input sent as 0, and no count is read back from it.
            prams[3].Value = 0;
            prams[4].Value = strWhere;
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "cm_AdCategoryPager", prams);
        }


        public M_AdCategory GetModel(int AdCategoryId)
        {
            SqlParameter[] prams = { 
                                   new SqlParameter("@Type",SqlDbType.Int,4), 
                                   new SqlParameter("@AdcateggoryId",SqlDbType.Int,4), 
                                   new SqlParameter("@PageIndex",SqlDbType.Int,4), 
                                   new SqlParameter("@PageSize",SqlDbType.Int,4), 
                                   new SqlParameter("@where",SqlDbType.NVarChar,2000)};
            prams[0].Value = 1;
            prams[1].Value = AdCategoryId;
            // Only @Type, @AdcateggoryId and @where get values. @PageIndex and @PageSize stay
            // unset.
            prams[4].Value = "";

            M_AdCategory AdCatMo = new M_AdCategory();
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "cm_AdCategory_GetModleByAdCateId", prams);
            AdCatMo.AdCategoryId = AdCategoryId;
            // Only the first row is used. An empty result returns null, even though AdCatMo is
            // already built.
            if (dt.Rows.Count > 0)
            {
                AdCatMo.Name = Convert.ToString(dt.Rows[0]["Name"]);
                // ChancelType and Islock are converted only when ClsCase.IsChageIt accepts the
                // column text, with the second argument passed as shown. Otherwise they keep the
                // model's defaults. Name, WidthHeigth and Description are copied directly, and a
                // DBNull becomes "".
                if (ClsCase.IsChageIt(Convert.ToString(dt.Rows[0]["ChancelType"]), "ChancelType"))
                AdCatMo.ChancelType = Convert.ToInt32(Convert.ToString(dt.Rows[0]["ChancelType"]));
                AdCatMo.WidthHeigth = Convert.ToString(dt.Rows[0]["WidthHeigth"]);
                if(ClsCase.IsChageIt(Convert.ToString(dt.Rows[0]["Islock"]),"WidthHeigth"))
                AdCatMo.Islock = Convert.ToInt32(Convert.ToString(dt.Rows[0]["Islock"]));
                AdCatMo.Description = Convert.ToString(dt.Rows[0]["Description"]);


                return AdCatMo;
            }
            return null;
        }

        public void Update(M_AdCategory model)
        {
            // Code 2 sends the full model, so fields the caller left unset go out as defaults or
            // "".
            ExcuteSet(2, model);
        }

        #endregion
        #endregion
    }
}
