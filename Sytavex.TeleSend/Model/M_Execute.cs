/*
 * Serializable record for an execution entry: a task Id and type, the time it was added and a
 * State flag. An unset AddTime stays DateTime.MinValue.
 */
using System;
namespace Sytavex.TeleSend.Model
{
	/// <summary>
	/// M_Execute:实体类
	/// </summary>
	[Serializable]
	public class M_Execute
	{
		public M_Execute()
		{}
		#region Model
		private DateTime _addtime;
		private int _id;
		/// <summary>
		/// Boolean here, unlike the integer State of M_Task and M_Monitor.
		/// </summary>
		private bool _state;
		private int _taskid;
		private int _tasktype;
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public bool State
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
