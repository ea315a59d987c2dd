using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_TagCategory:实体类
	/// </summary>
	[Serializable]
	public class M_TagCategory
	{
		public M_TagCategory()
		{}
		#region Model
		private string _contents;
		private int _displayindex;
		private string _tagcategorytypename;
		public string Contents
		{
			set{ _contents=value;}
			get{return _contents;}
		}
		public int DisplayIndex
		{
			set{ _displayindex=value;}
			get{return _displayindex;}
		}
		public string TagCategoryTypeName
		{
			set{ _tagcategorytypename=value;}
			get{return _tagcategorytypename;}
		}
		#endregion Model

	}
}
