using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Channel:实体类
	/// </summary>
	[Serializable]
	public class M_Channel
	{
		public M_Channel()
		{}
		#region Model
		private string _chchannelcount;
		private string _chdir;
		private int _chid;
		private string _chlink;
		private string _chlistcontent;
		private string _chlistpiccount;
		private string _chlisttxtcount;
		private string _chname;
		private string _chnameen;
		private string _chouterchainurl;
		private string _chtemplatedir;
		private string _chthefirstnodedetailtemplate;
		private string _chtheothernodedetailtemplate;
		private string _chtypebcolor;
		private string _chtypecolor;
		private string _chtypelogo;
		private DateTime _dlastpublishtime;
		private bool _isdisabled;
		private bool _isfisrtnodeopenlink;
		private bool _islink;
		private bool _isouterchain;
		private bool _isthefirstnodetitle;
		private bool _istypechannel;
		private int _ncateid;
		private int _nlistpiccutfactor;
		private int _nlistpiccutscale;
		private int _nlistpiccuttype;
		private int _nlistpicheight;
		private int _nlistpickeeptype;
		private int _nlistpicwidth;
		private int _nparentid;
		private int _nrecordcount;
		private int _nreltype;
		private int _siteid;
		public string chChannelCount
		{
			set{ _chchannelcount=value;}
			get{return _chchannelcount;}
		}
		public string chDir
		{
			set{ _chdir=value;}
			get{return _chdir;}
		}
		public int chId
		{
			set{ _chid=value;}
			get{return _chid;}
		}
		public string chLink
		{
			set{ _chlink=value;}
			get{return _chlink;}
		}
		public string chListContent
		{
			set{ _chlistcontent=value;}
			get{return _chlistcontent;}
		}
		public string chListPicCount
		{
			set{ _chlistpiccount=value;}
			get{return _chlistpiccount;}
		}
		public string chListTxtCount
		{
			set{ _chlisttxtcount=value;}
			get{return _chlisttxtcount;}
		}
		public string chName
		{
			set{ _chname=value;}
			get{return _chname;}
		}
		public string chNameEn
		{
			set{ _chnameen=value;}
			get{return _chnameen;}
		}
		public string chOuterChainUrl
		{
			set{ _chouterchainurl=value;}
			get{return _chouterchainurl;}
		}
		public string chTemplateDir
		{
			set{ _chtemplatedir=value;}
			get{return _chtemplatedir;}
		}
		public string chTheFirstNodeDetailTemplate
		{
			set{ _chthefirstnodedetailtemplate=value;}
			get{return _chthefirstnodedetailtemplate;}
		}
		public string chTheOtherNodeDetailTemplate
		{
			set{ _chtheothernodedetailtemplate=value;}
			get{return _chtheothernodedetailtemplate;}
		}
		public string chTypeBColor
		{
			set{ _chtypebcolor=value;}
			get{return _chtypebcolor;}
		}
		public string chTypeColor
		{
			set{ _chtypecolor=value;}
			get{return _chtypecolor;}
		}
		public string chTypeLogo
		{
			set{ _chtypelogo=value;}
			get{return _chtypelogo;}
		}
		public DateTime dLastPublishTime
		{
			set{ _dlastpublishtime=value;}
			get{return _dlastpublishtime;}
		}
		public bool isDisabled
		{
			set{ _isdisabled=value;}
			get{return _isdisabled;}
		}
		public bool isFisrtNodeOpenLink
		{
			set{ _isfisrtnodeopenlink=value;}
			get{return _isfisrtnodeopenlink;}
		}
		public bool isLink
		{
			set{ _islink=value;}
			get{return _islink;}
		}
		public bool isOuterChain
		{
			set{ _isouterchain=value;}
			get{return _isouterchain;}
		}
		public bool isTheFirstNodeTitle
		{
			set{ _isthefirstnodetitle=value;}
			get{return _isthefirstnodetitle;}
		}
		public bool isTypeChannel
		{
			set{ _istypechannel=value;}
			get{return _istypechannel;}
		}
		public int nCateId
		{
			set{ _ncateid=value;}
			get{return _ncateid;}
		}
		public int nListPicCutFactor
		{
			set{ _nlistpiccutfactor=value;}
			get{return _nlistpiccutfactor;}
		}
		public int nListPicCutScale
		{
			set{ _nlistpiccutscale=value;}
			get{return _nlistpiccutscale;}
		}
		public int nListPicCutType
		{
			set{ _nlistpiccuttype=value;}
			get{return _nlistpiccuttype;}
		}
		public int nListPicHeight
		{
			set{ _nlistpicheight=value;}
			get{return _nlistpicheight;}
		}
		public int nListPicKeepType
		{
			set{ _nlistpickeeptype=value;}
			get{return _nlistpickeeptype;}
		}
		public int nListPicWidth
		{
			set{ _nlistpicwidth=value;}
			get{return _nlistpicwidth;}
		}
		public int nParentId
		{
			set{ _nparentid=value;}
			get{return _nparentid;}
		}
		public int nRecordCount
		{
			set{ _nrecordcount=value;}
			get{return _nrecordcount;}
		}
		public int nRelType
		{
			set{ _nreltype=value;}
			get{return _nreltype;}
		}
		public int siteId
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		#endregion Model

	}
}
