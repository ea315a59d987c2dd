using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserGroupModelField:实体类
	/// </summary>
	[Serializable]
	public class M_UserGroupModelField
	{
		public M_UserGroupModelField()
		{}
		#region Model
		private string _defaultvalue;
		private string _explain;
		private int _fieldid;
		private DateTime _fieldsort;
		private bool _issearch;
		private bool _isused;
		private string _items;
		private int _maxlength;
		private int _modelid;
		private string _name;
		private bool _required;
		private bool _retract;
		private string _tips;
		private string _title;
		public string DefaultValue
		{
			set{ _defaultvalue=value;}
			get{return _defaultvalue;}
		}
		public string Explain
		{
			set{ _explain=value;}
			get{return _explain;}
		}
		public int FieldId
		{
			set{ _fieldid=value;}
			get{return _fieldid;}
		}
		public DateTime FieldSort
		{
			set{ _fieldsort=value;}
			get{return _fieldsort;}
		}
		public bool IsSearch
		{
			set{ _issearch=value;}
			get{return _issearch;}
		}
		public bool IsUsed
		{
			set{ _isused=value;}
			get{return _isused;}
		}
		public string Items
		{
			set{ _items=value;}
			get{return _items;}
		}
		public int MaxLength
		{
			set{ _maxlength=value;}
			get{return _maxlength;}
		}
		public int ModelId
		{
			set{ _modelid=value;}
			get{return _modelid;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public bool Required
		{
			set{ _required=value;}
			get{return _required;}
		}
		public bool Retract
		{
			set{ _retract=value;}
			get{return _retract;}
		}
		public string Tips
		{
			set{ _tips=value;}
			get{return _tips;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		#endregion Model

	}
}
