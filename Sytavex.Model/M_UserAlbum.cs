using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserAlbum:实体类
	/// </summary>
	[Serializable]
	public class M_UserAlbum
	{
		public M_UserAlbum()
		{}
		#region Model
		private string _albumdes;
		private int _hitnums;
		private int _id;
		private string _islock;
		private string _lockcause;
		private string _showpath;
		private string _uaname;
		private int _uasort;
		private string _uatemplate;
		private int _userid;
		private string _username;
		public string AlbumDes
		{
			set{ _albumdes=value;}
			get{return _albumdes;}
		}
		public int HitNums
		{
			set{ _hitnums=value;}
			get{return _hitnums;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string IsLock
		{
			set{ _islock=value;}
			get{return _islock;}
		}
		public string LockCause
		{
			set{ _lockcause=value;}
			get{return _lockcause;}
		}
		public string ShowPath
		{
			set{ _showpath=value;}
			get{return _showpath;}
		}
		public string UAName
		{
			set{ _uaname=value;}
			get{return _uaname;}
		}
		public int UASort
		{
			set{ _uasort=value;}
			get{return _uasort;}
		}
		public string UATemplate
		{
			set{ _uatemplate=value;}
			get{return _uatemplate;}
		}
		public int UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		#endregion Model

	}
}
