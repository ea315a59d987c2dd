using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_LbCategory:实体类
	/// </summary>
	[Serializable]
	public class M_LbCategory
	{
		public M_LbCategory()
		{}
		#region Model
		private int _lbcategoryid;
		private string _lbcategoryname;
		private string _msterid;
		private int _parentid;
		public int LbCategoryId
		{
			set{ _lbcategoryid=value;}
			get{return _lbcategoryid;}
		}
		public string LbCategoryName
		{
			set{ _lbcategoryname=value;}
			get{return _lbcategoryname;}
		}
		public string MsterId
		{
			set{ _msterid=value;}
			get{return _msterid;}
		}
		public int ParentId
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		#endregion Model

	}
}
