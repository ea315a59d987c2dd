namespace Sytavex.Common
{
	/// <summary>
	/// 公共转换
	/// </summary>
	public class PubConstant
	{
		/// <summary>
		/// 对象（如ExecuteScalar的结果）转为整数，不能转换时返回0
		/// </summary>
		public static int ObjectToInt(object obj)
		{
			return Utils.ObjToInt(obj);
		}
	}
}
