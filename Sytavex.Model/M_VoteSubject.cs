using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_VoteSubject:实体类
	/// </summary>
	[Serializable]
	public class M_VoteSubject
	{
		public M_VoteSubject()
		{}
		#region Model
		private DateTime _endtime;
		private bool _ismaxlimit;
		private string _itemtitle;
		private int _recid;
		private DateTime _starttime;
		private int _subjectid;
		public DateTime EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		public bool IsMaxLimit
		{
			set{ _ismaxlimit=value;}
			get{return _ismaxlimit;}
		}
		public string ItemTitle
		{
			set{ _itemtitle=value;}
			get{return _itemtitle;}
		}
		public int RecId
		{
			set{ _recid=value;}
			get{return _recid;}
		}
		public DateTime StartTime
		{
			set{ _starttime=value;}
			get{return _starttime;}
		}
		public int SubjectId
		{
			set{ _subjectid=value;}
			get{return _subjectid;}
		}
		#endregion Model

	}
}
