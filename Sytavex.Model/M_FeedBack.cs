using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_FeedBack:实体类
	/// </summary>
	[Serializable]
	public class M_FeedBack
	{
		public M_FeedBack()
		{}
		#region Model
		private int _author;
		private string _contacttel;
		private string _content;
		private string _email;
		private int _feedbackid;
		private DateTime _inputtime;
		private int _ischecked;
		private int _isopen;
		private int _isreply;
		private string _replycontent;
		private DateTime _sendtime;
		public int Author
		{
			set{ _author=value;}
			get{return _author;}
		}
		public string ContactTel
		{
			set{ _contacttel=value;}
			get{return _contacttel;}
		}
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		public int FeedBackId
		{
			set{ _feedbackid=value;}
			get{return _feedbackid;}
		}
		public DateTime InputTime
		{
			set{ _inputtime=value;}
			get{return _inputtime;}
		}
		public int IsChecked
		{
			set{ _ischecked=value;}
			get{return _ischecked;}
		}
		public int IsOpen
		{
			set{ _isopen=value;}
			get{return _isopen;}
		}
		public int IsReply
		{
			set{ _isreply=value;}
			get{return _isreply;}
		}
		public string ReplyContent
		{
			set{ _replycontent=value;}
			get{return _replycontent;}
		}
		public DateTime SendTime
		{
			set{ _sendtime=value;}
			get{return _sendtime;}
		}
		#endregion Model

	}
}
