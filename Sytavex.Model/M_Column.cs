using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Column:实体类
	/// </summary>
	[Serializable]
	public class M_Column
	{
		public M_Column()
		{}
		#region Model
		private string _actiontable;
		private string _categoryfilename;
		private string _categorytemplate;
		private int _channelid;
		private int _collectionid;
		private string _columnename;
		private int _columnid;
		private bool _columnissubclass;
		private string _columnname;
		private int _columntaxis;
		private int _deploy;
		private string _description;
		private int _disableadd;
		private int _disabled;
		private int _disableedit;
		private string _indexfilename;
		private string _indextemplate;
		private bool _isdocument;
		private bool _iseventnameupdate;
		private int _ispassdeploy;
		private bool _ispassword;
		private int _isreadlocal;
		private bool _isshowinchannel;
		private string _keyword;
		private int _lastuserid;
		private string _linkurl;
		private int _pagesize;
		private string _password;
		private string _querystring;
		private bool _topcolumn;
		public string ActionTable
		{
			set{ _actiontable=value;}
			get{return _actiontable;}
		}
		public string CategoryFileName
		{
			set{ _categoryfilename=value;}
			get{return _categoryfilename;}
		}
		public string CategoryTemplate
		{
			set{ _categorytemplate=value;}
			get{return _categorytemplate;}
		}
		public int ChannelID
		{
			set{ _channelid=value;}
			get{return _channelid;}
		}
		public int CollectionId
		{
			set{ _collectionid=value;}
			get{return _collectionid;}
		}
		public string ColumnEName
		{
			set{ _columnename=value;}
			get{return _columnename;}
		}
		public int ColumnID
		{
			set{ _columnid=value;}
			get{return _columnid;}
		}
		public bool ColumnIsSubClass
		{
			set{ _columnissubclass=value;}
			get{return _columnissubclass;}
		}
		public string ColumnName
		{
			set{ _columnname=value;}
			get{return _columnname;}
		}
		public int ColumnTaxis
		{
			set{ _columntaxis=value;}
			get{return _columntaxis;}
		}
		public int Deploy
		{
			set{ _deploy=value;}
			get{return _deploy;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public int DisableAdd
		{
			set{ _disableadd=value;}
			get{return _disableadd;}
		}
		public int Disabled
		{
			set{ _disabled=value;}
			get{return _disabled;}
		}
		public int DisableEdit
		{
			set{ _disableedit=value;}
			get{return _disableedit;}
		}
		public string IndexFileName
		{
			set{ _indexfilename=value;}
			get{return _indexfilename;}
		}
		public string IndexTemplate
		{
			set{ _indextemplate=value;}
			get{return _indextemplate;}
		}
		public bool IsDocument
		{
			set{ _isdocument=value;}
			get{return _isdocument;}
		}
		public bool IsEventNameUpdate
		{
			set{ _iseventnameupdate=value;}
			get{return _iseventnameupdate;}
		}
		public int IsPassDeploy
		{
			set{ _ispassdeploy=value;}
			get{return _ispassdeploy;}
		}
		public bool IsPassword
		{
			set{ _ispassword=value;}
			get{return _ispassword;}
		}
		public int IsReadLocal
		{
			set{ _isreadlocal=value;}
			get{return _isreadlocal;}
		}
		public bool IsShowInChannel
		{
			set{ _isshowinchannel=value;}
			get{return _isshowinchannel;}
		}
		public string Keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public int LastUserId
		{
			set{ _lastuserid=value;}
			get{return _lastuserid;}
		}
		public string LinkUrl
		{
			set{ _linkurl=value;}
			get{return _linkurl;}
		}
		public int PageSize
		{
			set{ _pagesize=value;}
			get{return _pagesize;}
		}
		public string Password
		{
			set{ _password=value;}
			get{return _password;}
		}
		public string QueryString
		{
			set{ _querystring=value;}
			get{return _querystring;}
		}
		public bool TopColumn
		{
			set{ _topcolumn=value;}
			get{return _topcolumn;}
		}
		#endregion Model

	}
}
