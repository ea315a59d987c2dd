namespace Sytavex.Common
{
	/// <summary>
	/// 数据转换
	/// </summary>
	public class DataConvert
	{
		/// <summary>
		/// 对象转为字符串，null转为空字符串
		/// </summary>
		public static string CStr(object obj)
		{
			return Utils.ObjectToStr(obj);
		}

		/// <summary>
		/// 字符串转为整数，不能转换时返回0
		/// </summary>
		public static int CInt(string str)
		{
			return Utils.StrToInt(str, 0);
		}
	}
}
