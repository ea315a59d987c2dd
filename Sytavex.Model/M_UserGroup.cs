using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserGroup:实体类
	/// </summary>
	[Serializable]
	public class M_UserGroup
	{
		public M_UserGroup()
		{}
		#region Model
		private DateTime _createdate;
		private string _description;
		private string _groupinfo;
		private string _groupname;
		private string _groupparent;
		private string _grouppic;
		private string _grouppower;
		private string _grouproom;
		private int _id;
		private int _issystem;
		private int _usernums;
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public string GroupInfo
		{
			set{ _groupinfo=value;}
			get{return _groupinfo;}
		}
		public string GroupName
		{
			set{ _groupname=value;}
			get{return _groupname;}
		}
		public string GroupParent
		{
			set{ _groupparent=value;}
			get{return _groupparent;}
		}
		public string GroupPic
		{
			set{ _grouppic=value;}
			get{return _grouppic;}
		}
		public string GroupPower
		{
			set{ _grouppower=value;}
			get{return _grouppower;}
		}
		public string GroupRoom
		{
			set{ _grouproom=value;}
			get{return _grouproom;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int IsSystem
		{
			set{ _issystem=value;}
			get{return _issystem;}
		}
		public int UserNums
		{
			set{ _usernums=value;}
			get{return _usernums;}
		}
		#endregion Model

	}
}
