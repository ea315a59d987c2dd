using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Notice:实体类
	/// </summary>
	[Serializable]
	public class M_Notice
	{
		public M_Notice()
		{}
		#region Model
		private string _att;
		private DateTime _attsavepath;
		private int _attsource;
		private string _author;
		private DateTime _dateandtime;
		private int _description;
		private string _isstate;
		private int _keywords;
		private string _lm_text;
		private int _noticeid;
		private string _title;
		private int _typeid;
		private int _userid;
		private string _username;
		public string Att
		{
			set{ _att=value;}
			get{return _att;}
		}
		public DateTime AttSavePath
		{
			set{ _attsavepath=value;}
			get{return _attsavepath;}
		}
		public int AttSource
		{
			set{ _attsource=value;}
			get{return _attsource;}
		}
		public string Author
		{
			set{ _author=value;}
			get{return _author;}
		}
		public DateTime DateAndTime
		{
			set{ _dateandtime=value;}
			get{return _dateandtime;}
		}
		public int Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public string IsState
		{
			set{ _isstate=value;}
			get{return _isstate;}
		}
		public int Keywords
		{
			set{ _keywords=value;}
			get{return _keywords;}
		}
		public string lm_Text
		{
			set{ _lm_text=value;}
			get{return _lm_text;}
		}
		public int NoticeId
		{
			set{ _noticeid=value;}
			get{return _noticeid;}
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
