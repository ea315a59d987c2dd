using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Enterprise:实体类
	/// </summary>
	[Serializable]
	public class M_Enterprise
	{
		public M_Enterprise()
		{}
		#region Model
		private string _enterprisepic;
		private int _id;
		private int _pageid;
		private string _title;
		private int _userid;
		private string _word;
		public string EnterPrisePic
		{
			set{ _enterprisepic=value;}
			get{return _enterprisepic;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int PageId
		{
			set{ _pageid=value;}
			get{return _pageid;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public int UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public string Word
		{
			set{ _word=value;}
			get{return _word;}
		}
		#endregion Model

	}
}
