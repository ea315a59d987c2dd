/*
 * Maps M_PlanAssignMent records to stored procedures on the ConnectionStringCms database through
 * SqlHelperHost, with one procedure each for add, delete, paged list, single fetch and update.
 * Each method builds a positional SqlParameter array, fills it by index and passes it to the
 * helper, so the declared order and the index assignments must stay in step. GetModel turns the
 * first returned row back into a model, leaves members at their defaults when a column is empty,
 * and returns null when no row comes back.
 */
using System;
using System.Data;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.Model;
namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:PlanAssignMent
	/// </summary>
	public class PlanAssignMent:IPlanAssignMent
	{
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add( Sytavex.Model.M_PlanAssignMent model )
		{
			// Id is not sent here; the value Add returns comes from the procedure's scalar result.
			SqlParameter[] parameters = {
					new SqlParameter("@ADescription", SqlDbType.NVarChar,150),
					new SqlParameter("@CareerLevel", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.NVarChar,50),
					new SqlParameter("@Description", SqlDbType.NText),
					new SqlParameter("@PlanBeginDate", SqlDbType.DateTime),
					new SqlParameter("@PlanEndDate", SqlDbType.DateTime)};
			// Values are set by array index, so each index must match the parameter declared at
			// that position above; reordering either list silently sends values to the wrong
			// parameters.
			parameters[0].Value = model.ADescription;
			parameters[1].Value = model.CareerLevel;
			parameters[2].Value = model.DateFrom;
			parameters[3].Value = model.Description;
			parameters[4].Value = model.PlanBeginDate;
			parameters[5].Value = model.PlanEndDate;

			// Convert.ToInt32 gives 0 when the helper returns null and throws InvalidCastException
			// when it returns DBNull.
			int result = Convert.ToInt32(SqlHelperHost.ExecuteScalar( SqlHelperHost.ConnectionStringCms,CommandType.StoredProcedure, "procPlan_Assignment_Add", parameters));
			
				return result;
						
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
		    SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms,CommandType.StoredProcedure, "procPlan_Assignment_Delete", parameters);			
		}
		/// <summary>
		/// 得到数据列表
		/// </summary>
		public DataSet  GetList(int PageSize,int PageIndex)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageNumber", SqlDbType.Int)};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			// PageSize and PageIndex go to @pageSize and @pageNumber, and the procedure does the
			// paging; the DataSet is returned unmapped.
			return SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms,CommandType.StoredProcedure, "procPlan_Assignment_GetList", parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.Model.M_PlanAssignMent GetModel(int id)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			Sytavex.Model.M_PlanAssignMent model=new Sytavex.Model.M_PlanAssignMent();
			DataSet ds=SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms,CommandType.StoredProcedure, "procPlan_Assignment_GetModel", parameters);
			// Only the first row of the first table is read; with no rows the caller gets null
			// rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull column becomes an empty string through ToString, so these checks leave
				// the member at its default for both null and empty values.
				if(ds.Tables[0].Rows[0]["ADescription"]!=null && ds.Tables[0].Rows[0]["ADescription"].ToString()!="")
				{
					model.ADescription=ds.Tables[0].Rows[0]["ADescription"].ToString();
				}
				// CareerLevel has no such check, so a null or empty value makes int.Parse throw
				// FormatException.
				model.CareerLevel=int.Parse(ds.Tables[0].Rows[0]["CareerLevel"].ToString());
				if(ds.Tables[0].Rows[0]["DateFrom"]!=null && ds.Tables[0].Rows[0]["DateFrom"].ToString()!="")
				{
					model.DateFrom=ds.Tables[0].Rows[0]["DateFrom"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Description"]!=null && ds.Tables[0].Rows[0]["Description"].ToString()!="")
				{
					model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PlanBeginDate"]!=null && ds.Tables[0].Rows[0]["PlanBeginDate"].ToString()!="")
				{
					// The date passes through its string form and DateTime.Parse reads it back
					// using the current culture.
					model.PlanBeginDate=DateTime.Parse(ds.Tables[0].Rows[0]["PlanBeginDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PlanEndDate"]!=null && ds.Tables[0].Rows[0]["PlanEndDate"].ToString()!="")
				{
					model.PlanEndDate=DateTime.Parse(ds.Tables[0].Rows[0]["PlanEndDate"].ToString());
				}
                // Name is read here when non-empty, although Add and Update never send it.
                if (ds.Tables[0].Rows[0]["Name"].ToString() != "")
                {
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                }
				return model;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update( Sytavex.Model.M_PlanAssignMent model )
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@ADescription", SqlDbType.NVarChar,150),
					new SqlParameter("@CareerLevel", SqlDbType.Int,4),
					new SqlParameter("@DateFrom", SqlDbType.NVarChar,50),
					new SqlParameter("@Description", SqlDbType.NText),
					new SqlParameter("@PlanBeginDate", SqlDbType.DateTime),
					new SqlParameter("@PlanEndDate", SqlDbType.DateTime)};
			// Id comes first and picks the row; every other value sits one index later than in
			// Add.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ADescription;
			parameters[2].Value = model.CareerLevel;
			parameters[3].Value = model.DateFrom;
			parameters[4].Value = model.Description;
			parameters[5].Value = model.PlanBeginDate;
			parameters[6].Value = model.PlanEndDate;

			SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms,CommandType.StoredProcedure, "procPlan_Assignment_Update", parameters);
					
		}

		#endregion  BasicMethod
	}
}
