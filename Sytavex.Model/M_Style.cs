using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Style:实体类
	/// </summary>
	[Serializable]
	public class M_Style
	{
		public M_Style()
		{}
		#region Model
		private int _id;
		private int _modelid;
		private string _stylecontent;
		private string _stylename;
		private string _stylepath;
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int ModelID
		{
			set{ _modelid=value;}
			get{return _modelid;}
		}
		public string StyleContent
		{
			set{ _stylecontent=value;}
			get{return _stylecontent;}
		}
		public string StyleName
		{
			set{ _stylename=value;}
			get{return _stylename;}
		}
		public string StylePath
		{
			set{ _stylepath=value;}
			get{return _stylepath;}
		}
		#endregion Model

	}
}
