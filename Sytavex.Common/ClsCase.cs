namespace Sytavex.Common
{
	/// <summary>
	/// 判断
	/// </summary>
	public class ClsCase
	{
		/// <summary>
		/// 新值是否要取代旧值：newStr不为空且与oldStr不同
		/// </summary>
		public static bool IsChageIt(string newStr, string oldStr)
		{
			return !string.IsNullOrEmpty(newStr) && newStr != oldStr;
		}
	}
}
