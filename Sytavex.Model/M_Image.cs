using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Image:实体类
	/// </summary>
	[Serializable]
	public class M_Image
	{
		public M_Image()
		{}
		#region Model
		private string _adminuname;
		private int _attribute;
		private DateTime _buildtime;
		private int _classid;
		private int _clicknum;
		private string _contentdesc;
		private string _contentimg;
		private int _curindex;
		private string _dir;
		private int _editor;
		private int _fatherid;
		private string _filename;
		private string _filepath;
		private int _fileproperty;
		private int _groupid;
		private string _groupidstr;
		private int _id;
		private string _imgfilename;
		private bool _isdelete;
		private bool _isdissent;
		private bool _isimgzoom;
		private bool _isrecyle;
		private bool _istop;
		private string _littleimgpath;
		private int _openlevel;
		private int _parentid;
		private int _parentspath;
		private bool _spare1;
		private bool _spare2;
		private bool _spare3;
		private string _spareforurl;
		private int _statusid;
		private int _storagemediatype;
		private string _tagidstr;
		private string _tagnamestr;
		private int _taxisnumber;
		private string _templatepath;
		private int _templestyle;
		private string _title;
		private string _titleimgpath;
		private string _titlepic;
		private string _uname;
		private DateTime _updatetime;
		private string _username;
		private int _yaoqiutype;
		public string AdminUName
		{
			set{ _adminuname=value;}
			get{return _adminuname;}
		}
		public int Attribute
		{
			set{ _attribute=value;}
			get{return _attribute;}
		}
		public DateTime BuildTime
		{
			set{ _buildtime=value;}
			get{return _buildtime;}
		}
		public int ClassId
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		public int ClickNum
		{
			set{ _clicknum=value;}
			get{return _clicknum;}
		}
		public string ContentDesc
		{
			set{ _contentdesc=value;}
			get{return _contentdesc;}
		}
		public string ContentImg
		{
			set{ _contentimg=value;}
			get{return _contentimg;}
		}
		public int CurIndex
		{
			set{ _curindex=value;}
			get{return _curindex;}
		}
		public string Dir
		{
			set{ _dir=value;}
			get{return _dir;}
		}
		public int Editor
		{
			set{ _editor=value;}
			get{return _editor;}
		}
		public int FatherId
		{
			set{ _fatherid=value;}
			get{return _fatherid;}
		}
		public string FileName
		{
			set{ _filename=value;}
			get{return _filename;}
		}
		public string FilePath
		{
			set{ _filepath=value;}
			get{return _filepath;}
		}
		public int FileProperty
		{
			set{ _fileproperty=value;}
			get{return _fileproperty;}
		}
		public int GroupId
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}
		public string GroupIdStr
		{
			set{ _groupidstr=value;}
			get{return _groupidstr;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ImgFileName
		{
			set{ _imgfilename=value;}
			get{return _imgfilename;}
		}
		public bool IsDelete
		{
			set{ _isdelete=value;}
			get{return _isdelete;}
		}
		public bool IsDissent
		{
			set{ _isdissent=value;}
			get{return _isdissent;}
		}
		public bool IsImgZoom
		{
			set{ _isimgzoom=value;}
			get{return _isimgzoom;}
		}
		public bool IsRecyle
		{
			set{ _isrecyle=value;}
			get{return _isrecyle;}
		}
		public bool IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}
		public string LittleImgPath
		{
			set{ _littleimgpath=value;}
			get{return _littleimgpath;}
		}
		public int OpenLevel
		{
			set{ _openlevel=value;}
			get{return _openlevel;}
		}
		public int ParentId
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		public int ParentsPath
		{
			set{ _parentspath=value;}
			get{return _parentspath;}
		}
		public bool Spare1
		{
			set{ _spare1=value;}
			get{return _spare1;}
		}
		public bool Spare2
		{
			set{ _spare2=value;}
			get{return _spare2;}
		}
		public bool Spare3
		{
			set{ _spare3=value;}
			get{return _spare3;}
		}
		public string SpareForUrl
		{
			set{ _spareforurl=value;}
			get{return _spareforurl;}
		}
		public int StatusId
		{
			set{ _statusid=value;}
			get{return _statusid;}
		}
		public int StorageMediaType
		{
			set{ _storagemediatype=value;}
			get{return _storagemediatype;}
		}
		public string TagIdStr
		{
			set{ _tagidstr=value;}
			get{return _tagidstr;}
		}
		public string TagNameStr
		{
			set{ _tagnamestr=value;}
			get{return _tagnamestr;}
		}
		public int TaxisNumber
		{
			set{ _taxisnumber=value;}
			get{return _taxisnumber;}
		}
		public string TemplatePath
		{
			set{ _templatepath=value;}
			get{return _templatepath;}
		}
		public int TempleStyle
		{
			set{ _templestyle=value;}
			get{return _templestyle;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string TitleImgPath
		{
			set{ _titleimgpath=value;}
			get{return _titleimgpath;}
		}
		public string TitlePic
		{
			set{ _titlepic=value;}
			get{return _titlepic;}
		}
		public string UName
		{
			set{ _uname=value;}
			get{return _uname;}
		}
		public DateTime UpDateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		public int YaoQiuType
		{
			set{ _yaoqiutype=value;}
			get{return _yaoqiutype;}
		}
		#endregion Model

	}
}
