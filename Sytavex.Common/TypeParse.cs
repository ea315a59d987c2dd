using System;

namespace Sytavex.Common
{
	/// <summary>
	/// 类型解析
	/// </summary>
	public class TypeParse
	{
		/// <summary>
		/// 字符串转为整数，不能转换时返回0
		/// </summary>
		public static int StrToInt(string str)
		{
			return Utils.StrToInt(str, 0);
		}

		/// <summary>
		/// 字符串转为时间，不能转换时返回当前时间
		/// </summary>
		public static DateTime StrToDateTime(string str)
		{
			DateTime val;
			return DateTime.TryParse(str, out val) ? val : DateTime.Now;
		}
	}
}
