/*
 * Writes and reads download-address rows in the CMS database through stored procedures. Each call
 * builds its own SqlParameter array and hands it to SqlHelper with ConnectionStringCms. Add and
 * Update share one procedure, so inserts and edits are told apart only inside
 * D_DownloadAddress_Add, by values such as Id. The readers differ on empty results: GetAddressPath
 * and GetGroupAddresList give null, while GetInfoBySoftId returns whatever table the helper
 * produced.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:M_DownLoadAddress
    /// </summary>
    public partial class DownLoadAddress : IDownLoadAddress
    {




        #region  Method

        /// <summary>
        /// 添加一个Address
        /// </summary>
        /// <param name="model"></param>
        public void Add(Sytavex.Model.M_DownLoadAddress model)
        {

            // The assignments below fill these parameters by index, so adding or reordering an
            // entry here means shifting every index that follows.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@DownServerId", SqlDbType.Int,4),
					new SqlParameter("@TypeId", SqlDbType.Int,4),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@BrowseType" , SqlDbType.NVarChar),
					new SqlParameter("@AddressType" , SqlDbType.Int)
                                        };
            parameters[0].Value = model.Id;
            parameters[1].Value = model.DownServerId;
            parameters[2].Value = model.TypeId;
            parameters[3].Value = model.Title;
            parameters[4].Value = model.BrowseType;
            parameters[5].Value = model.AddressType ;



            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadAddress_Add", parameters);
        }
        /// <summary>
        /// 获得下级地址
        /// </summary>
        /// <returns></returns>
        public DataRow GetAddressPath(int addressId, int serverId)
        {
            // Parameters built from a name and a value take their SQL type from the .NET type, so
            // both are sent as int.
            SqlParameter[] paras = new SqlParameter[] { 
                new SqlParameter("@downServerId",serverId),
                new SqlParameter("@currentId",addressId)
            };
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadAddress_GetAddressPath", paras);
            // Only the first row is used and any further rows are dropped; no row gives null, so
            // callers must check for it.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        public DataTable GetGroupAddresList(int addressNum, int downLoadServerId)
        {
            SqlParameter[] parameters = new SqlParameter[] 
			{
                new SqlParameter("@addressNum", SqlDbType.Int),
                new SqlParameter("@downLoadServerId", SqlDbType.Int)
			};
            parameters[0].Value = addressNum;
            parameters[1].Value = downLoadServerId;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownLoadAddress_GetGroupList", parameters);
            
            // A null or empty result is turned into null, so callers test for null rather than for
            // zero rows.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            return dt;
        }


        public DataTable GetInfoBySoftId(int SoftId)
        {
            SqlParameter[] parameters = new SqlParameter[] 
			{
                new SqlParameter("@SoftId", SqlDbType.Int)
			};
            parameters[0].Value = SoftId;

            // Unlike GetGroupAddresList, no row check is made here: an empty result reaches the
            // caller as is.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownLoadAddress_GetListBySoftId", parameters);
        }




        /// <summary>
        /// 修改Address
        /// </summary>
        /// <param name="model"></param>
        public void Update(Sytavex.Model.M_DownLoadAddress model)
        {
            Add(model);//update也直接使用add方法 
        }
        #endregion  Method
    }
}
