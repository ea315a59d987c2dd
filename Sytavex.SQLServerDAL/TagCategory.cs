/*
 * Runs the tag category stored procedures through SqlHelper on ConnectionStringCms, with parameter
 * types inferred from the values passed. Add, Update and Delete return nothing, and GetList
 * returns the procedure's table.
 */
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问：新闻分类[新闻分类]
    /// </summary>
    public class TagCategory : ITagCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Model.M_TagCategory model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TagCategoryTypeName", model.TagCategoryTypeName),
			        new SqlParameter("@Contents", model.Contents),
                    new SqlParameter("@DisplayIndex", model.DisplayIndex)	};

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_TagCategory_Add", parameters);
        }
        #region ITagCategory 成员

        public void Update(Model.M_TagCategory model)
        {
            // Passes the model straight to Add, so it runs Sp_TagCategory_Add with the same three
            // parameters and sends no category id.
            Add(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int tagCategoryId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TagCategoryId", tagCategoryId)};
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_TagCategory_Delete", parameters);
        }

        /// <summary>
        /// 检索满足指定条件的数据列表
        /// </summary>
        public DataTable GetList()
        {
            // No parameters are sent, so the procedure alone decides which rows come back and in
            // what order.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_TagCategory_GetList");
            
        }


        #endregion
    }
}
