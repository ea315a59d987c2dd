using System.Text.RegularExpressions;

namespace Sytavex.Common
{
	/// <summary>
	/// 字符串处理
	/// </summary>
	public class StrHelper
	{
		/// <summary>
		/// 字符串长度，双字节字符（如汉字）算2
		/// </summary>
		public static int GetLength(string str)
		{
			int len = 0;
			foreach (char c in str)
			{
				len += c > 0xFF ? 2 : 1;
			}
			return len;
		}

		/// <summary>
		/// 去掉HTML标记
		/// </summary>
		public static string ClearCode(string str)
		{
			return Regex.Replace(str, "<[^>]*>", "");
		}
	}
}
