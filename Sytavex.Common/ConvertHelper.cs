using System.Net;

namespace Sytavex.Common
{
	/// <summary>
	/// 转换帮助类
	/// </summary>
	public class ConvertHelper
	{
		/// <summary>
		/// 字符串转为整数，不能转换时返回0
		/// </summary>
		public static int StrToInt(string str)
		{
			return Utils.StrToInt(str, 0);
		}

		/// <summary>
		/// 字符串转为整数，不能转换时返回defValue
		/// </summary>
		public static int StrToInt(string str, int defValue)
		{
			return Utils.StrToInt(str, defValue);
		}

		/// <summary>
		/// 存储的HTML编码文字还原为文本
		/// </summary>
		public static string ToText(string str)
		{
			return WebUtility.HtmlDecode(str);
		}
	}
}
