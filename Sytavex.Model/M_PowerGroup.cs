using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_PowerGroup:实体类
	/// </summary>
	[Serializable]
	public class M_PowerGroup
	{
		public M_PowerGroup()
		{}
		#region Model
		private DateTime _addtime;
		private string _adduser;
		private string _article;
		private string _infor;
		private int _islook;
		private string _mastername;
		private string _name;
		private string _news;
		private string _powerauding;
		private int _powerauditing;
		private int _powerid;
		private string _powername;
		private string _special;
		private string _temp;
		private string _tool;
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		public string AddUser
		{
			set{ _adduser=value;}
			get{return _adduser;}
		}
		public string Article
		{
			set{ _article=value;}
			get{return _article;}
		}
		public string Infor
		{
			set{ _infor=value;}
			get{return _infor;}
		}
		public int IsLook
		{
			set{ _islook=value;}
			get{return _islook;}
		}
		public string MasterName
		{
			set{ _mastername=value;}
			get{return _mastername;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public string News
		{
			set{ _news=value;}
			get{return _news;}
		}
		public string PowerAuding
		{
			set{ _powerauding=value;}
			get{return _powerauding;}
		}
		public int PowerAuditing
		{
			set{ _powerauditing=value;}
			get{return _powerauditing;}
		}
		public int PowerId
		{
			set{ _powerid=value;}
			get{return _powerid;}
		}
		public string PowerName
		{
			set{ _powername=value;}
			get{return _powername;}
		}
		public string Special
		{
			set{ _special=value;}
			get{return _special;}
		}
		public string Temp
		{
			set{ _temp=value;}
			get{return _temp;}
		}
		public string Tool
		{
			set{ _tool=value;}
			get{return _tool;}
		}
		#endregion Model

	}
}
