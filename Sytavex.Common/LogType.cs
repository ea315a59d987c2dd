namespace Sytavex.Common
{
	/// <summary>
	/// 系统日志类型（存为整数）
	/// </summary>
	public enum LogType
	{
	}
}
