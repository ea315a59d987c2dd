/*
 * Data access for single-page content records, with add, delete, fetch-one, update and paged-list
 * operations that each run one stored procedure against the CMS connection string through
 * SqlHelper. Every method builds a typed SqlParameter array, fills it from its arguments or an
 * M_SinglePage model by array index, and makes one database call. Add and Update send the same
 * seven content fields; Update also sends the id first. GetModel maps the first returned row back
 * onto a model, and GetList returns the procedure's DataSet as it comes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.Model;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
	public class SinglePage : ISinglePage
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Sytavex.Model.M_SinglePage model)
		{
			// The declared lengths set the sizes the procedure receives for each text field, so
			// they should be kept in line with the procedure's parameters if either changes.
			SqlParameter[] parameters = {
					new SqlParameter("@SingleType", SqlDbType.NVarChar,100),
					new SqlParameter("@SingleFoot", SqlDbType.NVarChar,50),
					new SqlParameter("@SingleSmallClass", SqlDbType.NVarChar,100),
					new SqlParameter("@SingleSmallTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@SingleTitle", SqlDbType.NVarChar,150),
					new SqlParameter("@DefaultPicUrl", SqlDbType.NVarChar,200),
					new SqlParameter("@AdminTime", SqlDbType.DateTime)};

			parameters[0].Value = model.SingleType;
			parameters[1].Value = model.SingleFoot;
			parameters[2].Value = model.SingleSmallClass;
			parameters[3].Value = model.SingleSmallTitle;
			parameters[4].Value = model.SingleTitle;
			parameters[5].Value = model.DefaultPicUrl;
			parameters[6].Value = model.AdminTime;
			// The procedure's first returned value becomes the method's result through
			// Convert.ToInt32, so Add depends on Proc_SinglePage_Add selecting a value that
			// converts to an integer.
			int result = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SinglePage_Add", parameters));
			return result;
		}

		/// <summary>
		/// 根据一个ID删除一条数据
		/// </summary>
		public void Delete(int SingleId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@SingleId", SqlDbType.Int,4)};
			parameters[0].Value = SingleId;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SinglePage_Delete", parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.Model.M_SinglePage GetModel(int SingleId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@SingleId", SqlDbType.Int,4)};
			parameters[0].Value = SingleId;
			// The model is created before the query, but it is only returned when a row exists;
			// otherwise the caller gets null and must check for it.
			Sytavex.Model.M_SinglePage model=new Sytavex.Model.M_SinglePage();
			DataSet ds=SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SinglePage_GetModel", parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				
				// Each field is read from the first row only and turned into a string with
				// ToString, so a database NULL arrives as an empty string rather than null.
				model.SingleType= ds.Tables[0].Rows[0]["SingleType"].ToString();	
				model.SingleFoot= ds.Tables[0].Rows[0]["SingleFoot"].ToString();	
				model.SingleSmallClass= ds.Tables[0].Rows[0]["SingleSmallClass"].ToString();	
				model.SingleSmallTitle= ds.Tables[0].Rows[0]["SingleSmallTitle"].ToString();	
				model.SingleTitle= ds.Tables[0].Rows[0]["SingleTitle"].ToString();	
				model.DefaultPicUrl= ds.Tables[0].Rows[0]["DefaultPicUrl"].ToString();	
				
				// The id is copied from the argument, not read from the row, so the result does
				// not depend on the procedure returning a SingleId column.
				model.SingleId = SingleId;
				// DBNull.ToString() gives an empty string, so a NULL AdminTime is skipped and the
				// model keeps its default value instead of making DateTime.Parse throw.
				if(ds.Tables[0].Rows[0]["AdminTime"].ToString()!="")
				{
					model.AdminTime=DateTime.Parse(ds.Tables[0].Rows[0]["AdminTime"].ToString());
				}
				
				
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 根据对象实体更新一条数据
		/// </summary>
		public void Update(Sytavex.Model.M_SinglePage model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@SingleId", SqlDbType.Int,4),
					new SqlParameter("@SingleType", SqlDbType.NVarChar,100),
					new SqlParameter("@SingleFoot", SqlDbType.NVarChar,50),
					new SqlParameter("@SingleSmallClass", SqlDbType.NVarChar,100),
					new SqlParameter("@SingleSmallTitle", SqlDbType.NVarChar,50),
					new SqlParameter("@SingleTitle", SqlDbType.NVarChar,150),
					new SqlParameter("@DefaultPicUrl", SqlDbType.NVarChar,200),
					new SqlParameter("@AdminTime", SqlDbType.DateTime)};
			// The value indexes here follow the declaration order above, with SingleId at 0, so
			// adding or reordering a parameter means shifting every index after it.
			parameters[0].Value = model.SingleId;
			parameters[1].Value = model.SingleType;
			parameters[2].Value = model.SingleFoot;
			parameters[3].Value = model.SingleSmallClass;
			parameters[4].Value = model.SingleSmallTitle;
			parameters[5].Value = model.SingleTitle;
			parameters[6].Value = model.DefaultPicUrl;
			parameters[7].Value = model.AdminTime;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SinglePage_Update", parameters);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int currPage, int pageSize)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@currPage", SqlDbType.Int,4),
					new SqlParameter("@pageSize", SqlDbType.Int,4)};
			parameters[0].Value = currPage;
			parameters[1].Value = pageSize;
			// Paging is done entirely by the procedure; currPage and pageSize are passed through
			// unchanged, with no range checks here.
			DataSet ds =  SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SinglePage_GetList", parameters);
			return ds;
		}
	}
}
