using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Dictionary:实体类
	/// </summary>
	[Serializable]
	public class M_Dictionary
	{
		public M_Dictionary()
		{}
		#region Model
		private int _attribute;
		private string _dicname;
		private int _id;
		private int _parentid;
		public int Attribute
		{
			set{ _attribute=value;}
			get{return _attribute;}
		}
		public string DicName
		{
			set{ _dicname=value;}
			get{return _dicname;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int ParentId
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		#endregion Model

	}
}
