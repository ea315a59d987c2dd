/*
 * Gives user group database access through stored procedures on the CMS connection string. Delete
 * and the user count turn a scalar result into an int. Both admin group list overloads call
 * sp_AdminGroupList with @IsAdmin fixed to 1, and one of them also sends a site id.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.DALFactory;
using Sytavex.Model;

namespace Sytavex.SQLServerDAL
{
    public class Group:IGroup
    {
        /// <summary>
        /// 根据ID删除指定的用户组
        /// </summary>
        /// <param name="id">用户组ID</param>
        /// <returns>是否删除成功：1为成功，0为失败</returns>
        public int Delete(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id",SqlDbType.Int,4)
            };//参数定义
            parameters[0].Value = id;//参数赋值
            // Convert.ToInt32 turns a null scalar into 0, so a call with no result reads as 0.
            return Convert.ToInt32(SqlHelperCms.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_GroupDelete", parameters));
        }
        /// <summary>
        /// 获取管理员用户组列表
        /// 输出：数据源DataTable
        /// </summary>
        public DataTable GetAdminGroupList()
        {
            DataTable dt;
            SqlParameter[] parameters = {
                  new SqlParameter("@IsAdmin",SqlDbType.Int)
            };

            // @IsAdmin is fixed to 1, and no value for @SiteId is sent in this overload.
            parameters[0].Value = 1;
            dt = SqlHelperCms.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_AdminGroupList", parameters);
            return dt;
        }
        /// <summary>
        /// 获取管理员用户组列表
        /// </summary>
        /// <param name="siteId">站点Id</param>
        /// <returns>DataTable</returns>
        public DataTable GetAdminGroupList(int siteId)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@IsAdmin",SqlDbType.Int),
                new SqlParameter("@SiteId",SqlDbType.Int)
            };
            parameters[0].Value = 1;
            parameters[1].Value = siteId;
            return SqlHelperCms.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_AdminGroupList", parameters);
        }

        /// <summary>
        /// 获取指定用户组下管理员用户总数
        /// </summary>
        /// <param name="groupId">用户组ID</param>
        /// <returns>int</returns>
        public int GetAdminGroupUserCount(int groupId)
        {
            // This constructor infers the parameter type from the int value instead of declaring
            // it.
            SqlParameter[] parameters = {
                    new SqlParameter("@Gid",groupId)
            };
            // This call goes through SqlHelperHost.ExecuteScalar rather than SqlHelperCms, though
            // the connection string is the same.
            return Convert.ToInt32(SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "sp_AdminGroupUserTotal", parameters));
        }
    }
}
