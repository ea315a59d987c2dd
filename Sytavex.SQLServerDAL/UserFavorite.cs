/*
 * Adds, removes and pages user favorites through three stored procedures on the CMS connection
 * string. Each method builds a fixed parameter array, sets its values by index and makes one
 * SqlHelperHost call. Nothing is kept between calls, so the methods can be called in any order.
 */
using System;
using Sytavex.DALFactory;
using System.Data.SqlClient;
using System.Data;
using Sytavex.Model;
using Sytavex.Conn.SqlHelperHost;
namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 用户收藏
    /// </summary>
    public class UserFavorite : IUserFavorite
    {


        #region IUserFavorite 成员
        /// <summary>
        /// 添加收藏信息
        /// </summary>
        /// <param name="model"></param>

        public void Add(M_UserFavorite model)
        {
            SqlParameter[] parms = new SqlParameter[]{

                 new SqlParameter("@id",SqlDbType.Int,4),
                 new SqlParameter("@URLName",SqlDbType.NVarChar),
                 new SqlParameter("@URLPath",SqlDbType.NVarChar),
                 new SqlParameter("@Hits",SqlDbType.DateTime),
                 new SqlParameter("@type",SqlDbType.Int,4)
            };
            // The @Hits parameter is declared as DateTime and receives model.CreateDate. @type is
            // not read from the model; it is set to 1 for every add.
            parms[0].Value = model.Id;
            parms[1].Value = model.URLName;
            parms[2].Value = model.URLPath;
            parms[3].Value = model.CreateDate;
            parms[4].Value = 1;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserFavorite_Add", parms);
        }
        /// <summary>
        /// 删除收藏信息
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            SqlParameter[] parms ={
                new SqlParameter("@id",SqlDbType.Int,4),
                new SqlParameter("@type",SqlDbType.Int,4)
                  };
            parms[0].Value = id;
            // Only the id is taken from the caller; @type is set to 2 for every delete.
            parms[1].Value = 2;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserFavorite_Delete", parms);
        }
        /// <summary>
        /// 查询收藏信息
        /// </summary>
        /// <param name="currPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="WhereStr"></param>
        /// <returns></returns>
        public DataSet GetList(int currPage, int pageSize, string WhereStr)
        {

            // @WhereStr has an explicit size of 100, so SqlClient truncates a longer filter string
            // to its first 100 characters before sending it. A 150-character filter, for example,
            // arrives as 100.
            SqlParameter[] parms ={
                new SqlParameter("@CurrentPage",SqlDbType.Int,4),
                new SqlParameter("@pageSize",SqlDbType.Int,4),
                new SqlParameter("@WhereStr",SqlDbType.NVarChar,100)
                  };
            parms[0].Value = currPage;
            parms[1].Value = pageSize;
            parms[2].Value = WhereStr;
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserFavorite_pager", parms);
            // The whole DataSet is returned, so the caller picks out whichever result tables
            // UserFavorite_pager produces.
            return ds;
        }

        #endregion
    }
}
