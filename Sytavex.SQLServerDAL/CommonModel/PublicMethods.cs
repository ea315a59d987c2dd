using System.Data;

namespace Sytavex.SQLServerDAL.CommonModel
{
    /// <summary>
    /// 信息模型表的公共方法；dt为字段表，每行的ChineseName是一个列名，FieldValue是它的值
    /// </summary>
    public class PublicMethods
    {
        /// <summary>
        /// 信息模型表的列名列表，如 [a],[b]
        /// </summary>
        public static string GetInfoModelTableColumn(DataTable dt)
        {
            string column = "";
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                column = column + (j > 0 ? "," : "") + "[" + dt.Rows[j]["ChineseName"].ToString().Replace("]", "]]") + "]";
            }
            return column;
        }

        /// <summary>
        /// 添加记录时与列名对应的参数列表，如 @p0,@p1
        /// </summary>
        public static string AddInfoModelTableColumn(DataTable dt)
        {
            string param = "";
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                param = param + (j > 0 ? "," : "") + "@p" + j;
            }
            return param;
        }
    }
}
