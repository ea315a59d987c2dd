using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_DownLoad:实体类
	/// </summary>
	[Serializable]
	public class M_DownLoad
	{
		public M_DownLoad()
		{}
		#region Model
		private DateTime _adddate;
		private int _chargenum;
		private int _chargetype;
		private string _classnames;
		private int _clickid;
		private int _clicks;
		private int _comefrom;
		private int _comefromtype;
		private string _content;
		private int _daydownnums;
		private string _description;
		private int _downnums;
		private int _extentcontrolid;
		private string _filename;
		private string _fileurl;
		private string _fileurl1;
		private string _fileurl2;
		private string _fileurl3;
		private string _fileurl4;
		private string _fileurl5;
		private string _fileurl6;
		private string _fileurl7;
		private string _fujianjinbi;
		private int _hitsid;
		private int _id;
		private int _integral;
		private int _isbold;
		private bool _isflash;
		private bool _isjcdownload;
		private int _ispass;
		private bool _isread;
		private bool _isshowimg;
		private bool _isslide;
		private int _istop;
		private bool _isturnimg;
		private string _keyword;
		private int _modelid;
		private int _orders;
		private string _picnum;
		private int _pinlunnums;
		private DateTime _pubdate;
		private string _softliveinfo;
		private int _specialid;
		private int _systemid;
		private int _tagid;
		private string _tagidstr;
		private string _title;
		private string _titlecolor;
		private string _toppic;
		private bool _trysee;
		private string _updatetime;
		private int _usercateid;
		private string _webcharset;
		public DateTime AddDate
		{
			set{ _adddate=value;}
			get{return _adddate;}
		}
		public int ChargeNum
		{
			set{ _chargenum=value;}
			get{return _chargenum;}
		}
		public int ChargeType
		{
			set{ _chargetype=value;}
			get{return _chargetype;}
		}
		public string ClassNames
		{
			set{ _classnames=value;}
			get{return _classnames;}
		}
		public int ClickId
		{
			set{ _clickid=value;}
			get{return _clickid;}
		}
		public int Clicks
		{
			set{ _clicks=value;}
			get{return _clicks;}
		}
		public int ComeFrom
		{
			set{ _comefrom=value;}
			get{return _comefrom;}
		}
		public int ComeFromType
		{
			set{ _comefromtype=value;}
			get{return _comefromtype;}
		}
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int DayDownNums
		{
			set{ _daydownnums=value;}
			get{return _daydownnums;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public int DownNums
		{
			set{ _downnums=value;}
			get{return _downnums;}
		}
		public int ExtentControlId
		{
			set{ _extentcontrolid=value;}
			get{return _extentcontrolid;}
		}
		public string FileName
		{
			set{ _filename=value;}
			get{return _filename;}
		}
		public string FileUrl
		{
			set{ _fileurl=value;}
			get{return _fileurl;}
		}
		public string FileUrl1
		{
			set{ _fileurl1=value;}
			get{return _fileurl1;}
		}
		public string FileUrl2
		{
			set{ _fileurl2=value;}
			get{return _fileurl2;}
		}
		public string FileUrl3
		{
			set{ _fileurl3=value;}
			get{return _fileurl3;}
		}
		public string FileUrl4
		{
			set{ _fileurl4=value;}
			get{return _fileurl4;}
		}
		public string FileUrl5
		{
			set{ _fileurl5=value;}
			get{return _fileurl5;}
		}
		public string FileUrl6
		{
			set{ _fileurl6=value;}
			get{return _fileurl6;}
		}
		public string FileUrl7
		{
			set{ _fileurl7=value;}
			get{return _fileurl7;}
		}
		public string FuJianJinBi
		{
			set{ _fujianjinbi=value;}
			get{return _fujianjinbi;}
		}
		public int HitsId
		{
			set{ _hitsid=value;}
			get{return _hitsid;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int Integral
		{
			set{ _integral=value;}
			get{return _integral;}
		}
		public int IsBold
		{
			set{ _isbold=value;}
			get{return _isbold;}
		}
		public bool IsFlash
		{
			set{ _isflash=value;}
			get{return _isflash;}
		}
		public bool IsJcDownLoad
		{
			set{ _isjcdownload=value;}
			get{return _isjcdownload;}
		}
		public int IsPass
		{
			set{ _ispass=value;}
			get{return _ispass;}
		}
		public bool IsRead
		{
			set{ _isread=value;}
			get{return _isread;}
		}
		public bool IsShowImg
		{
			set{ _isshowimg=value;}
			get{return _isshowimg;}
		}
		public bool IsSlide
		{
			set{ _isslide=value;}
			get{return _isslide;}
		}
		public int IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}
		public bool IsTurnImg
		{
			set{ _isturnimg=value;}
			get{return _isturnimg;}
		}
		public string Keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public int ModelId
		{
			set{ _modelid=value;}
			get{return _modelid;}
		}
		public int Orders
		{
			set{ _orders=value;}
			get{return _orders;}
		}
		public string PicNum
		{
			set{ _picnum=value;}
			get{return _picnum;}
		}
		public int PinLunNums
		{
			set{ _pinlunnums=value;}
			get{return _pinlunnums;}
		}
		public DateTime PubDate
		{
			set{ _pubdate=value;}
			get{return _pubdate;}
		}
		public string SoftLiveInfo
		{
			set{ _softliveinfo=value;}
			get{return _softliveinfo;}
		}
		public int SpecialId
		{
			set{ _specialid=value;}
			get{return _specialid;}
		}
		public int SystemId
		{
			set{ _systemid=value;}
			get{return _systemid;}
		}
		public int TagId
		{
			set{ _tagid=value;}
			get{return _tagid;}
		}
		public string TagIdStr
		{
			set{ _tagidstr=value;}
			get{return _tagidstr;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string TitleColor
		{
			set{ _titlecolor=value;}
			get{return _titlecolor;}
		}
		public string TopPic
		{
			set{ _toppic=value;}
			get{return _toppic;}
		}
		public bool Trysee
		{
			set{ _trysee=value;}
			get{return _trysee;}
		}
		public string UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		public int UserCateId
		{
			set{ _usercateid=value;}
			get{return _usercateid;}
		}
		public string WebCharset
		{
			set{ _webcharset=value;}
			get{return _webcharset;}
		}
		#endregion Model

	}
}
