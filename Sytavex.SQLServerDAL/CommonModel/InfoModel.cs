/*
 * Reads and writes content-model definitions and the rows of each model's data table, using stored
 * procedures for the fixed operations and built SQL text for the per-model tables. Overloads that
 * take a siteId route the same call by that value: 0 goes through SqlHelperHost, and any other
 * value goes through SqlHelperSubSite, which is also given the siteId. Overloads without a siteId
 * always use SqlHelper. AddInfoModel and UpdateInfoModel take a DataTable of field rows, each
 * giving a column name in ChineseName and its value in FieldValue. After running the statement,
 * both pass that same table on to PublicMethods.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Sytavex.Conn.SqlHelperSubSite;

using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;			
namespace Sytavex.SQLServerDAL.CommonModel
{
	/// <summary>
	/// DAL:InfoModel
	/// </summary>
	public class InfoModel:IInfoModel
	{
		/// <summary>
		/// Inserts a model definition through M_CMS_Content_Model_Insert and returns the
		/// procedure's scalar result as an int; Convert.ToInt32 turns a null scalar into 0.
		/// </summary>
		public int Add(M_InfoModel model)
		{
            SqlParameter[] para = { 
									new SqlParameter("@ModelName",model.ModelName),
										new SqlParameter("@ModelDesc",model.ModelDesc),
										new SqlParameter("@TableName",model.TableName),
										new SqlParameter("@UploadPath",model.UploadPath),
										new SqlParameter("@SpaceSize",model.SpaceSize),
										new SqlParameter("@IsHtml",model.IsHtml),
										new SqlParameter("@ModelHtml",model.ModelHtml),
										new SqlParameter("@OrderID",model.OrderID),
										new SqlParameter("@SiteId",model.SiteId)	};
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Insert", para));
		}
        public int Add(M_InfoModel model, int siteId)
        {
            // A siteId of 0 means the host database; any other value is handed to the sub-site
            // helper.
            if (siteId == 0)
            {
                SqlParameter[] para = { 
									new SqlParameter("@ModelName",model.ModelName),
										new SqlParameter("@ModelDesc",model.ModelDesc),
										new SqlParameter("@TableName",model.TableName),
										new SqlParameter("@UploadPath",model.UploadPath),
										new SqlParameter("@SpaceSize",model.SpaceSize),
										new SqlParameter("@IsHtml",model.IsHtml),
										new SqlParameter("@ModelHtml",model.ModelHtml),
										new SqlParameter("@OrderID",model.OrderID),
										new SqlParameter("@SiteId",model.SiteId)	};
                return Convert.ToInt32(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteScalar(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure,"M_CMS_Content_Model_Insert", para));
            }
            else
            {
                SqlParameter[] para = { 
									new SqlParameter("@ModelName",model.ModelName),
										new SqlParameter("@ModelDesc",model.ModelDesc),
										new SqlParameter("@TableName",model.TableName),
										new SqlParameter("@UploadPath",model.UploadPath),
										new SqlParameter("@SpaceSize",model.SpaceSize),
										new SqlParameter("@IsHtml",model.IsHtml),
										new SqlParameter("@ModelHtml",model.ModelHtml),
										new SqlParameter("@OrderID",model.OrderID),
										new SqlParameter("@SiteId",model.SiteId)	};
                // The sub-site helper takes siteId as an extra argument before the parameters.
                return Convert.ToInt32(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteScalar(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Insert", siteId, para));
            }
        }
		/// <summary>
		/// Deletes one model definition by id; any row count or result from the procedure is
		/// ignored.
		/// </summary>
		public void Delete(int modelId)
		{
			    SqlParameter[] para={new SqlParameter("@ModelId",modelId)};
			    SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "M_CMS_Content_Model_Delete", para);
		}	


		/// <summary>
		/// Loads one model definition through M_CMS_Content_Model_Exist and maps only the first row
		/// returned; it returns null when the helper gives null or an empty table.
		/// </summary>
		public M_InfoModel GetModel(int modelId)
		{
			    SqlParameter[] para={new SqlParameter("@ModelId",modelId)};
			    DataTable dt=SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure,"M_CMS_Content_Model_Exist",para);
				if(dt!=null && dt.Rows.Count>0){
					DataRow dr=dt.Rows[0];
					M_InfoModel tempModel=new M_InfoModel();
					// The direct casts need non-null column values of matching types; a DBNull or
					// another type makes the cast throw instead of giving a default.
					tempModel.ModelId= (int)dr["ModelId"];
					tempModel.ModelName= dr["ModelName"].ToString();
					tempModel.ModelDesc= dr["ModelDesc"].ToString();
					tempModel.TableName= dr["TableName"].ToString();
					tempModel.UploadPath= dr["UploadPath"].ToString();
					tempModel.SpaceSize= dr["SpaceSize"].ToString();
					tempModel.OrderId=(int)dr["OrderId"];
					tempModel.SiteId=(int)dr["SiteId"];
					tempModel.CreateTime=(DateTime)dr["CreateTime"];
					tempModel.IsHtml=(bool)dr["IsHtml"];
					tempModel.ModelHtml=(bool)dr["ModelHtml"];
					return tempModel;
				}else{				   
					return null;
				}
		}

        /// <summary>
        /// Does the same mapping as GetModel(modelId), but picks the host or sub-site helper by
        /// siteId. It reads the order column under the name OrderID.
        /// </summary>
        public M_InfoModel GetModel(int modelId, int siteId)
        {
            SqlParameter[] para = { new SqlParameter("@ModelId", modelId) };
            DataTable dt;
            // siteId 0 reads from the host connection; otherwise the sub-site helper also receives
            // siteId.
            if (siteId == 0)
            {
                dt = Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteTable(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Exist", para);
            }
            else
            {
                dt = Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Exist", siteId, para);
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                M_InfoModel tempModel = new M_InfoModel();
                tempModel.ModelDesc = dr["ModelDesc"].ToString();
                tempModel.ModelHtml = (bool)dr["ModelHtml"];
                tempModel.IsHtml = (bool)dr["IsHtml"];
                tempModel.ModelId = (int)dr["ModelId"];
                tempModel.ModelName = dr["ModelName"].ToString();
                tempModel.SiteId = (int)dr["SiteId"];
                tempModel.SpaceSize = dr["SpaceSize"].ToString();
                tempModel.TableName = dr["TableName"].ToString();
                tempModel.UploadPath = dr["UploadPath"].ToString();
                tempModel.OrderId = (int)dr["OrderID"];
                tempModel.CreateTime = (DateTime)dr["CreateTime"];
                return tempModel;
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// Returns the model list table exactly as the procedure produces it, with no parameters.
		/// </summary>
		public DataTable GetList()
		{
			    return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "M_CMS_Content_Model_GetList");
		}
        /// <summary>
        /// Same list as GetList(), routed by siteId: 0 uses the host helper, and any other value
        /// uses the sub-site helper with siteId.
        /// </summary>
        public DataTable GetList(int siteId)
        {
            if (siteId == 0)
            {
                return Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteTable(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_GetList");
            }
            else
            {
                return Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_GetList", siteId);
            }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(M_InfoModel model)
		{
            // Update sends ModelId along with the fields that Add sends, so the row to change is
            // chosen by model.ModelId; the helper's int result is returned as it is.
            SqlParameter[] para = { 
									new SqlParameter("@ModelId",model.ModelId),
										new SqlParameter("@ModelName",model.ModelName),
										new SqlParameter("@ModelDesc",model.ModelDesc),
										new SqlParameter("@TableName",model.TableName),
										new SqlParameter("@UploadPath",model.UploadPath),
										new SqlParameter("@SpaceSize",model.SpaceSize),
										new SqlParameter("@IsHtml",model.IsHtml),
										new SqlParameter("@ModelHtml",model.ModelHtml),
										new SqlParameter("@OrderID",model.OrderID),
										new SqlParameter("@SiteId",model.SiteId)	};
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Update", para);
		}

        ///<summary>
        ///
        /// 添加只包含基础字段的数据表
        /// </summary>
        ///
        public void AddTable(string tableName,int ModelSort)
        {
			// ModelSort picks one of three table-creation procedures, and all of them receive only
			// @TableName. Any value other than 1, 2 or 3 runs nothing and throws nothing.
			SqlParameter[] para={new SqlParameter("@TableName",tableName)};
            if (ModelSort == 1)
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Product_Add_OldVersion", para);
            }
            else if (ModelSort == 2)
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_ProductTwo_Add", para);
            }
            else if (ModelSort == 3)
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_BasicContent_Add", para);
            }
        }
        /// <summary>
        /// Does the same ModelSort dispatch as AddTable(tableName, ModelSort), with each branch
        /// also split on siteId: 0 uses the host helper, and any other value uses the sub-site
        /// helper with siteId.
        /// </summary>
        public void AddTable(string tableName, int ModelSort, int siteId)
        {
            SqlParameter[] para = { new SqlParameter("@TableName", tableName) };
            // A ModelSort outside 1 to 3 falls through every branch, so no procedure runs on
            // either connection.
            if (ModelSort == 1)
            {
                if (siteId != 0)
                {
                    Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Product_Add_OldVersion", siteId, para);
                }
                else
                {
                    Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Product_Add_OldVersion", para);
                }
            }
            else if (ModelSort == 2)
            {
                if (siteId != 0)
                {
                    Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_ProductTwo_Add", siteId, para);
                }
                else
                {
                    Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_ProductTwo_Add", para);
                }
            }
            else if (ModelSort == 3)
            {
                if (siteId != 0)
                {
                    Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_BasicContent_Add", siteId, para);
                }
                else
                {
                    Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_BasicContent_Add", para);
                }
            }
        }
        /// <summary>
        /// Passes the table name and the filter text as parameters to
        /// M_CMS_Content_Model_GetInfoCount and converts its scalar to an int; a null scalar
        /// becomes 0.
        /// </summary>
        public int GetModelInfoCount(string tableName, string whereStr)
        {
            SqlParameter[] para = { new SqlParameter("@TableName", tableName), new SqlParameter("@whereStr", whereStr) };
            return System.Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_GetInfoCount", para));
        }
        public bool CheckTableValidate(string tableName)
        {
            SqlParameter[] para = { new SqlParameter("@TableName", tableName) };
            // The unboxing cast needs the procedure to return an int; a null scalar or another
            // numeric type throws here. The result is true only for exactly 1.
            int i = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_CheckTableValidate", para);
            return i == 1;
        }
        /// <summary>
        /// Does the same check as CheckTableValidate(tableName), with siteId choosing the host
        /// helper (0) or the sub-site helper (any other value).
        /// </summary>
        public bool CheckTableValidate(string tableName,int siteId)
        {
            int i;
            if (siteId == 0)
            {
                SqlParameter[] para = { new SqlParameter("@TableName", tableName) };
                i =(int)Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteScalar(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_CheckTableValidate", para);
            }
            else {
                SqlParameter[] para = { new SqlParameter("@TableName", tableName) };
                i = (int)Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteScalar(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_CheckTableValidate", siteId, para);
            }
            return i == 1;
        }
        /// <summary>
        /// Same pattern as CheckTableValidate, applied to an upload path: only a scalar of exactly
        /// 1 gives true.
        /// </summary>
        public bool CheckUploadPathValidate(string uploadPath)
        {
            SqlParameter[] para = { new SqlParameter("@UploadPath", uploadPath) };
            int i = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_CheckUploadPath", para);
            return i == 1;
        }

        /// <summary>
        /// Builds a two-table DataSet for one model, with its definition in a table named "Model"
        /// and its fields in a table named "Field". Callers find each table by these names.
        /// </summary>
        public DataSet ModelOut(string InModelId)
        {
            // The id is sent as an NVarChar string, not an int; the same parameter array is passed
            // to both procedures.
            SqlParameter[] para = { new SqlParameter("@ModelId", SqlDbType.NVarChar) };
            para[0].Value = InModelId;
            DataTable modelTable = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Out", para);
            // The names are set before the tables are copied, so each copy carries the name into
            // the DataSet.
            modelTable.TableName = "Model";
            DataTable fieldTable = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_OutField", para);
            fieldTable.TableName = "Field";
            DataSet ds = new DataSet();
            // Adding copies means the added tables belong to no other DataSet, which Tables.Add
            // requires.
            ds.Tables.Add(modelTable.Copy());
            ds.Tables.Add(fieldTable.Copy());
            return ds;
        }

		#region  添加信息模型的信息操作
        /// <summary>
        /// Returns true only when the procedure's scalar is exactly 1; the unboxing cast throws if
        /// it is null or not an int.
        /// </summary>
        public bool CheckExistsChannel(int modelId)
        {

            SqlParameter[] para = { new SqlParameter("@ModelId", modelId) };
            int i = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_CheckExistsChannel", para);
            return i == 1;
        }
        /// <summary>
        /// Returns the procedure's table for the model as it is, with no mapping.
        /// </summary>
        public DataTable GetTextType(int ModelId)
        {
            SqlParameter[] para ={
                                   new SqlParameter("@ModelId", ModelId)                                   
                               };
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_GetTypeChar", para);
            return dt;
        }
       /// <summary>
       /// Replaces the stored ModelHtml text of one model; nothing is returned.
       /// </summary>
       public  void UpdateModelHtml(int ModelId, string ModelHtml)
       {
           SqlParameter[] para ={
                                   new SqlParameter("@ModelHtml", ModelHtml),
                                   new SqlParameter("@ModelId", ModelId)                                   
                               };
           SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Update_ModelHtml", para);
       }
       /// <summary>
       /// Same update as UpdateModelHtml(ModelId, ModelHtml), with siteId 0 using the host helper
       /// and any other value using the sub-site helper with siteId.
       /// </summary>
       public void UpdateModelHtml(int ModelId, string ModelHtml,int siteId)
       {
           if (siteId == 0)
           {
                SqlParameter[] para ={
                                     new SqlParameter("@ModelHtml", ModelHtml),
                                     new SqlParameter("@ModelId", ModelId)                                   
                                 };
               Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Update_ModelHtml", para);
           }
           else {

               SqlParameter[] para ={
                                     new SqlParameter("@ModelHtml", ModelHtml),
                                     new SqlParameter("@ModelId", ModelId)                                   
                                 };
               Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "M_CMS_Content_Model_Update_ModelHtml", siteId,para);
           }
       }    
       public void UpdateInfoModel(System.Data.DataTable dt,string TableName)
       {
           string column = "";
           int j = 0;
           for (j = 0; j < dt.Rows.Count; j++)
           {
               // The "ID" row is kept out of the SET list because it only feeds the WHERE clause.
               if (dt.Rows[j]["ChineseName"].ToString() != "ID")
               {
                   if (j == dt.Rows.Count - 1)
                   {
                       column = column + "[" + EscapeIdentifier(dt.Rows[j]["ChineseName"].ToString()) + "]=@p" + j;
                   }
                   else
                   {
                       column = column + "[" + EscapeIdentifier(dt.Rows[j]["ChineseName"].ToString()) + "]=@p" + j + ",";
                   }
               }
           }
           // When the "ID" row is last, the row before it has already appended a comma, so the
           // trailing comma is trimmed here. For rows Title, ID, this turns "[Title]=@p0," into
           // "[Title]=@p0".
           column = column.TrimEnd(',');
           // Update
           StringBuilder strSql = new StringBuilder();
           strSql.Append("update [" + EscapeIdentifier(TableName) + "] set ");
           strSql.Append(column);
           strSql.Append(" where [ID]=@ID");
           // There is one parameter per row, including the ID row, so the array size and the row
           // indexes line up with the @pJ names built above.
           SqlParameter[] parameters = new SqlParameter[dt.Rows.Count];

           for (j = 0; j < dt.Rows.Count; j++)
           {                    
               string paramName = dt.Rows[j]["ChineseName"].ToString() == "ID" ? "@ID" : "@p" + j;
               parameters[j] = new SqlParameter(paramName, dt.Rows[j]["FieldValue"]);                        
           }
           // Column and table names are placed in the text through EscapeIdentifier; all values
           // travel only as parameters.
           SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString(), parameters);
           Sytavex.SQLServerDAL.CommonModel.PublicMethods.GetInfoModelTableColumn(dt);
           Sytavex.SQLServerDAL.CommonModel.PublicMethods.AddInfoModelTableColumn(dt);

       }
       public int AddInfoModel(System.Data.DataTable dt,string TableName)
        {
             string column = "";
             string param = "";
            int j = 0;
            for (j = 0; j < dt.Rows.Count; j++)
            {
                // The closing parenthesis and the identity select are added only on the last row,
                // so the statement is complete only when dt has at least one row.
                if (j == dt.Rows.Count - 1)
                {
                    column = column + "[" + EscapeIdentifier(dt.Rows[j]["ChineseName"].ToString()) + "]";
                    // @@IDENTITY returns the last identity value made in the session, and
                    // ExecuteScalar returns it as the first column of the first row.
                    param = param + " @p" + j + ");select @@IDENTITY";
                }
                else
                {
                    param = param + " @p" + j + ",";
                    column = column + "[" + EscapeIdentifier(dt.Rows[j]["ChineseName"].ToString()) + "],";
                }
            }
            // Insert
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [" + EscapeIdentifier(TableName) + "](");
            strSql.Append(column);
            strSql.Append(") values (");
            strSql.Append(param);
            SqlParameter[] parameters = new SqlParameter[dt.Rows.Count];

            for (j = 0; j < dt.Rows.Count; j++)
            {                    
                // Parameter names use the row index, so they match the @pJ placeholders in the
                // values list one for one.
                parameters[j] = new SqlParameter("@p" + j, dt.Rows[j]["FieldValue"]);                        
            }
            // Convert.ToInt32 handles the numeric type that @@IDENTITY returns; a direct (int)
            // cast would not unbox it.
            int newId = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString(), parameters));
            Sytavex.SQLServerDAL.CommonModel.PublicMethods.GetInfoModelTableColumn(dt);
            Sytavex.SQLServerDAL.CommonModel.PublicMethods.AddInfoModelTableColumn(dt);
            return newId;
        }

        /// <summary>
        /// Doubles each ']' so the name stays inside one bracket-delimited identifier. For example,
        /// "a]b" becomes "[a]]b]" once it is wrapped. A null name becomes an empty string.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? "" : name.Replace("]", "]]");
        }
		
		#endregion
    }
}
