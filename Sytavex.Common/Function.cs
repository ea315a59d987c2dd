using System.Configuration;

namespace Sytavex.Common
{
	/// <summary>
	/// 公共函数
	/// </summary>
	public class Function
	{
		/// <summary>
		/// 数据表前缀（appSettings: TablePrefix，未设置时为空）
		/// </summary>
		private static string TablePrefix = ConfigurationManager.AppSettings["TablePrefix"] ?? "";

		/// <summary>
		/// 加上数据表前缀
		/// </summary>
		public static string GetStrForPrefix(string str)
		{
			return TablePrefix + str;
		}
	}
}
