using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_DownLoadServerType:实体类
	/// </summary>
	[Serializable]
	public class M_DownLoadServerType
	{
		public M_DownLoadServerType()
		{}
		#region Model
		private int _typeid;
		private string _typename;
		public int TypeId
		{
			set{ _typeid=value;}
			get{return _typeid;}
		}
		public string TypeName
		{
			set{ _typename=value;}
			get{return _typename;}
		}
		#endregion Model

	}
}
