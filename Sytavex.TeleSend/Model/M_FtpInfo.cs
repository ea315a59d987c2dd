/*
 * Serializable record describing an FTP endpoint by name, IP, integer port and user name and
 * password strings, with an Id key. B_FtpInfo passes it to and from its data-access object, and
 * B_FtpInfo.Exists looks records up by IP rather than by Id.
 */
using System;
namespace Sytavex.TeleSend.Model
{
	/// <summary>
	/// M_FtpInfo:实体类
	/// </summary>
	[Serializable]
	public class M_FtpInfo
	{
		public M_FtpInfo()
		{}
		#region Model
		private string _ftpip;
		private string _ftpname;
		private int _ftpport;
		private string _ftpusername;
		private string _ftpuserpwd;
		private int _id;
		public string FtpIp
		{
			set{ _ftpip=value;}
			get{return _ftpip;}
		}
		public string FtpName
		{
			set{ _ftpname=value;}
			get{return _ftpname;}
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
		#endregion Model

	}
}
