using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserMessage:实体类
	/// </summary>
	[Serializable]
	public class M_UserMessage
	{
		public M_UserMessage()
		{}
		#region Model
		private string _datecreated;
		private int _fatherid;
		private int _id;
		private bool _isread;
		private bool _isreceiverdel;
		private string _message;
		private int _receiverid;
		private string _receivername;
		private string _sender;
		private string _sendername;
		private string _title;
		public string DateCreated
		{
			set{ _datecreated=value;}
			get{return _datecreated;}
		}
		public int FatherId
		{
			set{ _fatherid=value;}
			get{return _fatherid;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public bool IsRead
		{
			set{ _isread=value;}
			get{return _isread;}
		}
		public bool IsReceiverDel
		{
			set{ _isreceiverdel=value;}
			get{return _isreceiverdel;}
		}
		public string Message
		{
			set{ _message=value;}
			get{return _message;}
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
		public string Sender
		{
			set{ _sender=value;}
			get{return _sender;}
		}
		public string SenderName
		{
			set{ _sendername=value;}
			get{return _sendername;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		#endregion Model

	}
}
