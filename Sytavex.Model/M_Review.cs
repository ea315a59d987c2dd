using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Review:实体类
	/// </summary>
	[Serializable]
	public class M_Review
	{
		public M_Review()
		{}
		#region Model
		private int _bottomtotal;
		private string _infoid;
		private string _informationid;
		private string _informationtitle;
		private bool _isamdin;
		private bool _ischeck;
		private bool _ishidden;
		private int _messagetype;
		private string _reviewcontent;
		private int _reviewid;
		private DateTime _reviewtime;
		private int _state;
		private string _statusflag;
		private int _toptotal;
		private string _usernum;
		public int BottomTotal
		{
			set{ _bottomtotal=value;}
			get{return _bottomtotal;}
		}
		public string InfoId
		{
			set{ _infoid=value;}
			get{return _infoid;}
		}
		public string InformationId
		{
			set{ _informationid=value;}
			get{return _informationid;}
		}
		public string InformationTitle
		{
			set{ _informationtitle=value;}
			get{return _informationtitle;}
		}
		public bool IsAmdin
		{
			set{ _isamdin=value;}
			get{return _isamdin;}
		}
		public bool IsCheck
		{
			set{ _ischeck=value;}
			get{return _ischeck;}
		}
		public bool IsHidden
		{
			set{ _ishidden=value;}
			get{return _ishidden;}
		}
		public int MessageType
		{
			set{ _messagetype=value;}
			get{return _messagetype;}
		}
		public string ReviewContent
		{
			set{ _reviewcontent=value;}
			get{return _reviewcontent;}
		}
		public int ReviewId
		{
			set{ _reviewid=value;}
			get{return _reviewid;}
		}
		public DateTime ReviewTime
		{
			set{ _reviewtime=value;}
			get{return _reviewtime;}
		}
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public string StatusFlag
		{
			set{ _statusflag=value;}
			get{return _statusflag;}
		}
		public int TopTotal
		{
			set{ _toptotal=value;}
			get{return _toptotal;}
		}
		public string UserNum
		{
			set{ _usernum=value;}
			get{return _usernum;}
		}
		#endregion Model

	}
}
