/*
 * Calls the tag stored procedures through SqlHelper on ConnectionStringCms, building each
 * parameter from a value so that SqlClient infers its type. Add reports success as a bool, while
 * AddTagStr and GetList return procedure results. The other methods run their procedure and ignore
 * the outcome. GetList returns one page and reports a count through its ref argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问：Tag[推荐Tag]
    /// </summary>
    public class Tag : ITag
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Model.M_Tag model)
        {
            // A null string in the model leaves the parameter's Value null, which SqlClient treats
            // as not supplied rather than as SQL NULL.
            SqlParameter[] parameters = {
					new SqlParameter("@TagName", model.TagName),
			        new SqlParameter("@TagCategoryId", model.TagCategoryId),
                    new SqlParameter("@UId", model.UId),
			        new SqlParameter("@UName", model.UName)};

            // Returns true only when ExecuteNonQuery returns exactly 1; zero or several affected
            // rows both give false.
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Tag_Add", parameters) == 1;
        }

        /// <summary>
        /// 增加一条Tag关键词,自动处理关键词及其所属栏目上级栏目逗号隔开
        /// </summary>
        public DataRow AddTagStr(string tagNameStr, int modelType, int uId, string uName)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TagNameStr", tagNameStr),
			        new SqlParameter("@ModelType",modelType),
                    new SqlParameter("@UId", uId),
			        new SqlParameter("@UName", uName)};

            // The whole comma-separated string is passed in a single parameter; no splitting
            // happens on this side.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Tag_AddTagStr", parameters);
            if (dt.Rows.Count > 0)
            {
                // Only the first result row is returned, and an empty result gives null.
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 所有isShow=false的关键字设为isShow为true
        /// </summary>
        public void ClearSearchCount()
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Tag_ClearSearchCount");
        }

        /// <summary>
        /// Tag减少searchCount次数,大于0设置为0
        /// </summary>
        public void Delete(int searchCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@SearchCount", searchCount)       };

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Tag_Delete", parameters);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataTable GetList(int currPage, int pageSize, ref int recordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CurrPage", currPage),
					new SqlParameter("@PageSize", pageSize),
					new SqlParameter("@RecordCount",SqlDbType.BigInt)        };
            // Marking @RecordCount as output-only means it sends no value, and its value is read
            // back after the call.
            parameters[2].Direction = ParameterDirection.Output;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Tag_GetListLimitPages", parameters);
            // The value is read after ExecuteTable returns, once the procedure has set it.
            // Convert.ToInt32 throws OverflowException if the BigInt is above Int32 range, for
            // example 3000000000.
            recordCount = Convert.ToInt32(parameters[2].Value);
            return dt;
        }

        /// <summary>
        /// 设置搜索次数，传进来的数据+10
        /// </summary>
        public void SetTagSearchCount(string tagName, int modelType)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TagName", tagName),
			        new SqlParameter("@ModelType", modelType) };

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Tag_SetSearchCount", parameters);
        }
    }
}
