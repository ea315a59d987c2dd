using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_DownLoadServerData:实体类
	/// </summary>
	[Serializable]
	public class M_DownLoadServerData
	{
		public M_DownLoadServerData()
		{}
		#region Model
		private int _addby;
		private DateTime _adddate;
		private bool _canautobuild;
		private string _downloadserverkey;
		private string _downloadservername;
		private int _downserverid;
		private int _hits;
		private int _typeid;
		private int _updateby;
		private string _userid;
		public int AddBy
		{
			set{ _addby=value;}
			get{return _addby;}
		}
		public DateTime AddDate
		{
			set{ _adddate=value;}
			get{return _adddate;}
		}
		public bool CanAutoBuild
		{
			set{ _canautobuild=value;}
			get{return _canautobuild;}
		}
		public string DownLoadServerKey
		{
			set{ _downloadserverkey=value;}
			get{return _downloadserverkey;}
		}
		public string DownLoadServerName
		{
			set{ _downloadservername=value;}
			get{return _downloadservername;}
		}
		public int DownServerId
		{
			set{ _downserverid=value;}
			get{return _downserverid;}
		}
		public int Hits
		{
			set{ _hits=value;}
			get{return _hits;}
		}
		public int TypeId
		{
			set{ _typeid=value;}
			get{return _typeid;}
		}
		public int UpdateBy
		{
			set{ _updateby=value;}
			get{return _updateby;}
		}
		public string UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		#endregion Model

	}
}
