using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserFavorite:实体类
	/// </summary>
	[Serializable]
	public class M_UserFavorite
	{
		public M_UserFavorite()
		{}
		#region Model
		private DateTime _createdate;
		private int _id;
		private string _urlname;
		private string _urlpath;
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string URLName
		{
			set{ _urlname=value;}
			get{return _urlname;}
		}
		public string URLPath
		{
			set{ _urlpath=value;}
			get{return _urlpath;}
		}
		#endregion Model

	}
}
