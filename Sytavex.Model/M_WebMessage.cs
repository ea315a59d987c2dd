using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_WebMessage:实体类
	/// </summary>
	[Serializable]
	public class M_WebMessage
	{
		public M_WebMessage()
		{}
		#region Model
		private string _content;
		private int _delstatus;
		private int _lifeid;
		private int _readcount;
		private DateTime _readdate;
		private int _receiverid;
		private string _receivername;
		private int _replyid;
		private DateTime _senddate;
		private int _sendid;
		private string _sendname;
		private int _status;
		private string _title;
		private int _type;
		private int _wmid;
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public int DelStatus
		{
			set{ _delstatus=value;}
			get{return _delstatus;}
		}
		public int LifeId
		{
			set{ _lifeid=value;}
			get{return _lifeid;}
		}
		public int ReadCount
		{
			set{ _readcount=value;}
			get{return _readcount;}
		}
		public DateTime ReadDate
		{
			set{ _readdate=value;}
			get{return _readdate;}
		}
		public int ReceiverId
		{
			set{ _receiverid=value;}
			get{return _receiverid;}
		}
		public string ReceiverName
		{
			set{ _receivername=value;}
			get{return _receivername;}
		}
		public int ReplyId
		{
			set{ _replyid=value;}
			get{return _replyid;}
		}
		public DateTime SendDate
		{
			set{ _senddate=value;}
			get{return _senddate;}
		}
		public int SendId
		{
			set{ _sendid=value;}
			get{return _sendid;}
		}
		public string SendName
		{
			set{ _sendname=value;}
			get{return _sendname;}
		}
		public int Status
		{
			set{ _status=value;}
			get{return _status;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public int WMId
		{
			set{ _wmid=value;}
			get{return _wmid;}
		}
		#endregion Model

	}
}
