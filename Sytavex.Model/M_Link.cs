using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Link:实体类
	/// </summary>
	[Serializable]
	public class M_Link
	{
		public M_Link()
		{}
		#region Model
		private DateTime _addtime;
		private int _adminid;
		private bool _checks;
		private int _linkid;
		private string _linklogo;
		private string _linkname;
		private string _linkremark;
		private string _linktypeid;
		private string _linkurl;
		private string _linkurlcode;
		private string _linkweight;
		private int _siteid;
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public int AdminId
		{
			set{ _adminid=value;}
			get{return _adminid;}
		}
		public bool Checks
		{
			set{ _checks=value;}
			get{return _checks;}
		}
		public int LinkId
		{
			set{ _linkid=value;}
			get{return _linkid;}
		}
		public string LinkLogo
		{
			set{ _linklogo=value;}
			get{return _linklogo;}
		}
		public string LinkName
		{
			set{ _linkname=value;}
			get{return _linkname;}
		}
		public string LinkRemark
		{
			set{ _linkremark=value;}
			get{return _linkremark;}
		}
		public string LinkTypeId
		{
			set{ _linktypeid=value;}
			get{return _linktypeid;}
		}
		public string LinkUrl
		{
			set{ _linkurl=value;}
			get{return _linkurl;}
		}
		public string LinkUrlCode
		{
			set{ _linkurlcode=value;}
			get{return _linkurlcode;}
		}
		public string LinkWeight
		{
			set{ _linkweight=value;}
			get{return _linkweight;}
		}
		public int SiteId
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		#endregion Model

	}
}
