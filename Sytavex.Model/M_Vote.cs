using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Vote:实体类
	/// </summary>
	[Serializable]
	public class M_Vote
	{
		public M_Vote()
		{}
		#region Model
		private string _imageurl;
		private string _imageurl1;
		private bool _isrel;
		private string _itemtitle1;
		private string _itemtitle2;
		private string _itemtitle3;
		private string _itemtitle4;
		private string _itemtitle5;
		private int _orderid;
		private int _orderid1;
		private int _orderid2;
		private int _orderid3;
		private int _orderid4;
		private int _orderid5;
		private int _relsubjectid;
		private int _sortid;
		private int _subjectid;
		private int _voteid;
		public string ImageUrl
		{
			set{ _imageurl=value;}
			get{return _imageurl;}
		}
		public string ImageUrl1
		{
			set{ _imageurl1=value;}
			get{return _imageurl1;}
		}
		public bool IsRel
		{
			set{ _isrel=value;}
			get{return _isrel;}
		}
		public string ItemTitle1
		{
			set{ _itemtitle1=value;}
			get{return _itemtitle1;}
		}
		public string ItemTitle2
		{
			set{ _itemtitle2=value;}
			get{return _itemtitle2;}
		}
		public string ItemTitle3
		{
			set{ _itemtitle3=value;}
			get{return _itemtitle3;}
		}
		public string ItemTitle4
		{
			set{ _itemtitle4=value;}
			get{return _itemtitle4;}
		}
		public string ItemTitle5
		{
			set{ _itemtitle5=value;}
			get{return _itemtitle5;}
		}
		public int OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public int OrderId1
		{
			set{ _orderid1=value;}
			get{return _orderid1;}
		}
		public int OrderId2
		{
			set{ _orderid2=value;}
			get{return _orderid2;}
		}
		public int OrderId3
		{
			set{ _orderid3=value;}
			get{return _orderid3;}
		}
		public int OrderId4
		{
			set{ _orderid4=value;}
			get{return _orderid4;}
		}
		public int OrderId5
		{
			set{ _orderid5=value;}
			get{return _orderid5;}
		}
		public int RelSubjectId
		{
			set{ _relsubjectid=value;}
			get{return _relsubjectid;}
		}
		public int SortId
		{
			set{ _sortid=value;}
			get{return _sortid;}
		}
		public int SubjectId
		{
			set{ _subjectid=value;}
			get{return _subjectid;}
		}
		public int VoteId
		{
			set{ _voteid=value;}
			get{return _voteid;}
		}
		#endregion Model

	}
}
