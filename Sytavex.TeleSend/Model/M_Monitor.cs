/*
 * Serializable record of a monitored operation: the task Id and integer task type it concerns, an
 * aim and a copy-type string, an integer State and the time of the operation. The properties only
 * store and return values, so integers default to 0 and strings to null.
 */
using System;
namespace Sytavex.TeleSend.Model
{
	/// <summary>
	/// M_Monitor:实体类
	/// </summary>
	[Serializable]
	public class M_Monitor
	{
		public M_Monitor()
		{}
		#region Model
		private string _aim;
		private string _copytype;
		private int _id;
		private DateTime _operatortime;
		private int _state;
		private int _taskid;
		private int _tasktype;
		public string Aim
		{
			set{ _aim=value;}
			get{return _aim;}
		}
		public string CopyType
		{
			set{ _copytype=value;}
			get{return _copytype;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public DateTime OperatorTime
		{
			set{ _operatortime=value;}
			get{return _operatortime;}
		}
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public int TaskId
		{
			set{ _taskid=value;}
			get{return _taskid;}
		}
		public int TaskType
		{
			set{ _tasktype=value;}
			get{return _tasktype;}
		}
		#endregion Model

	}
}
