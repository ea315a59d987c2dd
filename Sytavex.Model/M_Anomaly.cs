using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Anomaly:实体类
	/// </summary>
	[Serializable]
	public class M_Anomaly
	{
		public M_Anomaly()
		{}
		#region Model
		private int _channelid;
		private int _infoid;
		private string _note;
		private string _url;
		public int ChannelId
		{
			set{ _channelid=value;}
			get{return _channelid;}
		}
		public int InfoId
		{
			set{ _infoid=value;}
			get{return _infoid;}
		}
		public string Note
		{
			set{ _note=value;}
			get{return _note;}
		}
		public string Url
		{
			set{ _url=value;}
			get{return _url;}
		}
		#endregion Model

	}
}
