using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_LoginAdmin:实体类（登录的管理员）
	/// </summary>
	[Serializable]
	public class M_LoginAdmin
	{
		public M_LoginAdmin()
		{}
		#region Model
		private int _userid;
		public int UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		#endregion Model

	}
}
