using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_VoteCategory:实体类
	/// </summary>
	[Serializable]
	public class M_VoteCategory
	{
		public M_VoteCategory()
		{}
		#region Model
		private int _categoryid;
		private string _categoryname;
		public int CategoryID
		{
			set{ _categoryid=value;}
			get{return _categoryid;}
		}
		public string CategoryName
		{
			set{ _categoryname=value;}
			get{return _categoryname;}
		}
		#endregion Model

	}
}
