using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_TempTable:实体类
	/// </summary>
	[Serializable]
	public class M_TempTable
	{
		public M_TempTable()
		{}
		#region Model
		private int _channelid;
		private string _channelname;
		private string _channeltype;
		private string _channelurl;
		private int _id;
		private string _infoadduser;
		private string _infochecked;
		private int _infocheckedlevel;
		private DateTime _infoclicktime;
		private int _infocommcount;
		private DateTime _infodatetime;
		private DateTime _infodatetimecreated;
		private int _infofilescount;
		private bool _infohasimg;
		private int _infohits;
		private int _infoid;
		private string _infoimg;
		private int _infoimgcount;
		private string _infoimgitem;
		private string _infoimglist;
		private int _infoitemscount;
		private int _infomoviecount;
		private int _infopow;
		private bool _infosendclient;
		private int _infosortid;
		private int _infostars;
		private string _infotitle;
		private string _infotitlefull;
		private int _infotype;
		private string _infourl;
		private bool _isaccount;
		private bool _isdel;
		private bool _isdynamic;
		private bool _ismylist;
		private bool _isrecycle;
		private bool _issep;
		private int _isspecial;
		private string _keyword;
		private int _newlevel;
		private int _parentid;
		private string _parentpath;
		private string _rootchannelpath;
		private int _rootid;
		private int _subsiteid;
		public int ChannelID
		{
			set{ _channelid=value;}
			get{return _channelid;}
		}
		public string ChannelName
		{
			set{ _channelname=value;}
			get{return _channelname;}
		}
		public string ChannelType
		{
			set{ _channeltype=value;}
			get{return _channeltype;}
		}
		public string ChannelUrl
		{
			set{ _channelurl=value;}
			get{return _channelurl;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string InfoAddUser
		{
			set{ _infoadduser=value;}
			get{return _infoadduser;}
		}
		public string InfoChecked
		{
			set{ _infochecked=value;}
			get{return _infochecked;}
		}
		public int InfoCheckedLevel
		{
			set{ _infocheckedlevel=value;}
			get{return _infocheckedlevel;}
		}
		public DateTime infoClickTime
		{
			set{ _infoclicktime=value;}
			get{return _infoclicktime;}
		}
		public int InfoCommCount
		{
			set{ _infocommcount=value;}
			get{return _infocommcount;}
		}
		public DateTime InfoDateTime
		{
			set{ _infodatetime=value;}
			get{return _infodatetime;}
		}
		public DateTime InfoDateTimeCreated
		{
			set{ _infodatetimecreated=value;}
			get{return _infodatetimecreated;}
		}
		public int InfoFilesCount
		{
			set{ _infofilescount=value;}
			get{return _infofilescount;}
		}
		public bool InfoHasImg
		{
			set{ _infohasimg=value;}
			get{return _infohasimg;}
		}
		public int InfoHits
		{
			set{ _infohits=value;}
			get{return _infohits;}
		}
		public int InfoID
		{
			set{ _infoid=value;}
			get{return _infoid;}
		}
		public string InfoImg
		{
			set{ _infoimg=value;}
			get{return _infoimg;}
		}
		public int InfoImgCount
		{
			set{ _infoimgcount=value;}
			get{return _infoimgcount;}
		}
		public string InfoImgItem
		{
			set{ _infoimgitem=value;}
			get{return _infoimgitem;}
		}
		public string InfoImgList
		{
			set{ _infoimglist=value;}
			get{return _infoimglist;}
		}
		public int InfoItemsCount
		{
			set{ _infoitemscount=value;}
			get{return _infoitemscount;}
		}
		public int InfoMovieCount
		{
			set{ _infomoviecount=value;}
			get{return _infomoviecount;}
		}
		public int InfoPow
		{
			set{ _infopow=value;}
			get{return _infopow;}
		}
		public bool InfoSendClient
		{
			set{ _infosendclient=value;}
			get{return _infosendclient;}
		}
		public int InfoSortID
		{
			set{ _infosortid=value;}
			get{return _infosortid;}
		}
		public int InfoStars
		{
			set{ _infostars=value;}
			get{return _infostars;}
		}
		public string InfoTitle
		{
			set{ _infotitle=value;}
			get{return _infotitle;}
		}
		public string InfoTitleFull
		{
			set{ _infotitlefull=value;}
			get{return _infotitlefull;}
		}
		public int InfoType
		{
			set{ _infotype=value;}
			get{return _infotype;}
		}
		public string InfoUrl
		{
			set{ _infourl=value;}
			get{return _infourl;}
		}
		public bool IsAccount
		{
			set{ _isaccount=value;}
			get{return _isaccount;}
		}
		public bool IsDel
		{
			set{ _isdel=value;}
			get{return _isdel;}
		}
		public bool IsDynamic
		{
			set{ _isdynamic=value;}
			get{return _isdynamic;}
		}
		public bool IsMyList
		{
			set{ _ismylist=value;}
			get{return _ismylist;}
		}
		public bool IsRecycle
		{
			set{ _isrecycle=value;}
			get{return _isrecycle;}
		}
		public bool IsSep
		{
			set{ _issep=value;}
			get{return _issep;}
		}
		public int IsSpecial
		{
			set{ _isspecial=value;}
			get{return _isspecial;}
		}
		public string KeyWord
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public int NewLevel
		{
			set{ _newlevel=value;}
			get{return _newlevel;}
		}
		public int ParentID
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		public string ParentPath
		{
			set{ _parentpath=value;}
			get{return _parentpath;}
		}
		public string RootChannelPath
		{
			set{ _rootchannelpath=value;}
			get{return _rootchannelpath;}
		}
		public int RootID
		{
			set{ _rootid=value;}
			get{return _rootid;}
		}
		public int SubSiteID
		{
			set{ _subsiteid=value;}
			get{return _subsiteid;}
		}
		#endregion Model

	}
}
