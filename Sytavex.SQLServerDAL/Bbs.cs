/*
 * Reads and writes forum member data in the bt_Members, bt_memberprofiles and bt_Groups tables
 * through SqlHelperBbs, using SqlHelperBbs.ConnectionStringCms for every query. AddDntUser depends
 * on the other two lookups: it takes the group from GetGroupId, inserts the member, then looks the
 * new row up with GetBbsUser to get the UserID for the profile insert. The member insert must
 * therefore finish before that lookup runs. GetBbsUser matches on both name and password, while
 * UpdateDntPassWord matches on name only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn.SQLServerBbs;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 论坛常用功能接口
    /// </summary>
    public class Bbs : IBbs
    {
        #region IBbs 成员

        /// <summary>
        /// 在线说服务端--添加用户
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">用密码</param>
        /// <param name="email">E-Mail</param>
        public void AddDntUser(string username, string password, string email)
        {
            StringBuilder builder = new StringBuilder();
            // Per_Page 100, Topic_Order 3, Re_Order 2, UserJF 0 and an empty Verifystr are fixed
            // literals in the SQL. Only the name, password, email and group are passed as
            // parameters.
            builder.Append("insert into bt_Members(DntUsername, DntPassword,Per_Page,Topic_Order,Re_Order,UserJF,Verifystr,CreateDate,EditDate,Email,UserGroupID) values (");
            // CreateDate and EditDate are both Utils.ConvertDateTimeInt of the current time,
            // written into the SQL text as numbers. Each value comes from its own DateTime.Now
            // call.
            builder.Append("@DntUsername, @DntPassword,100,3,2,0,''," + Utils.ConvertDateTimeInt(DateTime.Now).ToString() + "," + Utils.ConvertDateTimeInt(DateTime.Now).ToString() + ",@Email,@UserGroupID)");
            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@DntUsername",SqlDbType.NVarChar),
                    new SqlParameter("@DntPassword",SqlDbType.NVarChar),
                    new SqlParameter("@UserGroupID",SqlDbType.NVarChar),
                    new SqlParameter("@Email",SqlDbType.NVarChar)
                };
            paras[0].Value = username;
            paras[1].Value = password;
            // The default group is fetched by a separate query before the insert runs.
            paras[2].Value = this.GetGroupId();
            paras[3].Value = email;

            SqlHelperBbs.ExecuteNonQuery(SqlHelperBbs.ConnectionStringCms, CommandType.Text, builder.ToString(), paras);

            StringBuilder builder2 = new StringBuilder();
            builder2.Append("insert into bt_memberprofiles(UserID,Activation,CreateDate,EditDate,IsTwo) values(");
            // The profile row needs the new member's UserID. This reads it back by querying with
            // the same username and password just inserted, and uses the first matching row.
            builder2.Append(this.GetBbsUser(username, password)["UserID"].ToString() + ",1," + Utils.ConvertDateTimeInt(DateTime.Now).ToString() + "," + Utils.ConvertDateTimeInt(DateTime.Now).ToString() + ",'')");
            // An empty parameter array is passed because every value is already in the SQL text.
            // The two inserts are separate ExecuteNonQuery calls, so if this one fails, the
            // bt_Members row from the first insert remains.
            SqlHelperBbs.ExecuteNonQuery(SqlHelperBbs.ConnectionStringCms, CommandType.Text, builder2.ToString(), new SqlParameter[0]);
        }

        /// <summary>
        /// 获取论坛用户信息
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public DataRow GetBbsUser(string username, string password)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select * from bt_Members where DntUserName=@DntUserName ");
            builder.Append("and DntPassword=@DntPassword");
            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@DntUserName",SqlDbType.NVarChar),
                    new SqlParameter("@DntPassword",SqlDbType.NVarChar)
                };
            paras[0].Value = username;
            paras[1].Value = password;
            DataTable _dt = SqlHelperBbs.ExecuteTable(SqlHelperBbs.ConnectionStringCms, CommandType.Text, builder.ToString(), paras);
            // Both a null table and an empty table give null, so callers get null whenever no
            // member has this exact name and password. If several rows match, only the first is
            // returned.
            bool _blnExists = _dt != null && _dt.Rows.Count > 0;
            if (_blnExists)
            {
                return _dt.Rows[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 获取论坛默认用户组
        /// </summary>
        /// <returns></returns>
        public int GetGroupId()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Select GroupID From bt_Groups where IsDefault=1 ");
            DataTable _dt = SqlHelperBbs.ExecuteTable(SqlHelperBbs.ConnectionStringCms, CommandType.Text, builder.ToString(), new SqlParameter[0]);

            // Reads the first column of the first row, so at least one bt_Groups row with
            // IsDefault=1 is expected. If there are several, the one returned first is used. The
            // value is converted to int through its string form.
            return Convert.ToInt32(_dt.Rows[0][0].ToString());
        }

        /// <summary>
        /// 在线说服务端--修改用户密码
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        public void UpdateDntPassWord(string username, string password)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Update bt_Members set DntPassword =@DntPassword ");
            builder.Append("where DntUsername=@DntUsername");
            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@DntUsername",SqlDbType.NVarChar),
                    new SqlParameter("@DntPassword",SqlDbType.NVarChar)
                };
            paras[0].Value = username;
            paras[1].Value = password;
            // Every bt_Members row with this DntUsername gets the new password. An unknown name
            // affects no rows, and this method reports nothing either way.
            SqlHelperBbs.ExecuteNonQuery(SqlHelperBbs.ConnectionStringCms, CommandType.Text, builder.ToString(), paras);
        }

        #endregion
    }
}
