using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Admin:实体类
	/// </summary>
	[Serializable]
	public class M_Admin
	{
		public M_Admin()
		{}
		#region Model
		private string _adduser;
		private bool _allowchange;
		private int _checkcount;
		private string _contact;
		private DateTime _editdatetime;
		private string _email;
		private int _filterip;
		private int _groupid;
		private string _groupname;
		private int _id;
		private int _logincount;
		private DateTime _logindate;
		private string _loginip;
		private string _loginname;
		private string _loginpwd;
		private string _remark;
		private string _rights;
		private int _siteid;
		private bool _state;
		private string _username;
		public string AddUser
		{
			set{ _adduser=value;}
			get{return _adduser;}
		}
		public bool AllowChange
		{
			set{ _allowchange=value;}
			get{return _allowchange;}
		}
		public int CheckCount
		{
			set{ _checkcount=value;}
			get{return _checkcount;}
		}
		public string Contact
		{
			set{ _contact=value;}
			get{return _contact;}
		}
		public DateTime EditDatetime
		{
			set{ _editdatetime=value;}
			get{return _editdatetime;}
		}
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		public int FilterIP
		{
			set{ _filterip=value;}
			get{return _filterip;}
		}
		public int GroupID
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}
		public string GroupName
		{
			set{ _groupname=value;}
			get{return _groupname;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int LoginCount
		{
			set{ _logincount=value;}
			get{return _logincount;}
		}
		public DateTime LoginDate
		{
			set{ _logindate=value;}
			get{return _logindate;}
		}
		public string LoginIP
		{
			set{ _loginip=value;}
			get{return _loginip;}
		}
		public string LoginName
		{
			set{ _loginname=value;}
			get{return _loginname;}
		}
		public string LoginPwd
		{
			set{ _loginpwd=value;}
			get{return _loginpwd;}
		}
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public string Rights
		{
			set{ _rights=value;}
			get{return _rights;}
		}
		public int SiteId
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		public bool State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		#endregion Model

	}
}
