using System.Data;
using System.Data.SqlClient;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 信息操作类
    /// </summary>
    public class InfoOper
    {
        /// <summary>
        /// 取得表中指定Id的记录，没有时返回null
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="id">记录Id</param>
        public DataRow GetInfo(string tableName, int id)
        {
            SqlParameter[] parameters = { new SqlParameter("@Id", SqlDbType.Int, 4) };
            parameters[0].Value = id;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, "select * from [" + tableName.Replace("]", "]]") + "] where Id=@Id", parameters);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
    }
}
