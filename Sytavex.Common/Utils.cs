using System;

namespace Sytavex.Common
{
	/// <summary>
	/// 常用转换方法
	/// </summary>
	public class Utils
	{
		/// <summary>
		/// 字符串转为整数，不能转换时返回defValue
		/// </summary>
		public static int StrToInt(string str, int defValue)
		{
			int val;
			return int.TryParse(str, out val) ? val : defValue;
		}

		/// <summary>
		/// 对象转为字符串，null转为空字符串
		/// </summary>
		public static string ObjectToStr(object obj)
		{
			return obj == null ? "" : obj.ToString();
		}

		/// <summary>
		/// 对象转为整数，不能转换时返回0
		/// </summary>
		public static int ObjToInt(object obj)
		{
			return StrToInt(ObjectToStr(obj), 0);
		}

		/// <summary>
		/// 时间转为Unix时间戳（自1970-01-01本地时间起的秒数）
		/// </summary>
		public static int ConvertDateTimeInt(DateTime time)
		{
			return (int)(time - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds;
		}
	}
}
