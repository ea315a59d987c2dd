using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Report:实体类
	/// </summary>
	[Serializable]
	public class M_Report
	{
		public M_Report()
		{}
		#region Model
		private int _informationid;
		private string _mark;
		private string _message;
		private int _messagetype;
		private string _reportabout;
		private int _state;
		public int InformationId
		{
			set{ _informationid=value;}
			get{return _informationid;}
		}
		public string Mark
		{
			set{ _mark=value;}
			get{return _mark;}
		}
		public string Message
		{
			set{ _message=value;}
			get{return _message;}
		}
		public int MessageType
		{
			set{ _messagetype=value;}
			get{return _messagetype;}
		}
		public string ReportAbout
		{
			set{ _reportabout=value;}
			get{return _reportabout;}
		}
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		#endregion Model

	}
}
