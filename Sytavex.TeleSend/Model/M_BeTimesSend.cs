/*
 * Serializable record holding an Id, a Chid integer and three transmit strings (address, method,
 * place), passed between B_BeTimesSend and its data-access object. Unset strings stay null and
 * integers stay 0.
 */
using System;
namespace Sytavex.TeleSend.Model
{
	/// <summary>
	/// M_BeTimesSend:实体类
	/// </summary>
	[Serializable]
	public class M_BeTimesSend
	{
		public M_BeTimesSend()
		{}
		#region Model
		private int _chid;
		private int _id;
		private string _transmitaddress;
		private string _transmitmethod;
		private string _transmitplace;
		public int Chid
		{
			set{ _chid=value;}
			get{return _chid;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string TransmitAddress
		{
			set{ _transmitaddress=value;}
			get{return _transmitaddress;}
		}
		public string TransmitMethod
		{
			set{ _transmitmethod=value;}
			get{return _transmitmethod;}
		}
		public string TransmitPlace
		{
			set{ _transmitplace=value;}
			get{return _transmitplace;}
		}
		#endregion Model

	}
}
