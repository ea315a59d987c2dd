using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Card:实体类
	/// </summary>
	[Serializable]
	public class M_Card
	{
		public M_Card()
		{}
		#region Model
		private string _account;
		private int _adminid;
		private string _adminname;
		private DateTime _createdate;
		private bool _flag;
		private int _groupid;
		private int _id;
		private int _limit;
		private string _password;
		private CardType _type;
		private string _username;
		public string Account
		{
			set{ _account=value;}
			get{return _account;}
		}
		public int AdminId
		{
			set{ _adminid=value;}
			get{return _adminid;}
		}
		public string AdminName
		{
			set{ _adminname=value;}
			get{return _adminname;}
		}
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		public bool Flag
		{
			set{ _flag=value;}
			get{return _flag;}
		}
		public int GroupId
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int Limit
		{
			set{ _limit=value;}
			get{return _limit;}
		}
		public string Password
		{
			set{ _password=value;}
			get{return _password;}
		}
		public CardType Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		#endregion Model

	}
}
