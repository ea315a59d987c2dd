using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_Superior:实体类
	/// </summary>
	[Serializable]
	public class M_Superior
	{
		public M_Superior()
		{}
		#region Model
		private string _endcode;
		private int _id;
		private string _opername;
		private string _psw;
		private string _remarks;
		public string EndCode
		{
			set{ _endcode=value;}
			get{return _endcode;}
		}
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Opername
		{
			set{ _opername=value;}
			get{return _opername;}
		}
		public string Psw
		{
			set{ _psw=value;}
			get{return _psw;}
		}
		public string Remarks
		{
			set{ _remarks=value;}
			get{return _remarks;}
		}
		#endregion Model

	}
}
