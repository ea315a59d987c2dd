/*
 * Maps M_Dictionary records onto two stored procedures: reads go through Proc_M_Dictionary_Get and
 * writes through Proc_M_Dictionary_Set, with an integer @Type choosing the operation in each. Add,
 * Update and Delete pass 1, 2 and 3 to Set, while GetModel passes 1 and GetList passes 2 to Get.
 * The overloads taking siteid send reads to the host connection when siteid is 0 and to a sub-site
 * connection otherwise, but every write goes through SqlHelper's CMS connection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Sytavex.Model;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
	//M_Dictionary
	public class Dictionary:IDictionary
	{
		public int Add(M_Dictionary model)
		{
			// Type 1 is the only case where Set replaces the ExecuteNonQuery result with the
			// @IDENTITY output, so Add returns the new row's identity.
			return Set(1, model);
		}
		public int Delete(int id)
		{
			// Only Id identifies the row to delete; DicName is given an empty string because a
			// parameter whose Value is null is not sent at all.
			M_Dictionary model = new M_Dictionary();
			model.Id = id;
			model.DicName = "";
			return Set(3, model);
		}
		/// <summary>
		/// Callers use two shapes: type 1 with paging of -1 and a real id for a single row, or type
		/// 2 with id 0 plus paging and a filter for a list.
		/// </summary>
		private DataSet Get(int type, int pageSize, int pageIndex, string whereStr, int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@WhereStr",SqlDbType.NVarChar),
					new SqlParameter("@id", SqlDbType.Int,4)
					};
			parameters[0].Value = type;
			parameters[1].Value = pageSize;
			parameters[2].Value = pageIndex;
			parameters[3].Value = whereStr;
			parameters[4].Value = id;

			return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_M_Dictionary_Get", parameters);
		}
        private System.Data.DataSet Get(int type, int pageSize, int pageIndex, string whereStr, int id, int siteid)
        {
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4), new System.Data.SqlClient.SqlParameter("@PageSize", System.Data.SqlDbType.Int, 4), new System.Data.SqlClient.SqlParameter("@PageIndex", System.Data.SqlDbType.Int, 4), new System.Data.SqlClient.SqlParameter("@WhereStr", System.Data.SqlDbType.NVarChar), new System.Data.SqlClient.SqlParameter("@id", System.Data.SqlDbType.Int, 4) };
            parameters[0].Value = type;
            parameters[1].Value = pageSize;
            parameters[2].Value = pageIndex;
            parameters[3].Value = whereStr;
            parameters[4].Value = id;
            // Only siteid 0 selects the host database; any other value, negative included, is
            // handed to the sub-site helper as an extra argument.
            if (siteid == 0)
            {
                return Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteDataSet(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_M_Dictionary_Get", parameters);
            }
            return Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteDataSet(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, "Proc_M_Dictionary_Get", siteid, parameters);
        }
		public DataSet GetList(int pageSize, int pageIndex, string whereStr)
		{
			return Get(2, pageSize, pageIndex, whereStr, 0);
		}
        public System.Data.DataSet GetList(int pageSize, int pageIndex, string whereStr, int siteid)
        {
            return Get(2, pageSize, pageIndex, whereStr, 0, siteid);
        }
		public M_Dictionary GetModel(int id)
		{
			// Tables[0] requires the procedure to return at least one result set; an id with no
			// matching row gives Rows.Count 0 and the method returns null.
			DataTable dt = Get(1, -1, -1, "", id).Tables[0];
			M_Dictionary model = new M_Dictionary();
			if (dt.Rows.Count > 0) {
				model.Id = id;
				model.DicName = dt.Rows[0]["DicName"].ToString ();
				// Convert.ToInt32 throws if ParentId or Attribute comes back as DBNull.
				model.ParentId = Convert.ToInt32(dt.Rows[0]["ParentId"]);
				model.Attribute = Convert.ToInt32(dt.Rows[0]["Attribute"]);
                return model;
			}
			return null;
		}
        
        /// <summary>
        /// 单表获取实体
        /// </summary>
        public Sytavex.Model.M_Dictionary GetModel(int id, int siteid)
        {
            // Same row-to-model mapping as GetModel(int), but the database is chosen by siteid as
            // in the six-argument Get.
            DataTable dt = Get(1, -1, -1, "", id, siteid).Tables[0];
            M_Dictionary model = new M_Dictionary();
            if (dt.Rows.Count > 0)
            {
                model.Id = id;
                model.DicName = dt.Rows[0]["DicName"].ToString();
                model.ParentId = Convert.ToInt32(dt.Rows[0]["ParentId"]);
                model.Attribute = Convert.ToInt32(dt.Rows[0]["Attribute"]);
                return model;
            }
            return null;
        }
		private int Set(int type, M_Dictionary model)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Attribute", SqlDbType.Int,4),
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@DicName", SqlDbType.NVarChar),
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@IDENTITY", SqlDbType.Int,4)};

			parameters[0].Value = type;
			parameters[1].Value = model.Attribute;
			parameters[2].Value = model.ParentId;
			parameters[3].Value = model.DicName;
			parameters[4].Value = model.Id;
            // @IDENTITY starts at 0 and is marked Output so its value can be read back after
            // execution.
            parameters[5].Value = 0;
            parameters[5].Direction = ParameterDirection.Output;
            result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_M_Dictionary_Set", parameters);
            // For update and delete, result stays whatever SqlHelper.ExecuteNonQuery returned.
            if (type == 1)
			{
				result = Convert.ToInt32(parameters[5].Value);
			}
			return result;
		}

		public int Update(M_Dictionary model)
		{
			// Update needs model.Id set, since it is sent as @ID together with the other fields.
			return Set(2, model);
		}
	}
}
