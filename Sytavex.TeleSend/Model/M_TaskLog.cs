/*
 * Serializable log entry holding an event text, its time and an Id. TaskLog.Add writes only the
 * event and the time, so Id is never sent.
 */
using System;
namespace Sytavex.TeleSend.Model
{
	/// <summary>
	/// M_TaskLog:实体类
	/// </summary>
	[Serializable]
	public class M_TaskLog
	{
		public M_TaskLog()
		{}
		#region Model
		private string _executeevent;
		private DateTime _executetime;
		private int _id;
		public string ExecuteEvent
		{
			set{ _executeevent=value;}
			get{return _executeevent;}
		}
		public DateTime ExecuteTime
		{
			set{ _executetime=value;}
			get{return _executetime;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		#endregion Model

	}
}
