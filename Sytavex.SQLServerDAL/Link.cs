/*
 * Stores, pages, loads and changes links through stored procedures on the
 * SqlHelper.ConnectionStringCms connection. Add and Update copy each M_Link field into a
 * SqlParameter by array index, and GetModel maps a result row back onto a new M_Link. GetList
 * hands paging values and a condition string to sp_Link_List and returns its DataSet as it comes.
 * Set passes an id and an integer type to sp_Link_set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:Link
    /// </summary>
    public class Link : ILink
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(M_Link model)
        {
            // Each index here is paired with an assignment below (0 = AdminId through 10 =
            // Checks). Inserting a parameter shifts every later index, so both lists must change
            // together.
            SqlParameter[] parameters = {
					new SqlParameter("@adminId", SqlDbType.Int,4),
					new SqlParameter("@linkName", SqlDbType.NVarChar),
					new SqlParameter("@linkUrl", SqlDbType.NVarChar),
					new SqlParameter("@linkLogo", SqlDbType.VarChar,255),
					new SqlParameter("@linkUrlCode", SqlDbType.VarChar,255),
					new SqlParameter("@linkTypeId", SqlDbType.NVarChar),
					new SqlParameter("@linkWeight", SqlDbType.NVarChar),
					new SqlParameter("@linkRemark", SqlDbType.NVarChar),
					new SqlParameter("@addTime", SqlDbType.DateTime,8),
					new SqlParameter("@siteId", SqlDbType.Int,4),
					new SqlParameter("@checks", SqlDbType.Bit,1)};

            parameters[0].Value = model.AdminId;
            parameters[1].Value = model.LinkName;
            parameters[2].Value = model.LinkUrl;
            parameters[3].Value = model.LinkLogo;
            parameters[4].Value = model.LinkUrlCode;
            parameters[5].Value = model.LinkTypeId;
            parameters[6].Value = model.LinkWeight;
            parameters[7].Value = model.LinkRemark;
            parameters[8].Value = model.AddTime;
            parameters[9].Value = model.SiteId;
            parameters[10].Value = model.Checks;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Link_Add", parameters);
        }

        /// <summary>
        /// 获取List列表
        /// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string whereString)
        {
            // PageSize and PageIndex go through as given. whereString goes through unchanged as
            // the @Condition text, so whatever builds it decides which rows sp_Link_List filters.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.NVarChar)};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = whereString;

            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Link_List", parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public M_Link GetModel(int LinkId)
        {
            SqlParameter[] parameters = { 
					new SqlParameter("@linkId", SqlDbType.Int,4)
};
            parameters[0].Value = LinkId;
            M_Link model = new M_Link();
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Link_Get", parameters);
            // Only the first row is used, and null is returned when sp_Link_Get finds nothing, so
            // callers must check for null.
            if (dt.Rows.Count > 0)
            {
                // LinkId comes from the argument, not from the result row.
                model.LinkId = LinkId;
                model.AdminId = Utils.ObjToInt(dt.Rows[0]["adminId"].ToString());
                // Text columns go through ToString, so a NULL column becomes an empty string
                // rather than null.
                model.LinkName = dt.Rows[0]["linkName"].ToString();
                model.LinkUrl = dt.Rows[0]["linkUrl"].ToString();
                model.LinkLogo = dt.Rows[0]["linkLogo"].ToString();
                model.LinkUrlCode = dt.Rows[0]["linkUrlCode"].ToString();
                model.LinkTypeId = dt.Rows[0]["linkTypeId"].ToString();
                model.LinkWeight = dt.Rows[0]["linkWeight"].ToString();
                model.LinkRemark = dt.Rows[0]["linkRemark"].ToString();
                // Unlike the text columns, a NULL addTime or checks makes Convert.ToDateTime or
                // Convert.ToBoolean throw, because DBNull cannot convert to those types.
                model.AddTime = Convert.ToDateTime(dt.Rows[0]["addTime"]);
                model.SiteId = Utils.ObjToInt(dt.Rows[0]["siteId"].ToString());
                model.Checks = Convert.ToBoolean(dt.Rows[0]["checks"]);

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 设置红-绿-等
        /// </summary>
        public void Set(int LinkId, int Type)
        {
            SqlParameter[] param ={
										  new SqlParameter("@linkId",SqlDbType.Int,4),
										  new SqlParameter("@Type",SqlDbType.Int,4)
								  };

            // Type is passed as a plain integer; what each value does is decided inside
            // sp_Link_set.
            param[0].Value = LinkId;
            param[1].Value = Type;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Link_set", param);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(M_Link model)
        {
            // The list starts with @id carrying LinkId, so every field sits one index higher than
            // in Add. For example, LinkName is parameters[1] in Add and parameters[2] here.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@adminId", SqlDbType.Int,4),
					new SqlParameter("@linkName", SqlDbType.NVarChar),
					new SqlParameter("@linkUrl", SqlDbType.NVarChar),
					new SqlParameter("@linkLogo", SqlDbType.VarChar,255),
					new SqlParameter("@linkUrlCode", SqlDbType.VarChar,255),
					new SqlParameter("@linkTypeId", SqlDbType.NVarChar),
					new SqlParameter("@linkWeight", SqlDbType.NVarChar),
					new SqlParameter("@linkRemark", SqlDbType.NVarChar),
					new SqlParameter("@addTime", SqlDbType.DateTime,8),
					new SqlParameter("@siteId", SqlDbType.Int,4),
					new SqlParameter("@checks", SqlDbType.Bit,1)};

            parameters[0].Value = model.LinkId;
            parameters[1].Value = model.AdminId;
            parameters[2].Value = model.LinkName;
            parameters[3].Value = model.LinkUrl;
            parameters[4].Value = model.LinkLogo;
            parameters[5].Value = model.LinkUrlCode;
            parameters[6].Value = model.LinkTypeId;
            parameters[7].Value = model.LinkWeight;
            parameters[8].Value = model.LinkRemark;
            parameters[9].Value = model.AddTime;
            parameters[10].Value = model.SiteId;
            parameters[11].Value = model.Checks;

            // The procedure receives every field, so any field left unset on the model is also
            // written.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_Link_Update", parameters);
        }

    }
}
