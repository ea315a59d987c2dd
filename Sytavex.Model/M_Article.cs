using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Article:实体类
	/// </summary>
	[Serializable]
	public class M_Article
	{
		public M_Article()
		{}
		#region Model
		private DateTime _addtime;
		private int _adduserid;
		private int _alsoviewcount;
		private int _articletype;
		private string _author;
		private int _badcount;
		private string _barlogincontrol;
		private int _classid;
		private int _commentcount;
		private string _content;
		private int _copyfrom;
		private int _customurl;
		private DateTime _expiretime;
		private string _file1url;
		private string _file2url;
		private string _flash;
		private int _goodcount;
		private int _guestbookid;
		private string _headerfont;
		private int _id;
		private string _imgurl;
		private string _ipadd;
		private int _irregularid;
		private bool _isautothumb;
		private bool _iscomment;
		private bool _isgood;
		private bool _isimg;
		private bool _isinfo;
		private bool _isred;
		private bool _isrewrite;
		private bool _issettitle;
		private bool _istop;
		private int _keywords;
		private string _linkurl;
		private string _morenewsids;
		private string _picdescriptions;
		private string _picurls;
		private string _readpoint;
		private string _remark;
		private int _rssed;
		private string _siteid;
		private bool _status;
		private string _tagidstr;
		private string _templatetype;
		private string _title;
		private string _titlefontcolor;
		private int _titlefonttype;
		private DateTime _updatetime;
		private int _usercateid;
		private int _viewcount;
		private int _votecount;
		private string _voteid;
		private string _zhaiyao;
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int AddUserId
		{
			set{ _adduserid=value;}
			get{return _adduserid;}
		}
		public int AlsoViewCount
		{
			set{ _alsoviewcount=value;}
			get{return _alsoviewcount;}
		}
		public int ArticleType
		{
			set{ _articletype=value;}
			get{return _articletype;}
		}
		public string Author
		{
			set{ _author=value;}
			get{return _author;}
		}
		public int BadCount
		{
			set{ _badcount=value;}
			get{return _badcount;}
		}
		public string BarLoginControl
		{
			set{ _barlogincontrol=value;}
			get{return _barlogincontrol;}
		}
		public int ClassId
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		public int CommentCount
		{
			set{ _commentcount=value;}
			get{return _commentcount;}
		}
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int Copyfrom
		{
			set{ _copyfrom=value;}
			get{return _copyfrom;}
		}
		public int CustomUrl
		{
			set{ _customurl=value;}
			get{return _customurl;}
		}
		public DateTime ExpireTime
		{
			set{ _expiretime=value;}
			get{return _expiretime;}
		}
		public string File1Url
		{
			set{ _file1url=value;}
			get{return _file1url;}
		}
		public string File2Url
		{
			set{ _file2url=value;}
			get{return _file2url;}
		}
		public string flash
		{
			set{ _flash=value;}
			get{return _flash;}
		}
		public int GoodCount
		{
			set{ _goodcount=value;}
			get{return _goodcount;}
		}
		public int GuestbookId
		{
			set{ _guestbookid=value;}
			get{return _guestbookid;}
		}
		public string HeaderFont
		{
			set{ _headerfont=value;}
			get{return _headerfont;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ImgUrl
		{
			set{ _imgurl=value;}
			get{return _imgurl;}
		}
		public string IpAdd
		{
			set{ _ipadd=value;}
			get{return _ipadd;}
		}
		public int IrregularId
		{
			set{ _irregularid=value;}
			get{return _irregularid;}
		}
		public bool IsAutoThumb
		{
			set{ _isautothumb=value;}
			get{return _isautothumb;}
		}
		public bool IsComment
		{
			set{ _iscomment=value;}
			get{return _iscomment;}
		}
		public bool IsGood
		{
			set{ _isgood=value;}
			get{return _isgood;}
		}
		public bool IsImg
		{
			set{ _isimg=value;}
			get{return _isimg;}
		}
		public bool IsInfo
		{
			set{ _isinfo=value;}
			get{return _isinfo;}
		}
		public bool IsRed
		{
			set{ _isred=value;}
			get{return _isred;}
		}
		public bool IsRewrite
		{
			set{ _isrewrite=value;}
			get{return _isrewrite;}
		}
		public bool IsSetTitle
		{
			set{ _issettitle=value;}
			get{return _issettitle;}
		}
		public bool IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}
		public int Keywords
		{
			set{ _keywords=value;}
			get{return _keywords;}
		}
		public string LinkUrl
		{
			set{ _linkurl=value;}
			get{return _linkurl;}
		}
		public string MoreNewsIds
		{
			set{ _morenewsids=value;}
			get{return _morenewsids;}
		}
		public string PicDescriptions
		{
			set{ _picdescriptions=value;}
			get{return _picdescriptions;}
		}
		public string PicUrls
		{
			set{ _picurls=value;}
			get{return _picurls;}
		}
		public string ReadPoint
		{
			set{ _readpoint=value;}
			get{return _readpoint;}
		}
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public int Rssed
		{
			set{ _rssed=value;}
			get{return _rssed;}
		}
		public string SiteId
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		public bool Status
		{
			set{ _status=value;}
			get{return _status;}
		}
		public string TagIdStr
		{
			set{ _tagidstr=value;}
			get{return _tagidstr;}
		}
		public string TemplateType
		{
			set{ _templatetype=value;}
			get{return _templatetype;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string TitleFontColor
		{
			set{ _titlefontcolor=value;}
			get{return _titlefontcolor;}
		}
		public int TitleFontType
		{
			set{ _titlefonttype=value;}
			get{return _titlefonttype;}
		}
		public DateTime UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		public int UserCateId
		{
			set{ _usercateid=value;}
			get{return _usercateid;}
		}
		public int ViewCount
		{
			set{ _viewcount=value;}
			get{return _viewcount;}
		}
		public int VoteCount
		{
			set{ _votecount=value;}
			get{return _votecount;}
		}
		public string VoteId
		{
			set{ _voteid=value;}
			get{return _voteid;}
		}
		public string Zhaiyao
		{
			set{ _zhaiyao=value;}
			get{return _zhaiyao;}
		}
		#endregion Model

	}
}
