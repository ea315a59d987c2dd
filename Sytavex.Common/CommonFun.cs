namespace Sytavex.Common
{
	/// <summary>
	/// 公共函数
	/// </summary>
	public class CommonFun
	{
		/// <summary>
		/// 对象转为字符串，null转为空字符串
		/// </summary>
		public static string ObjectToStr(object obj)
		{
			return Utils.ObjectToStr(obj);
		}

		/// <summary>
		/// 对象转为整数，不能转换时返回0
		/// </summary>
		public static int ObjectToInt(object obj)
		{
			return Utils.ObjToInt(obj);
		}
	}
}
