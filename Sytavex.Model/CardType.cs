namespace Sytavex.Model
{
	/// <summary>
	/// 卡密类型
	/// </summary>
	public enum CardType
	{
		User = 0,
		SuperUser = 1
	}
}
