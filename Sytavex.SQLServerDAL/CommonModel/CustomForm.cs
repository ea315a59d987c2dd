/*
 * Reads and writes custom form records by calling stored procedures, mapping M_CustomForm
 * properties to named SqlParameters and back. Each method builds its parameter array and passes
 * it, with the CMS connection string, to a helper class. It then returns the scalar, table or
 * model that comes back. Overloads taking a siteId go through SqlHelperSubSite, which also
 * receives that id, and the rest use SqlHelper. GetAll(int) also uses SqlHelperHost when the id is
 * 0. The class holds no fields, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.Conn.SqlHelperSubSite;
using Sytavex.Conn.SqlHelperHost;

//路径 
using Sytavex.Model;    //实体类
using Sytavex.DALFactory;  //工厂类

namespace Sytavex.SQLServerDAL.CommonModel
{
    /// <summary>
    /// 自定义表单数据访问类
    /// </summary>
    public class CustomForm : ICustomForm 
    {
        /// <summary>
        /// 增加一个model
        /// </summary>
        /// <param name="model">Sytavex.Model.M_CustomForm类实例</param>
        /// <returns>新增表单的编号</returns>
        public int Add(Sytavex.Model.M_CustomForm model)
        {
            // These thirteen values match what Update sends, minus CustomFormModelId. Each
            // parameter name must match one declared by the stored procedure.
            SqlParameter[] paramList =
            {
                new SqlParameter("@CustomFormId",  model.CustomFormId),
                new SqlParameter("@FormName",  model.FormName),
                new SqlParameter("@FormDesc",  model.FormDesc),
                new SqlParameter("@SuccessPrompt",  model.SuccessPrompt),
                new SqlParameter("@ButtonName",  model.ButtonName),
                new SqlParameter("@NeedValidateCode",  model.NeedValidateCode),
                new SqlParameter("@StartTime",  model.StartTime),
                new SqlParameter("@EndTime",  model.EndTime),
                new SqlParameter("@limitUserId",  model.limitUserId),
                new SqlParameter("@limitNum",  model.limitNum),
                new SqlParameter("@NeedLogin",  model.NeedLogin),
                new SqlParameter("@isShowLimit",  model.isShowLimit),
                new SqlParameter("@IsShowVoteResult",  model.IsShowVoteResult)
            };

            // The procedure's scalar result is converted to int and returned as the new form's
            // number. A result that Convert.ToInt32 cannot turn into an int makes it throw.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_Add", paramList));
        }
        /// <summary>
        /// Same insert as Add(model), but it goes through SqlHelperSubSite with siteId. Unlike
        /// GetAll(int), a siteId of 0 gets no special handling here.
        /// </summary>
        public int Add(Sytavex.Model.M_CustomForm model,int siteId)
        {
            SqlParameter[] paramList =
            {
                new SqlParameter("@CustomFormId",  model.CustomFormId),
                new SqlParameter("@FormName",  model.FormName),
                new SqlParameter("@FormDesc",  model.FormDesc),
                new SqlParameter("@SuccessPrompt",  model.SuccessPrompt),
                new SqlParameter("@ButtonName",  model.ButtonName),
                new SqlParameter("@NeedValidateCode",  model.NeedValidateCode),
                new SqlParameter("@StartTime",  model.StartTime),
                new SqlParameter("@EndTime",  model.EndTime),
                 new SqlParameter("@limitUserId",  model.limitUserId),
                new SqlParameter("@limitNum",  model.limitNum),
                new SqlParameter("@NeedLogin",  model.NeedLogin),
                new SqlParameter("@isShowLimit",  model.isShowLimit),
                new SqlParameter("@IsShowVoteResult",  model.IsShowVoteResult)
            };

            // siteId goes between the procedure name and the parameter array in the
            // SqlHelperSubSite call.
            return Convert.ToInt32(SqlHelperSubSite.ExecuteScalar(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_Add", siteId,paramList));
        }

        //更新表单表数据
        public void AddTable(string TableName)
        {
            // Only the table name is sent, exactly as given, and the procedure decides what to
            // update for it.
            SqlParameter[] paramList =
            {
                new SqlParameter("@TableName",TableName)
            };
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomTable_Update", paramList);
        }
        /// <summary>
        /// Sub-site variant of AddTable. It sends the same single parameter and passes siteId to
        /// SqlHelperSubSite.
        /// </summary>
        public void AddTable(string TableName,int siteId)
        {
            SqlParameter[] paramList =
            {
                new SqlParameter("@TableName",TableName)
            };
            SqlHelperSubSite.ExecuteNonQuery(SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomTable_Update", siteId, paramList);
        }

        /// <summary>
        /// 根据一个ID删除记录
        /// </summary>
        /// <param name="CustomFormId">表单编号</param>
        public void Delete(int CustomFormId)
        {
            // Deletes by form number alone. The trailing comma in the initializer is legal C# and
            // adds no element.
            SqlParameter[] paramList =
            {
                new SqlParameter("@CustomFormId", CustomFormId),
            };
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_Del", paramList);
        }

        public DataTable GetAll()
        {
            // The procedure takes no parameters, so no parameter array is passed.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_GetAll");
            return dt;
        }

        public DataTable GetAll(int siteId)
        {
            DataTable dt;
            // A siteId of 0 selects the host helper, and any other value, negatives included, goes
            // to the sub-site helper. For example, GetAll(0) calls SqlHelperHost, while GetAll(3)
            // calls SqlHelperSubSite with 3. The empty SqlParameter array fills the helpers'
            // parameter argument without sending anything.
            if (siteId == 0)
                dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_GetAll", new SqlParameter[0]);
            else
                dt = SqlHelperSubSite.ExecuteTable(SqlHelperSubSite.ConnectionStringCms,CommandType.StoredProcedure,"P_CommonModel_CustomForm_GetAll",siteId, new SqlParameter[0]);
            return dt;
        }

        /// <summary>
        /// 获取表单提交数量
        /// </summary>
        public DataTable GetFormSubmitNum(string TableName, int UId)
        {
            // TableName and UId are passed through unchanged. The returned table holds whatever
            // the procedure selects, and an empty result is returned as is.
            SqlParameter[] paramList =
            {
                new SqlParameter("@TableName",TableName),
                new SqlParameter("@UId",UId)
            };
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_GetFormSubmit", paramList);
            return dt;
        }
       

        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="CustomFormId">表单编号</param>
        public Sytavex.Model.M_CustomForm GetModel( int CustomFormId)
        {
            // This parameter is declared as a 4-byte Int and its value is set afterwards. The
            // other methods instead let SqlParameter infer the type from the value.
            SqlParameter[] paramList =
            {
                new SqlParameter("@CustomFormId",SqlDbType.Int,4)
            };
            paramList[0].Value = CustomFormId;
            Sytavex.Model.M_CustomForm model = new Sytavex.Model.M_CustomForm();
            // Only the first table and its first row are read, and any further rows are ignored.
            // The dataset must contain Tables[0], and the result set must contain every column
            // named below, or the indexer throws.
            DataSet ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_Sel", paramList);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A database NULL arrives as DBNull, whose ToString() is empty. The empty-string
                // tests therefore skip NULL columns and leave the property as the new model had
                // it.
                if (ds.Tables[0].Rows[0]["CustomFormId"].ToString() != "")
                {
                    model.CustomFormId = Convert.ToInt32(ds.Tables[0].Rows[0]["CustomFormId"]);
                }
                if (ds.Tables[0].Rows[0]["CustomFormModelId"].ToString() != "")
                {
                    model.CustomFormModelId = Convert.ToInt32(ds.Tables[0].Rows[0]["CustomFormModelId"]);
                }
                // Text columns are copied with ToString(), so a NULL becomes an empty string
                // rather than null.
                model.FormName = ds.Tables[0].Rows[0]["FormName"].ToString();
                model.SuccessPrompt = ds.Tables[0].Rows[0]["SuccessPrompt"].ToString();
                model.ButtonName = ds.Tables[0].Rows[0]["ButtonName"].ToString();
                model.limitUserId = ds.Tables[0].Rows[0]["limitUserId"].ToString();
                if (ds.Tables[0].Rows[0]["isShowLimit"] != null && ds.Tables[0].Rows[0]["isShowLimit"].ToString() != "")
                {
                    // A bit column arrives as a bool, and Convert.ToInt32(true) gives 1. So a
                    // stored true sets true and false sets false. An int column holding 1 also
                    // gives true, and any other number gives false. The same pattern is repeated
                    // for NeedValidateCode, NeedLogin and IsShowVoteResult.
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["isShowLimit"]) == 1 || ds.Tables[0].Rows[0]["isShowLimit"].ToString().ToLower() == "true")
                        model.isShowLimit = true;
                    else
                        model.isShowLimit = false;
                }

                // The start and end times are assigned only when the column is not NULL. Otherwise
                // the model keeps whatever value it was constructed with.
                if (ds.Tables[0].Rows[0]["StartTime"].ToString()!="")
                {
                    model.StartTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["StartTime"]);
                }   
                if (ds.Tables[0].Rows[0]["EndTime"].ToString()!="")
                {
                model.EndTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["EndTime"]);
                }

                if (ds.Tables[0].Rows[0]["NeedValidateCode"] != null && ds.Tables[0].Rows[0]["NeedValidateCode"].ToString() != "")
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["NeedValidateCode"]) == 1 || ds.Tables[0].Rows[0]["NeedValidateCode"].ToString().ToLower() == "true")
                        model.NeedValidateCode = true;
                    else
                        model.NeedValidateCode = false;
                }
                           

                // limitNum follows the same NULL rule, so a missing limit leaves the property
                // untouched rather than setting it to 0.
                if (ds.Tables[0].Rows[0]["limitNum"].ToString() != "")
                {
                    model.limitNum = Convert.ToInt32(ds.Tables[0].Rows[0]["limitNum"]);
                }
                if (ds.Tables[0].Rows[0]["NeedLogin"] != null && ds.Tables[0].Rows[0]["NeedLogin"].ToString() != "")
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["NeedLogin"]) == 1 || ds.Tables[0].Rows[0]["NeedLogin"].ToString().ToLower() == "true")
                        model.NeedLogin = true;
                    else
                        model.NeedLogin = false;
                }
                if (ds.Tables[0].Rows[0]["IsShowVoteResult"] != null && ds.Tables[0].Rows[0]["IsShowVoteResult"].ToString() != "")
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[0]["IsShowVoteResult"]) == 1 || ds.Tables[0].Rows[0]["IsShowVoteResult"].ToString().ToLower() == "true")
                        model.IsShowVoteResult = true;
                    else
                        model.IsShowVoteResult = false;
                }
                model.FormDesc = ds.Tables[0].Rows[0]["FormDesc"].ToString();
                   
                return model;
            }
            else
            {
                // No matching row returns null rather than an empty model, so callers must check
                // the result before using it.
                return null;
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="model">一个M_CustomForm实体</param>
        public void Update(Sytavex.Model.M_CustomForm model)
        {
            // Sends the same values as Add, plus CustomFormModelId, which neither Add overload
            // sends.
            SqlParameter[] paramList =
            {
                new SqlParameter("@CustomFormId",  model.CustomFormId),
                new SqlParameter("@FormName",  model.FormName),
                new SqlParameter("@FormDesc",  model.FormDesc),
                new SqlParameter("@SuccessPrompt",  model.SuccessPrompt),
                new SqlParameter("@ButtonName",  model.ButtonName),
                new SqlParameter("@NeedValidateCode",  model.NeedValidateCode),
                new SqlParameter("@StartTime",  model.StartTime),
                new SqlParameter("@EndTime",  model.EndTime),
                new SqlParameter("@limitUserId",  model.limitUserId),
                new SqlParameter("@limitNum",  model.limitNum),
                new SqlParameter("@NeedLogin",  model.NeedLogin),
                new SqlParameter("@isShowLimit",  model.isShowLimit),
                new SqlParameter("@IsShowVoteResult",  model.IsShowVoteResult),
                new SqlParameter("@CustomFormModelId",  model.CustomFormModelId)
            };
            // Nothing is returned, so callers cannot tell from this method whether any row matched
            // CustomFormId.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "P_CommonModel_CustomForm_Update", paramList);
        }
    }
}
