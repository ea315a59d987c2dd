using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_ModelField:实体类
	/// </summary>
	[Serializable]
	public class M_ModelField
	{
		public M_ModelField()
		{}
		#region Model
		private string _defaultvalue;
		private bool _fieldenname;
		private int _fieldid;
		private string _fieldname;
		private bool _fieldts;
		private string _fieldtype;
		private DateTime _inserttime;
		private string _insertuserid;
		private int _ismustfill;
		private bool _isshowadd;
		private bool _isshowmanage;
		private int _issys;
		private bool _isuserinsert;
		private DateTime _lastupdatetime;
		private int _modelid;
		private int _ordernum;
		public string DefaultValue
		{
			set{ _defaultvalue=value;}
			get{return _defaultvalue;}
		}
		public bool FieldEnName
		{
			set{ _fieldenname=value;}
			get{return _fieldenname;}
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
		public bool FieldTs
		{
			set{ _fieldts=value;}
			get{return _fieldts;}
		}
		public string FieldType
		{
			set{ _fieldtype=value;}
			get{return _fieldtype;}
		}
		public DateTime InsertTime
		{
			set{ _inserttime=value;}
			get{return _inserttime;}
		}
		public string InsertUserId
		{
			set{ _insertuserid=value;}
			get{return _insertuserid;}
		}
		public int IsMustFill
		{
			set{ _ismustfill=value;}
			get{return _ismustfill;}
		}
		public bool IsShowAdd
		{
			set{ _isshowadd=value;}
			get{return _isshowadd;}
		}
		public bool IsShowManage
		{
			set{ _isshowmanage=value;}
			get{return _isshowmanage;}
		}
		public int IsSys
		{
			set{ _issys=value;}
			get{return _issys;}
		}
		public bool IsUserInsert
		{
			set{ _isuserinsert=value;}
			get{return _isuserinsert;}
		}
		public DateTime LastUpdateTime
		{
			set{ _lastupdatetime=value;}
			get{return _lastupdatetime;}
		}
		public int ModelId
		{
			set{ _modelid=value;}
			get{return _modelid;}
		}
		public int OrderNum
		{
			set{ _ordernum=value;}
			get{return _ordernum;}
		}
		#endregion Model

	}
}
