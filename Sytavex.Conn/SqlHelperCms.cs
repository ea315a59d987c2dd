namespace Sytavex.Conn.SqlHelperHost
{
	/// <summary>
	/// 同SqlHelper（连接字符串由调用者给出）
	/// </summary>
	public class SqlHelperCms : Sytavex.Conn.SQLServer.SqlHelper
	{
	}
}
