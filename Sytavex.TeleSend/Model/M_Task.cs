/*
 * Serializable record of a transfer task: local directory, transmit method, FTP address, port,
 * user name and password, remote directory, Id and integer State. Task.GetModel fills it, turning
 * NULL string columns into empty strings and leaving a NULL port or state at 0. Task.Add always
 * stores State as 0, while Update sends it as set.
 */
using System;
namespace Sytavex.TeleSend.Model
{
	/// <summary>
	/// M_Task:实体类
	/// </summary>
	[Serializable]
	public class M_Task
	{
		public M_Task()
		{}
		#region Model
		private string _ftpdir;
		private string _ftpipaddress;
		private int _ftpport;
		private string _ftpusername;
		private string _ftpuserpwd;
		private int _id;
		private string _localdir;
		private int _state;
		private string _transmitmethod;
		public string FtpDir
		{
			set{ _ftpdir=value;}
			get{return _ftpdir;}
		}
		public string FtpIpAddress
		{
			set{ _ftpipaddress=value;}
			get{return _ftpipaddress;}
		}
		public int FtpPort
		{
			set{ _ftpport=value;}
			get{return _ftpport;}
		}
		public string FtpUserName
		{
			set{ _ftpusername=value;}
			get{return _ftpusername;}
		}
		public string FtpUserPwd
		{
			set{ _ftpuserpwd=value;}
			get{return _ftpuserpwd;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string LocalDir
		{
			set{ _localdir=value;}
			get{return _localdir;}
		}
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public string TransmitMethod
		{
			set{ _transmitmethod=value;}
			get{return _transmitmethod;}
		}
		#endregion Model

	}
}
