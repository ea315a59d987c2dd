using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Tag:实体类
	/// </summary>
	[Serializable]
	public class M_Tag
	{
		public M_Tag()
		{}
		#region Model
		private int _tagcategoryid;
		private string _tagname;
		private int _uid;
		private string _uname;
		public int TagCategoryId
		{
			set{ _tagcategoryid=value;}
			get{return _tagcategoryid;}
		}
		public string TagName
		{
			set{ _tagname=value;}
			get{return _tagname;}
		}
		public int UId
		{
			set{ _uid=value;}
			get{return _uid;}
		}
		public string UName
		{
			set{ _uname=value;}
			get{return _uname;}
		}
		#endregion Model

	}
}
