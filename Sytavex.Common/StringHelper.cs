using System;

namespace Sytavex.Common
{
	/// <summary>
	/// 字符串操作
	/// </summary>
	public class StringHelper
	{
		/// <summary>
		/// str是否为strArray（逗号分隔）中的一项
		/// </summary>
		public static bool InArrayString(string str, string strArray)
		{
			return Array.IndexOf(strArray.Split(','), str) >= 0;
		}

		/// <summary>
		/// 字符串转为整数，不能转换时返回0
		/// </summary>
		public static int ToInt32(string str)
		{
			return Utils.StrToInt(str, 0);
		}
	}
}
