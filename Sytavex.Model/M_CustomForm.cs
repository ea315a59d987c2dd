using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_CustomForm:实体类
	/// </summary>
	[Serializable]
	public class M_CustomForm
	{
		public M_CustomForm()
		{}
		#region Model
		private string _buttonname;
		private int _customformid;
		private int _customformmodelid;
		private DateTime _endtime;
		private string _formdesc;
		private string _formname;
		private bool _isshowlimit;
		private bool _isshowvoteresult;
		private int _limitnum;
		private string _limituserid;
		private bool _needlogin;
		private bool _needvalidatecode;
		private DateTime _starttime;
		private string _successprompt;
		public string ButtonName
		{
			set{ _buttonname=value;}
			get{return _buttonname;}
		}
		public int CustomFormId
		{
			set{ _customformid=value;}
			get{return _customformid;}
		}
		public int CustomFormModelId
		{
			set{ _customformmodelid=value;}
			get{return _customformmodelid;}
		}
		public DateTime EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		public string FormDesc
		{
			set{ _formdesc=value;}
			get{return _formdesc;}
		}
		public string FormName
		{
			set{ _formname=value;}
			get{return _formname;}
		}
		public bool isShowLimit
		{
			set{ _isshowlimit=value;}
			get{return _isshowlimit;}
		}
		public bool IsShowVoteResult
		{
			set{ _isshowvoteresult=value;}
			get{return _isshowvoteresult;}
		}
		public int limitNum
		{
			set{ _limitnum=value;}
			get{return _limitnum;}
		}
		public string limitUserId
		{
			set{ _limituserid=value;}
			get{return _limituserid;}
		}
		public bool NeedLogin
		{
			set{ _needlogin=value;}
			get{return _needlogin;}
		}
		public bool NeedValidateCode
		{
			set{ _needvalidatecode=value;}
			get{return _needvalidatecode;}
		}
		public DateTime StartTime
		{
			set{ _starttime=value;}
			get{return _starttime;}
		}
		public string SuccessPrompt
		{
			set{ _successprompt=value;}
			get{return _successprompt;}
		}
		#endregion Model

	}
}
