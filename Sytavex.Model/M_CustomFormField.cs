using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_CustomFormField:实体类
	/// </summary>
	[Serializable]
	public class M_CustomFormField
	{
		public M_CustomFormField()
		{}
		#region Model
		private DateTime _adddate;
		private int _customformid;
		private int _fieldid;
		private string _fieldname;
		private string _fieldtype;
		private string _infotitle;
		private bool _isallownull;
		private bool _isdisplay;
		private bool _isdisplaytomember;
		private bool _isrequired;
		private string _name;
		private int _orderid;
		private string _selectvalue;
		public DateTime AddDate
		{
			set{ _adddate=value;}
			get{return _adddate;}
		}
		public int CustomFormId
		{
			set{ _customformid=value;}
			get{return _customformid;}
		}
		public int FieldId
		{
			set{ _fieldid=value;}
			get{return _fieldid;}
		}
		public string FieldName
		{
			set{ _fieldname=value;}
			get{return _fieldname;}
		}
		public string FieldType
		{
			set{ _fieldtype=value;}
			get{return _fieldtype;}
		}
		public string InfoTitle
		{
			set{ _infotitle=value;}
			get{return _infotitle;}
		}
		public bool IsAllowNull
		{
			set{ _isallownull=value;}
			get{return _isallownull;}
		}
		public bool IsDisplay
		{
			set{ _isdisplay=value;}
			get{return _isdisplay;}
		}
		public bool IsDisplayToMember
		{
			set{ _isdisplaytomember=value;}
			get{return _isdisplaytomember;}
		}
		public bool IsRequired
		{
			set{ _isrequired=value;}
			get{return _isrequired;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public int OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public string SelectValue
		{
			set{ _selectvalue=value;}
			get{return _selectvalue;}
		}
		#endregion Model

	}
}
