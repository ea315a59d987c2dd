using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_CollectionAddress:实体类
	/// </summary>
	[Serializable]
	public class M_CollectionAddress
	{
		public M_CollectionAddress()
		{}
		#region Model
		private string _address;
		private int _id;
		private bool _state;
		public string address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public bool state
		{
			set{ _state=value;}
			get{return _state;}
		}
		#endregion Model

	}
}
