using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Special:实体类
	/// </summary>
	[Serializable]
	public class M_Special
	{
		public M_Special()
		{}
		#region Model
		private int _chid;
		private bool _formlocalflag;
		private int _id;
		private bool _issystem;
		private string _metakeyword;
		private int _parentid;
		private string _scontent;
		private string _screatetime;
		private string _sdescript;
		private string _sfilepath;
		private string _sformlocal;
		private string _sformlocalurl;
		private string _sheadernews;
		private bool _sishtml;
		private bool _sislock;
		private bool _sispic;
		private int _sisshowarticle;
		private bool _sissystem;
		private string _skeyword;
		private string _sname;
		private string _sorder;
		private string _specialcname;
		private string _specialcontent;
		private string _spictureurl;
		private string _stempfile;
		public int Chid
		{
			set{ _chid=value;}
			get{return _chid;}
		}
		public bool FormLocalFlag
		{
			set{ _formlocalflag=value;}
			get{return _formlocalflag;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public bool IsSystem
		{
			set{ _issystem=value;}
			get{return _issystem;}
		}
		public string MetaKeyWord
		{
			set{ _metakeyword=value;}
			get{return _metakeyword;}
		}
		public int ParentID
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		public string SContent
		{
			set{ _scontent=value;}
			get{return _scontent;}
		}
		public string SCreateTime
		{
			set{ _screatetime=value;}
			get{return _screatetime;}
		}
		public string SDescript
		{
			set{ _sdescript=value;}
			get{return _sdescript;}
		}
		public string SFilePath
		{
			set{ _sfilepath=value;}
			get{return _sfilepath;}
		}
		public string Sformlocal
		{
			set{ _sformlocal=value;}
			get{return _sformlocal;}
		}
		public string Sformlocalurl
		{
			set{ _sformlocalurl=value;}
			get{return _sformlocalurl;}
		}
		public string SHeadernews
		{
			set{ _sheadernews=value;}
			get{return _sheadernews;}
		}
		public bool SIshtml
		{
			set{ _sishtml=value;}
			get{return _sishtml;}
		}
		public bool SIsLock
		{
			set{ _sislock=value;}
			get{return _sislock;}
		}
		public bool Sispic
		{
			set{ _sispic=value;}
			get{return _sispic;}
		}
		public int SIsShowarticle
		{
			set{ _sisshowarticle=value;}
			get{return _sisshowarticle;}
		}
		public bool SIsSystem
		{
			set{ _sissystem=value;}
			get{return _sissystem;}
		}
		public string SKeyWord
		{
			set{ _skeyword=value;}
			get{return _skeyword;}
		}
		public string SName
		{
			set{ _sname=value;}
			get{return _sname;}
		}
		public string SOrder
		{
			set{ _sorder=value;}
			get{return _sorder;}
		}
		public string SpecialCName
		{
			set{ _specialcname=value;}
			get{return _specialcname;}
		}
		public string SpecialContent
		{
			set{ _specialcontent=value;}
			get{return _specialcontent;}
		}
		public string Spictureurl
		{
			set{ _spictureurl=value;}
			get{return _spictureurl;}
		}
		public string STempFile
		{
			set{ _stempfile=value;}
			get{return _stempfile;}
		}
		#endregion Model

	}
}
