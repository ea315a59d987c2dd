using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:会员表
	/// </summary>
	public class User : IUser
	{
		/// <summary>
		/// 得到会员数量
		/// </summary>
		/// <param name="groupId">会员组（0 表示全部）</param>
		/// <param name="siteId">站点（0 表示全部）</param>
		public int GetUserCount(int groupId, int siteId)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@GroupId", SqlDbType.Int,4),
					new SqlParameter("@SiteId", SqlDbType.Int,4)
			};
			parameters[0].Value = groupId;
			parameters[1].Value = siteId;
			return Convert.ToInt32(SqlHelperHost.ExecuteScalar(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_User_GetUserCount", parameters));
		}
	}
}
