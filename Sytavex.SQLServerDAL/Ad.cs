/*
 * Stores and reads advertisement records through SQL Server stored procedures on the CMS
 * connection string. Add, Update and Delete all go through ExcuteSet, which fills one fixed
 * parameter set for the procedure cm_Ad_AddAndUpdateAndDel and passes the operation code 1, 2 or 3
 * in @Type. GetList pages through ads with cm_AdPager and returns the raw DataSet. GetModel reads
 * a single row and copies its columns onto a new M_Ad, returning null when no row comes back. The
 * class keeps no state between calls.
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
	/// 数据访问类:Ad
	/// </summary>
	public class Ad:IAd
	{
        #region IAd 成员

        public void Add(M_Ad model)
        {
            // Operation code 1 is sent with the whole model, including whatever AdId it carries.
            ExcuteSet(1, model);
        }

        public void Delete(int AdId)
        {
            // Delete has only an id, but ExcuteSet reads every field of the model, so a fresh M_Ad
            // supplies defaults for the rest and PubDate is given the current time so that
            // @PubDate carries a real date.
            M_Ad Da_model = new M_Ad();
            Da_model.AdId = AdId;
            Da_model.PubDate = DateTime.Now;
            this.ExcuteSet(3, Da_model);
        }

        /// <summary>
        /// Parameters are created in a fixed order and then filled by array index, so each prams[n]
        /// assignment below must stay paired with the parameter at position n. The type argument is
        /// 1 from Add, 2 from Update and 3 from Delete.
        /// </summary>
        private void ExcuteSet(int type, M_Ad model)
        {
            SqlParameter[] prams = { 
                                   new SqlParameter("@Type",SqlDbType.Int,4),                                     
                                   new SqlParameter("@AdId",SqlDbType.Int,4), 
                                   new SqlParameter("@Name",SqlDbType.VarChar,100), 
                                   new SqlParameter("@Url",SqlDbType.NVarChar), 
                                   new SqlParameter("@AdCategoryid",SqlDbType.Int,4),
                                   new SqlParameter("@Content",SqlDbType.NVarChar), 
                                   new SqlParameter("@PubDate",SqlDbType.DateTime), 
                                   new SqlParameter("@Weight",SqlDbType.Int,4), 
                                   new SqlParameter("@CreateAdminId",SqlDbType.Int,4)
                                   };
            prams[0].Value = type;
            prams[1].Value = model.AdId;
            prams[8].Value = model.CreateAdminId;
            prams[7].Value = model.Weight;
            prams[6].Value = model.PubDate;
            // Null strings are sent as "" rather than null, so Content, Url and Name always carry
            // a value to the procedure.
            prams[5].Value = model.Content == null ? "" : model.Content;
            prams[4].Value = model.AdCategoryid;
            prams[3].Value = model.Url == null ? "" : model.Url;
            prams[2].Value = model.Name == null ? "" : model.Name;
            // The procedure runs as a non-query, and nothing it returns is handed back to the
            // caller.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "cm_Ad_AddAndUpdateAndDel", prams);
        }

        public DataSet GetList(int PageSize, int PageIndex, string strWhere)
        {
            SqlParameter[] prams = { 
                                     new SqlParameter("@Type",SqlDbType.Int,4),
                                     new SqlParameter("@PageSize",SqlDbType.Int,4), 
                                     new SqlParameter("@PageIndex",SqlDbType.Int,4),
                                     new SqlParameter("@RecordCount",SqlDbType.Int,4),
                                     new SqlParameter("@where",SqlDbType.NVarChar)}; 
            prams[0].Value = 2;                                                              
            prams[1].Value = PageSize;                                                          
            prams[2].Value = PageIndex;                                                                                      
            // @RecordCount keeps the default Input direction, so any count the procedure works out
            // is not read back through it.
            prams[3].Value = 0;
            prams[4].Value = strWhere;
           return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "cm_AdPager", prams); 
        }


        public M_Ad GetModel(int AdId)
        {
            SqlParameter[] prams = { 
                                    new SqlParameter("@Type",SqlDbType.Int,4), 
                                    new SqlParameter("@AdId",SqlDbType.Int,4), 
                                    new SqlParameter("@AdCategoryid",SqlDbType.Int,4), 
                                    new SqlParameter("@PageIndex",SqlDbType.Int,4), 
                                    new SqlParameter("@where",SqlDbType.NVarChar)};
            prams[0].Value = 1;
            prams[1].Value = AdId;
            // Only @Type, @AdId and @where receive values. @AdCategoryid and @PageIndex are
            // declared but left without a Value.
            prams[4].Value = "";
            M_Ad AdMo = new M_Ad();
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "cm_Ad_GetModleByAdId", prams);
            AdMo.AdId = AdId;
            // Only the first row is read. With zero rows the method returns null, and the AdMo
            // built above is discarded.
            if (dt.Rows.Count > 0)
            {

                AdMo.Name = Convert.ToString(dt.Rows[0]["Name"]);
                AdMo.Url = Convert.ToString(dt.Rows[0]["Url"]);
                // Numeric and date columns are converted through their string form and only when a
                // check passes. ClsCase.IsChageIt gates AdCategoryid and PubDate, and non-empty
                // text gates Weight and CreateAdminId. For example, a DBNull Weight becomes ""
                // through Convert.ToString, is skipped, and Weight keeps the model's default.
                if (ClsCase.IsChageIt(Convert.ToString(dt.Rows[0]["AdCategoryid"]), "")) AdMo.AdCategoryid = Convert.ToInt32(Convert.ToString(dt.Rows[0]["AdCategoryid"]));
                AdMo.Content = Convert.ToString(dt.Rows[0]["Content"]);

                if (ClsCase.IsChageIt(Convert.ToString(dt.Rows[0]["PubDate"]), ""))
                {
                    AdMo.PubDate = Convert.ToDateTime(Convert.ToString(dt.Rows[0]["PubDate"]));
                }
                if (Convert.ToString(dt.Rows[0]["Weight"]) != "")
                {
                    AdMo.Weight = Convert.ToInt32(Convert.ToString(dt.Rows[0]["Weight"]));
                     
                }
                if (Convert.ToString(dt.Rows[0]["CreateAdminId"]) != "")
                {
                    AdMo.CreateAdminId = Convert.ToInt32(Convert.ToString(dt.Rows[0]["CreateAdminId"]));
                }
               
               return AdMo;                 
            }
            return null;
        }

        /// <summary>
        /// Every field of the model is sent with code 2, so any field the caller left unset goes
        /// out as its default, or as "" for a null string.
        /// </summary>
        public void Update(M_Ad model)
        {
            ExcuteSet(2, model);
        }

        #endregion

    }
}
