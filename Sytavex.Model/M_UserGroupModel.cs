using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_UserGroupModel:实体类
	/// </summary>
	[Serializable]
	public class M_UserGroupModel
	{
		public M_UserGroupModel()
		{}
		#region Model
		private bool _allowintegration;
		private bool _allowlogon;
		private DateTime _createtime;
		private int _id;
		private string _modelcontent;
		private string _modelhtml;
		private string _modelname;
		private int _modeltype;
		private string _tablename;
		private int _usergroupid;
		public bool AllowIntegration
		{
			set{ _allowintegration=value;}
			get{return _allowintegration;}
		}
		public bool AllowLogon
		{
			set{ _allowlogon=value;}
			get{return _allowlogon;}
		}
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ModelContent
		{
			set{ _modelcontent=value;}
			get{return _modelcontent;}
		}
		public string ModelHtml
		{
			set{ _modelhtml=value;}
			get{return _modelhtml;}
		}
		public string ModelName
		{
			set{ _modelname=value;}
			get{return _modelname;}
		}
		public int ModelType
		{
			set{ _modeltype=value;}
			get{return _modeltype;}
		}
		public string TableName
		{
			set{ _tablename=value;}
			get{return _tablename;}
		}
		public int UserGroupId
		{
			set{ _usergroupid=value;}
			get{return _usergroupid;}
		}
		#endregion Model

	}
}
