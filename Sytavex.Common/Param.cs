using System.Configuration;

namespace Sytavex.Common
{
	/// <summary>
	/// 系统参数
	/// </summary>
	public class Param
	{
		/// <summary>
		/// 数据库类型，数据访问层的程序集由它命名（appSettings: DataBaseType）
		/// </summary>
		public static string DataBaseType = ConfigurationManager.AppSettings["DataBaseType"];
	}
}
