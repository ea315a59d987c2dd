using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserLog:实体类
	/// </summary>
	[Serializable]
	public class M_UserLog
	{
		public M_UserLog()
		{}
		#region Model
		private int _checkpaytype;
		private DateTime _createdtime;
		private int _logtype;
		private string _pageurl;
		private int _point;
		private int _publicnumber;
		private int _userid;
		public int CheckPayType
		{
			set{ _checkpaytype=value;}
			get{return _checkpaytype;}
		}
		public DateTime CreatedTime
		{
			set{ _createdtime=value;}
			get{return _createdtime;}
		}
		public int LogType
		{
			set{ _logtype=value;}
			get{return _logtype;}
		}
		public string PageUrl
		{
			set{ _pageurl=value;}
			get{return _pageurl;}
		}
		public int Point
		{
			set{ _point=value;}
			get{return _point;}
		}
		public int PublicNumber
		{
			set{ _publicnumber=value;}
			get{return _publicnumber;}
		}
		public int UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		#endregion Model

	}
}
