using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_PowerColumn:实体类
	/// </summary>
	[Serializable]
	public class M_PowerColumn
	{
		public M_PowerColumn()
		{}
		#region Model
		private string _columnerrorcodes;
		public string ColumnErrorCodes
		{
			set{ _columnerrorcodes=value;}
			get{return _columnerrorcodes;}
		}
		#endregion Model

	}
}
