namespace Sytavex.Common
{
	/// <summary>
	/// 模型字段值转换
	/// </summary>
	public class ModelConvert
	{
		/// <summary>
		/// 对象能否转为整数
		/// </summary>
		public static bool IsInt(object obj)
		{
			int val;
			return int.TryParse(Utils.ObjectToStr(obj), out val);
		}

		/// <summary>
		/// 对象转为整数，不能转换时返回0
		/// </summary>
		public static int ToInt(object obj)
		{
			return Utils.ObjToInt(obj);
		}

		/// <summary>
		/// 对象转为字符串，null转为空字符串
		/// </summary>
		public static string ToString(object obj)
		{
			return Utils.ObjectToStr(obj);
		}
	}
}
