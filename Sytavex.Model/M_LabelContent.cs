using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_LabelContent:实体类
	/// </summary>
	[Serializable]
	public class M_LabelContent
	{
		public M_LabelContent()
		{}
		#region Model
		private string _content;
		private string _description;
		private int _isplan;
		private int _labelcategoryid;
		private string _name;
		private int _type;
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public int IsPlan
		{
			set{ _isplan=value;}
			get{return _isplan;}
		}
		public int LabelCategoryId
		{
			set{ _labelcategoryid=value;}
			get{return _labelcategoryid;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		#endregion Model

	}
}
