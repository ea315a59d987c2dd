using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_DownLoadAddress:实体类
	/// </summary>
	[Serializable]
	public class M_DownLoadAddress
	{
		public M_DownLoadAddress()
		{}
		#region Model
		private int _addresstype;
		private string _browsetype;
		private int _downserverid;
		private int _id;
		private string _title;
		private int _typeid;
		public int AddressType
		{
			set{ _addresstype=value;}
			get{return _addresstype;}
		}
		public string BrowseType
		{
			set{ _browsetype=value;}
			get{return _browsetype;}
		}
		public int DownServerId
		{
			set{ _downserverid=value;}
			get{return _downserverid;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public int TypeId
		{
			set{ _typeid=value;}
			get{return _typeid;}
		}
		#endregion Model

	}
}
