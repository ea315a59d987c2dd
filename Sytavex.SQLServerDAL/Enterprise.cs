/*
 * Stores and reads company-profile entries for a user in the CMS database through stored
 * procedures. Writes go through SqlHelper and reads through SqlHelperHost, both using a
 * ConnectionStringCms string, and UpdateEnterPrise reuses the add procedure. Reads either map one
 * row into an M_Enterprise or return one page of rows plus a count taken from a second result set.
 */
using System.Data;
using Sytavex.Model;
using Sytavex.DALFactory;
using System.Data.SqlClient;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:M_Enterprise
    /// </summary>
    public partial class Enterprise : IEnterprise
    {
        #region /// <summary>
        /// 插入企业简介
        /// </summary>
        /// <param name="model"></param>
        public void AddEnterPrise(Sytavex.Model.M_Enterprise model)
        {
            // The model's Title is sent as @Name, and GetEnterpriseById reads it back from the
            // Name column, so the two names must stay paired.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar),
					new SqlParameter("@Word", SqlDbType.Text),
					new SqlParameter("@EnterPrisePic", SqlDbType.NVarChar),
					new SqlParameter("@PageId", SqlDbType.Int,4)
                                        };
            parameters[0].Value = model.ID;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.Title;
            parameters[3].Value = model.Word;
            parameters[4].Value = model.EnterPrisePic;
            parameters[5].Value = model.PageId;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_Enterprise_Add", parameters);
        }
        #endregion

        #region /// <summary>
        /// 修改企业简介
        /// </summary>
        /// <param name="model"></param>
        public void UpdateEnterPrise(Sytavex.Model.M_Enterprise model)
        {
            AddEnterPrise(model);
        }
        #endregion

        #region /// <summary>
        /// 删除企业简介
        /// </summary>
        /// <param name="idStr"></param>
        /// <param name="userId"></param>
        public void DeleteEnterprise(string idStr, int userId)
        {
            // idStr is sent unparsed as one string together with userId. Any splitting into
            // separate ids is left to the procedure.
            SqlParameter[] parameters = {
					new SqlParameter("@IDList", idStr),
					new SqlParameter("@UserId", userId)
                                        };

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "M_Enterprise_Delete", parameters); 
        }
        #endregion

        #region /// <summary>
        /// 根据ID得到企业简介
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="userId"></param>
        public Sytavex.Model.M_Enterprise GetEnterpriseById(int Id, int userId)
        {
            DataTable dt;
            Sytavex.Model.M_Enterprise model = null;
            
            SqlParameter[] parameters = {
					new SqlParameter("@ID", Id),
                                            new SqlParameter("@UserId", userId)
                                        };

            dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_Enterprise_GetEnterprisesById", parameters);

            // No row gives null; otherwise only the first row is used.
            if (dt.Rows.Count > 0)
            {
                model = new Sytavex.Model.M_Enterprise();
                // ID is copied from the argument rather than the row. UserId and PageId are not
                // read and keep their defaults.
                model.ID = Id;
                model.Title = CommonFun.ObjectToStr(dt.Rows[0]["Name"]);
                model.Word = CommonFun.ObjectToStr(dt.Rows[0]["Word"]);
                model.EnterPrisePic = CommonFun.ObjectToStr(dt.Rows[0]["EnterPrisePic"]);

                return model;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region /// <summary>
        /// 得到当前用户最近的企业简介分页
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        public DataTable GetEnterpriseByUserId(int userId, int pageIndex, int pageSize, ref int recordCount)
        {
            
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", userId),
					new SqlParameter("@PageIndex", pageIndex),
					new SqlParameter("@PageSize", pageSize)
                                        };

            DataSet ds;
            // The procedure must return two result sets: table 0 holds the requested page and
            // table 1 holds a count cell. Fewer tables, or an empty second table, make the
            // indexing below throw.
            ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "M_Enterprise_GetEnterprisesByUserId", parameters);

            // recordCount receives the first cell of table 1, which is separate from the rows in
            // table 0. For example, with pageSize 10 the page may hold 10 rows while this value is
            // 45.
            recordCount = CommonFun.ObjectToInt(ds.Tables[1].Rows[0][0]);

            DataTable dt = ds.Tables[0];
            return dt;
        }

        #endregion
    }
}
