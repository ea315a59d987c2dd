namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类所用的SqlHelper（同Sytavex.Conn.SQLServer.SqlHelper）
    /// </summary>
    public class SqlHelper : Sytavex.Conn.SQLServer.SqlHelper
    {
    }
}
