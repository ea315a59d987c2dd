using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_AdCategory:实体类
	/// </summary>
	[Serializable]
	public class M_AdCategory
	{
		public M_AdCategory()
		{}
		#region Model
		private int _adcategoryid;
		private int _chanceltype;
		private string _description;
		private int _islock;
		private string _name;
		private string _widthheigth;
		public int AdCategoryId
		{
			set{ _adcategoryid=value;}
			get{return _adcategoryid;}
		}
		public int ChancelType
		{
			set{ _chanceltype=value;}
			get{return _chanceltype;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public int Islock
		{
			set{ _islock=value;}
			get{return _islock;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string WidthHeigth
		{
			set{ _widthheigth=value;}
			get{return _widthheigth;}
		}
		#endregion Model

	}
}
