using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Property:实体类
	/// </summary>
	[Serializable]
	public class M_Property
	{
		public M_Property()
		{}
		#region Model
		private int _city;
		private int _flagb;
		private int _flagf;
		private int _id;
		private int _isactive;
		private string _propertycontent;
		private int _propertydwarea;
		private string _propertypic;
		private int _propertyprice;
		private string _propertytemplate;
		private string _propertytitle;
		private int _propertytype;
		private string _propertyvalue;
		public int City
		{
			set{ _city=value;}
			get{return _city;}
		}
		public int FlagB
		{
			set{ _flagb=value;}
			get{return _flagb;}
		}
		public int FlagF
		{
			set{ _flagf=value;}
			get{return _flagf;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int IsActive
		{
			set{ _isactive=value;}
			get{return _isactive;}
		}
		public string PropertyContent
		{
			set{ _propertycontent=value;}
			get{return _propertycontent;}
		}
		public int PropertyDwarea
		{
			set{ _propertydwarea=value;}
			get{return _propertydwarea;}
		}
		public string PropertyPic
		{
			set{ _propertypic=value;}
			get{return _propertypic;}
		}
		public int PropertyPrice
		{
			set{ _propertyprice=value;}
			get{return _propertyprice;}
		}
		public string PropertyTemplate
		{
			set{ _propertytemplate=value;}
			get{return _propertytemplate;}
		}
		public string PropertyTitle
		{
			set{ _propertytitle=value;}
			get{return _propertytitle;}
		}
		public int PropertyType
		{
			set{ _propertytype=value;}
			get{return _propertytype;}
		}
		public string PropertyValue
		{
			set{ _propertyvalue=value;}
			get{return _propertyvalue;}
		}
		#endregion Model

	}
}
