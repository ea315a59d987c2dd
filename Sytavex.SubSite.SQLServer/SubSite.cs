using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.SubSite.DAL;
using Sytavex.SubSite.Model;

namespace Sytavex.SubSite.SQLServer
{
	/// <summary>
	/// 数据访问类:M_SubSite（主站数据库）
	/// </summary>
	public class SubSite : ISubSite
	{
		/// <summary>
		/// 增加一条数据，返回新记录的Id
		/// </summary>
		public int Add(M_SubSite model)
		{
			SqlParameter[] parameters = GetParameters(model);
			parameters[0].Direction = ParameterDirection.Output;
			SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_Add", parameters);
			return Convert.ToInt32(parameters[0].Value);
		}

		/// <summary>
		/// 删除一条数据（在connStr所指的数据库上）
		/// </summary>
		public void Delete(int id, string connStr)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int, 4)};
			parameters[0].Value = id;
			SqlHelperHost.ExecuteNonQuery(connStr, CommandType.StoredProcedure, "proc_SubSite_Delete", parameters);
		}

		/// <summary>
		/// 绑定权限：分站的Permision
		/// </summary>
		public string GetPermision(int siteId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int, 4)};
			parameters[0].Value = siteId;
			return Convert.ToString(SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_GetPermision", parameters));
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public M_SubSite GetModel(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int, 4)};
			parameters[0].Value = id;
			return ToModel(SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_GetModel", parameters));
		}

		/// <summary>
		/// 按英文名得到一个对象实体
		/// </summary>
		public M_SubSite GetModel(string EnName)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@EnName", SqlDbType.NVarChar, 100)};
			parameters[0].Value = EnName;
			return ToModel(SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_GetModelByEnName", parameters));
		}

		/// <summary>
		/// 获得数据列表（分页，whereString为调用者给出的条件）
		/// </summary>
		public DataSet GetList(int pageSize, int pageIndex, string whereString)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@strWhere", SqlDbType.NVarChar, 2000)};
			parameters[0].Value = pageSize;
			parameters[1].Value = pageIndex;
			parameters[2].Value = whereString;
			return SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_GetList", parameters);
		}

		/// <summary>
		/// 所有分站
		/// </summary>
		public DataTable GetSubSiteInfo()
		{
			return SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_GetAll", null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(M_SubSite model)
		{
			SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "proc_SubSite_Update", GetParameters(model));
		}

		/// <summary>
		/// Add和Update的参数，[0]为Id
		/// </summary>
		private static SqlParameter[] GetParameters(M_SubSite model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int, 4),
					new SqlParameter("@Name", SqlDbType.NVarChar, 100),
					new SqlParameter("@DbServer", SqlDbType.NVarChar, 100),
					new SqlParameter("@DbUid", SqlDbType.NVarChar, 100),
					new SqlParameter("@DbPwd", SqlDbType.NVarChar, 100),
					new SqlParameter("@DbName", SqlDbType.NVarChar, 100),
					new SqlParameter("@FirstChar", SqlDbType.NVarChar, 10),
					new SqlParameter("@EnName", SqlDbType.NVarChar, 100),
					new SqlParameter("@CallName", SqlDbType.NVarChar, 100),
					new SqlParameter("@CallPass", SqlDbType.NVarChar, 100),
					new SqlParameter("@IsCreateModel", SqlDbType.Bit, 1),
					new SqlParameter("@Sort", SqlDbType.Int, 4),
					new SqlParameter("@Domain", SqlDbType.NVarChar, 200),
					new SqlParameter("@Permision", SqlDbType.NText),
					new SqlParameter("@LOGO", SqlDbType.NVarChar, 255),
					new SqlParameter("@Remark", SqlDbType.NVarChar, 500),
					new SqlParameter("@Status", SqlDbType.Int, 4),
					new SqlParameter("@AddTime", SqlDbType.DateTime),
					new SqlParameter("@OpenTime", SqlDbType.NVarChar, 50)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.DbServer;
			parameters[3].Value = model.DbUid;
			parameters[4].Value = model.DbPwd;
			parameters[5].Value = model.DbName;
			parameters[6].Value = model.FirstChar;
			parameters[7].Value = model.EnName;
			parameters[8].Value = model.CallName;
			parameters[9].Value = model.CallPass;
			parameters[10].Value = model.IsCreateModel;
			parameters[11].Value = model.Sort;
			parameters[12].Value = model.Domain;
			parameters[13].Value = model.Permision;
			parameters[14].Value = model.LOGO;
			parameters[15].Value = model.Remark;
			parameters[16].Value = model.Status;
			parameters[17].Value = model.AddTime;
			parameters[18].Value = model.OpenTime;
			return parameters;
		}

		/// <summary>
		/// 第一行转为实体，没有行时返回null
		/// </summary>
		private static M_SubSite ToModel(DataTable dt)
		{
			if (dt.Rows.Count == 0)
			{
				return null;
			}
			DataRow row = dt.Rows[0];
			M_SubSite model = new M_SubSite();
			model.Id = Convert.ToInt32(row["Id"]);
			model.Name = row["Name"].ToString();
			model.DbServer = row["DbServer"].ToString();
			model.DbUid = row["DbUid"].ToString();
			model.DbPwd = row["DbPwd"].ToString();
			model.DbName = row["DbName"].ToString();
			model.FirstChar = row["FirstChar"].ToString();
			model.EnName = row["EnName"].ToString();
			model.CallName = row["CallName"].ToString();
			model.CallPass = row["CallPass"].ToString();
			model.IsCreateModel = Convert.ToBoolean(row["IsCreateModel"]);
			model.Sort = Convert.ToInt32(row["Sort"]);
			model.Domain = row["Domain"].ToString();
			model.Permision = row["Permision"].ToString();
			model.LOGO = row["LOGO"].ToString();
			model.Remark = row["Remark"].ToString();
			model.Status = Convert.ToInt32(row["Status"]);
			if (row["AddTime"] != DBNull.Value)
			{
				model.AddTime = Convert.ToDateTime(row["AddTime"]);
			}
			model.OpenTime = row["OpenTime"].ToString();
			return model;
		}
	}
}
