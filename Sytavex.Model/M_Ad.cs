using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Ad:实体类
	/// </summary>
	[Serializable]
	public class M_Ad
	{
		public M_Ad()
		{}
		#region Model
		private int _adcategoryid;
		private int _adid;
		private string _content;
		private int _createadminid;
		private DateTime _endtime;
		private string _name;
		private DateTime _pubdate;
		private string _url;
		private int _weight;
		public int AdCategoryid
		{
			set{ _adcategoryid=value;}
			get{return _adcategoryid;}
		}
		public int AdId
		{
			set{ _adid=value;}
			get{return _adid;}
		}
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int CreateAdminId
		{
			set{ _createadminid=value;}
			get{return _createadminid;}
		}
		public DateTime EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public DateTime PubDate
		{
			set{ _pubdate=value;}
			get{return _pubdate;}
		}
		public string Url
		{
			set{ _url=value;}
			get{return _url;}
		}
		public int Weight
		{
			set{ _weight=value;}
			get{return _weight;}
		}
		#endregion Model

	}
}
