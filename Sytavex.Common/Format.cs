using System.Net;

namespace Sytavex.Common
{
	/// <summary>
	/// 格式处理
	/// </summary>
	public class Format
	{
		/// <summary>
		/// HTML解码
		/// </summary>
		public static string DeCode(string str)
		{
			return WebUtility.HtmlDecode(str);
		}
	}
}
