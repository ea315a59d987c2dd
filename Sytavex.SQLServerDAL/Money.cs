/*
 * Sends an amount for one member to the stored procedure QB_Users_UpdateValueOrMoney on the CMS
 * connection, and each method passes the same three parameters in the same order: the amount, the
 * member id and a fixed type code. The methods differ only in that code and in the amount's C#
 * type, so the procedure decides what the amount is applied to.
 */
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// Money 的摘要说明
	/// </summary>
	public class Money : IMoney
	{
		/// <summary>
		/// 增加会员的时间点
		/// </summary>
		/// <param name="Value">时间点</param>
		/// <param name="UserId">指定会员</param>
		public void ExpireTime(int Value, int UserId)
		{
			// The amount goes in @TimePoint, an NVarChar parameter, so the int reaches the
			// procedure as text; the other two methods use this slot the same way.
			SqlParameter[] parms = new SqlParameter[]{
                           new SqlParameter("@TimePoint", SqlDbType.NVarChar),
			               new SqlParameter("@UserId", SqlDbType.Int),
						   new SqlParameter("@TypeId", SqlDbType.Int)};
			parms[0].Value = Value;
			parms[1].Value = UserId;
			// Type code 3 is the only thing that separates this call from Integral (2) and
			// YellowBoy (1).
			parms[2].Value = 3;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Users_UpdateValueOrMoney", parms);
		}
		/// <summary>
		/// 增加会员的积分
		/// </summary>
		/// <param name="Value">积分值</param>
		/// <param name="UserId">指定会员</param>
		public void Integral(int Value, int UserId)
		{
            SqlParameter[] parms = new SqlParameter[]{
						   new SqlParameter("@TimePoint", SqlDbType.NVarChar),
			               new SqlParameter("@UserId", SqlDbType.Int),
						   new SqlParameter("@TypeId", SqlDbType.Int)};
			parms[0].Value = Value;
			parms[1].Value = UserId;
			parms[2].Value = 2;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Users_UpdateValueOrMoney", parms);
		}
		/// <summary>
		/// 增加黄豆
		/// </summary>
		/// <param name="Value">黄豆</param>
		/// <param name="UserId">指定会员</param>
		public void YellowBoy(decimal Value, int UserId)
		{
			SqlParameter[] parms = new SqlParameter[]{
							new SqlParameter("@TimePoint", SqlDbType.NVarChar),
			               new SqlParameter("@UserId", SqlDbType.Int),
						   new SqlParameter("@TypeId", SqlDbType.Int)};
			// The decimal lands in the same NVarChar slot, so the procedure receives its text
			// form, including any fractional digits.
			parms[0].Value = Value;
			parms[1].Value = UserId;
			parms[2].Value = 1;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "QB_Users_UpdateValueOrMoney", parms);
		}
	}
}
