using System;

namespace Sytavex.Common
{
	/// <summary>
	/// 类型转换
	/// </summary>
	public class TypeConverter
	{
		/// <summary>
		/// 对象转为字符串，null转为空字符串
		/// </summary>
		public static string ObjectToString(object obj)
		{
			return Utils.ObjectToStr(obj);
		}

		/// <summary>
		/// 对象（如ExecuteScalar的结果）转为整数，不能转换时返回0
		/// </summary>
		public static int StrToInt(object expression)
		{
			return Utils.ObjToInt(expression);
		}

		/// <summary>
		/// 字符串转为时间，不能转换时返回当前时间
		/// </summary>
		public static DateTime StrToDateTime(string str)
		{
			return TypeParse.StrToDateTime(str);
		}
	}
}
