using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserPhoto:实体类
	/// </summary>
	[Serializable]
	public class M_UserPhoto
	{
		public M_UserPhoto()
		{}
		#region Model
		private int _adminid;
		private int _albumid;
		private string _description;
		private string _dirpath;
		private string _extname;
		private string _filename;
		private int _inputtype;
		private string _title;
		private int _userid;
		private int _verifystatus;
		public int AdminId
		{
			set{ _adminid=value;}
			get{return _adminid;}
		}
		public int AlbumId
		{
			set{ _albumid=value;}
			get{return _albumid;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public string DirPath
		{
			set{ _dirpath=value;}
			get{return _dirpath;}
		}
		public string ExtName
		{
			set{ _extname=value;}
			get{return _extname;}
		}
		public string FileName
		{
			set{ _filename=value;}
			get{return _filename;}
		}
		public int InputType
		{
			set{ _inputtype=value;}
			get{return _inputtype;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public int UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public int Verifystatus
		{
			set{ _verifystatus=value;}
			get{return _verifystatus;}
		}
		#endregion Model

	}
}
