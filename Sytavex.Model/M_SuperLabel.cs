using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_SuperLabel:实体类
	/// </summary>
	[Serializable]
	public class M_SuperLabel
	{
		public M_SuperLabel()
		{}
		#region Model
		private DateTime _addtime;
		private bool _databaseconn;
		private int _fathersuperid;
		private string _fields;
		private string _hosttable;
		private string _indatabase;
		private bool _isin;
		private int _ismodeltable;
		private int _showorder;
		private string _sqlcomm;
		private string _superdes;
		private int _superid;
		private string _superlink;
		private string _supername;
		private string _supertag;
		private int _supertype;
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public bool DataBaseConn
		{
			set{ _databaseconn=value;}
			get{return _databaseconn;}
		}
		public int FatherSuperId
		{
			set{ _fathersuperid=value;}
			get{return _fathersuperid;}
		}
		public string Fields
		{
			set{ _fields=value;}
			get{return _fields;}
		}
		public string HostTable
		{
			set{ _hosttable=value;}
			get{return _hosttable;}
		}
		public string InDataBase
		{
			set{ _indatabase=value;}
			get{return _indatabase;}
		}
		public bool IsIn
		{
			set{ _isin=value;}
			get{return _isin;}
		}
		public int IsModelTable
		{
			set{ _ismodeltable=value;}
			get{return _ismodeltable;}
		}
		public int ShowOrder
		{
			set{ _showorder=value;}
			get{return _showorder;}
		}
		public string SqlComm
		{
			set{ _sqlcomm=value;}
			get{return _sqlcomm;}
		}
		public string SuperDes
		{
			set{ _superdes=value;}
			get{return _superdes;}
		}
		public int SuperId
		{
			set{ _superid=value;}
			get{return _superid;}
		}
		public string SuperLink
		{
			set{ _superlink=value;}
			get{return _superlink;}
		}
		public string SuperName
		{
			set{ _supername=value;}
			get{return _supername;}
		}
		public string SuperTag
		{
			set{ _supertag=value;}
			get{return _supertag;}
		}
		public int SuperType
		{
			set{ _supertype=value;}
			get{return _supertype;}
		}
		#endregion Model

	}
}
