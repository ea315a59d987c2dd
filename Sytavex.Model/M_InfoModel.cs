using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_InfoModel:实体类
	/// </summary>
	[Serializable]
	public class M_InfoModel
	{
		public M_InfoModel()
		{}
		#region Model
		private DateTime _createtime;
		private bool _ishtml;
		private string _modeldesc;
		private bool _modelhtml;
		private int _modelid;
		private string _modelname;
		private int _orderid;
		private int _siteid;
		private string _spacesize;
		private string _tablename;
		private string _uploadpath;
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		public bool IsHtml
		{
			set{ _ishtml=value;}
			get{return _ishtml;}
		}
		public string ModelDesc
		{
			set{ _modeldesc=value;}
			get{return _modeldesc;}
		}
		public bool ModelHtml
		{
			set{ _modelhtml=value;}
			get{return _modelhtml;}
		}
		public int ModelId
		{
			set{ _modelid=value;}
			get{return _modelid;}
		}
		public string ModelName
		{
			set{ _modelname=value;}
			get{return _modelname;}
		}
		/// <summary>
		/// 同OrderId
		/// </summary>
		public int OrderID
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public int OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public int SiteId
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		public string SpaceSize
		{
			set{ _spacesize=value;}
			get{return _spacesize;}
		}
		public string TableName
		{
			set{ _tablename=value;}
			get{return _tablename;}
		}
		public string UploadPath
		{
			set{ _uploadpath=value;}
			get{return _uploadpath;}
		}
		#endregion Model

	}
}
