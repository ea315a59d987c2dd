using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_PlanAssignMent:实体类
	/// </summary>
	[Serializable]
	public class M_PlanAssignMent
	{
		public M_PlanAssignMent()
		{}
		#region Model
		private string _adescription;
		private int _careerlevel;
		private string _datefrom;
		private string _description;
		private int _id;
		private string _name;
		private DateTime _planbegindate;
		private DateTime _planenddate;
		public string ADescription
		{
			set{ _adescription=value;}
			get{return _adescription;}
		}
		public int CareerLevel
		{
			set{ _careerlevel=value;}
			get{return _careerlevel;}
		}
		public string DateFrom
		{
			set{ _datefrom=value;}
			get{return _datefrom;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public DateTime PlanBeginDate
		{
			set{ _planbegindate=value;}
			get{return _planbegindate;}
		}
		public DateTime PlanEndDate
		{
			set{ _planenddate=value;}
			get{return _planenddate;}
		}
		#endregion Model

	}
}
