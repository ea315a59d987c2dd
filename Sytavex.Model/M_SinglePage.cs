using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_SinglePage:实体类
	/// </summary>
	[Serializable]
	public class M_SinglePage
	{
		public M_SinglePage()
		{}
		#region Model
		private DateTime _admintime;
		private string _defaultpicurl;
		private string _singlefoot;
		private int _singleid;
		private string _singlesmallclass;
		private string _singlesmalltitle;
		private string _singletitle;
		private string _singletype;
		public DateTime AdminTime
		{
			set{ _admintime=value;}
			get{return _admintime;}
		}
		public string DefaultPicUrl
		{
			set{ _defaultpicurl=value;}
			get{return _defaultpicurl;}
		}
		public string SingleFoot
		{
			set{ _singlefoot=value;}
			get{return _singlefoot;}
		}
		public int SingleId
		{
			set{ _singleid=value;}
			get{return _singleid;}
		}
		public string SingleSmallClass
		{
			set{ _singlesmallclass=value;}
			get{return _singlesmallclass;}
		}
		public string SingleSmallTitle
		{
			set{ _singlesmalltitle=value;}
			get{return _singlesmalltitle;}
		}
		public string SingleTitle
		{
			set{ _singletitle=value;}
			get{return _singletitle;}
		}
		public string SingleType
		{
			set{ _singletype=value;}
			get{return _singletype;}
		}
		#endregion Model

	}
}
