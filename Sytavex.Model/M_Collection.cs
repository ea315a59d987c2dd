using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Collection:实体类
	/// </summary>
	[Serializable]
	public class M_Collection
	{
		public M_Collection()
		{}
		#region Model
		private string _collallurl;
		private string _collauthor;
		private string _collcontent;
		private string _colldescribe;
		private string _collendurl;
		private string _collmessage;
		private string _collsource;
		private string _collstarturl;
		private string _colltitle;
		private int _colltype;
		private string _collxmlurl;
		private string _complexityfilterrule;
		private string _contentcharset;
		private string _contentdel;
		private string _contentend;
		private string _contentfilter;
		private string _contentstart;
		private string _html;
		private int _id;
		private string _listendcode;
		private string _specialid;
		private int _state;
		private string _webcharset;
		public string CollAllUrl
		{
			set{ _collallurl=value;}
			get{return _collallurl;}
		}
		public string CollAuthor
		{
			set{ _collauthor=value;}
			get{return _collauthor;}
		}
		public string CollContent
		{
			set{ _collcontent=value;}
			get{return _collcontent;}
		}
		public string CollDescribe
		{
			set{ _colldescribe=value;}
			get{return _colldescribe;}
		}
		public string CollEndUrl
		{
			set{ _collendurl=value;}
			get{return _collendurl;}
		}
		public string CollMessage
		{
			set{ _collmessage=value;}
			get{return _collmessage;}
		}
		public string CollSource
		{
			set{ _collsource=value;}
			get{return _collsource;}
		}
		public string CollStartUrl
		{
			set{ _collstarturl=value;}
			get{return _collstarturl;}
		}
		public string CollTitle
		{
			set{ _colltitle=value;}
			get{return _colltitle;}
		}
		public int CollType
		{
			set{ _colltype=value;}
			get{return _colltype;}
		}
		public string CollxmlUrl
		{
			set{ _collxmlurl=value;}
			get{return _collxmlurl;}
		}
		public string ComplexityFilterRule
		{
			set{ _complexityfilterrule=value;}
			get{return _complexityfilterrule;}
		}
		public string ContentCharset
		{
			set{ _contentcharset=value;}
			get{return _contentcharset;}
		}
		public string ContentDel
		{
			set{ _contentdel=value;}
			get{return _contentdel;}
		}
		public string ContentEnd
		{
			set{ _contentend=value;}
			get{return _contentend;}
		}
		public string ContentFilter
		{
			set{ _contentfilter=value;}
			get{return _contentfilter;}
		}
		public string ContentStart
		{
			set{ _contentstart=value;}
			get{return _contentstart;}
		}
		public string HTML
		{
			set{ _html=value;}
			get{return _html;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ListEndCode
		{
			set{ _listendcode=value;}
			get{return _listendcode;}
		}
		public string SpecialId
		{
			set{ _specialid=value;}
			get{return _specialid;}
		}
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public string WebCharSet
		{
			set{ _webcharset=value;}
			get{return _webcharset;}
		}
		#endregion Model

	}
}
