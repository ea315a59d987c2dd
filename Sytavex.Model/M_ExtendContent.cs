using System;
namespace Sytavex.Model
{
	/// <summary>
	/// M_ExtendContent:实体类
	/// </summary>
	[Serializable]
	public class M_ExtendContent
	{
		public M_ExtendContent()
		{}
		#region Model
		private bool _bit;
		private int _chid;
		private int _colid;
		private string _econtent01;
		private string _econtent02;
		private string _econtent03;
		private string _econtent04;
		private string _econtent05;
		private string _econtent06;
		private string _econtent07;
		private string _econtent08;
		private string _econtent09;
		private string _econtent10;
		private string _econtent11;
		private string _econtent12;
		private string _econtent13;
		private string _econtent14;
		private string _econtent15;
		private string _econtent16;
		private string _econtent17;
		private string _econtent18;
		private string _econtent19;
		private string _econtent20;
		private string _econtent21;
		private string _econtent22;
		private string _econtent23;
		private string _econtent24;
		private string _econtent25;
		private string _econtent26;
		private string _econtent27;
		private string _econtent28;
		private string _econtent29;
		private string _econtent30;
		private string _econtent31;
		private string _econtent32;
		private string _econtent33;
		private string _econtent34;
		private string _econtent35;
		private int _id;
		private int _infoid;
		public bool Bit
		{
			set{ _bit=value;}
			get{return _bit;}
		}
		public int ChID
		{
			set{ _chid=value;}
			get{return _chid;}
		}
		public int ColID
		{
			set{ _colid=value;}
			get{return _colid;}
		}
		public string EContent01
		{
			set{ _econtent01=value;}
			get{return _econtent01;}
		}
		public string EContent02
		{
			set{ _econtent02=value;}
			get{return _econtent02;}
		}
		public string EContent03
		{
			set{ _econtent03=value;}
			get{return _econtent03;}
		}
		public string EContent04
		{
			set{ _econtent04=value;}
			get{return _econtent04;}
		}
		public string EContent05
		{
			set{ _econtent05=value;}
			get{return _econtent05;}
		}
		public string EContent06
		{
			set{ _econtent06=value;}
			get{return _econtent06;}
		}
		public string EContent07
		{
			set{ _econtent07=value;}
			get{return _econtent07;}
		}
		public string EContent08
		{
			set{ _econtent08=value;}
			get{return _econtent08;}
		}
		public string EContent09
		{
			set{ _econtent09=value;}
			get{return _econtent09;}
		}
		public string EContent10
		{
			set{ _econtent10=value;}
			get{return _econtent10;}
		}
		public string EContent11
		{
			set{ _econtent11=value;}
			get{return _econtent11;}
		}
		public string EContent12
		{
			set{ _econtent12=value;}
			get{return _econtent12;}
		}
		public string EContent13
		{
			set{ _econtent13=value;}
			get{return _econtent13;}
		}
		public string EContent14
		{
			set{ _econtent14=value;}
			get{return _econtent14;}
		}
		public string EContent15
		{
			set{ _econtent15=value;}
			get{return _econtent15;}
		}
		public string EContent16
		{
			set{ _econtent16=value;}
			get{return _econtent16;}
		}
		public string EContent17
		{
			set{ _econtent17=value;}
			get{return _econtent17;}
		}
		public string EContent18
		{
			set{ _econtent18=value;}
			get{return _econtent18;}
		}
		public string EContent19
		{
			set{ _econtent19=value;}
			get{return _econtent19;}
		}
		public string EContent20
		{
			set{ _econtent20=value;}
			get{return _econtent20;}
		}
		public string EContent21
		{
			set{ _econtent21=value;}
			get{return _econtent21;}
		}
		public string EContent22
		{
			set{ _econtent22=value;}
			get{return _econtent22;}
		}
		public string EContent23
		{
			set{ _econtent23=value;}
			get{return _econtent23;}
		}
		public string EContent24
		{
			set{ _econtent24=value;}
			get{return _econtent24;}
		}
		public string EContent25
		{
			set{ _econtent25=value;}
			get{return _econtent25;}
		}
		public string EContent26
		{
			set{ _econtent26=value;}
			get{return _econtent26;}
		}
		public string EContent27
		{
			set{ _econtent27=value;}
			get{return _econtent27;}
		}
		public string EContent28
		{
			set{ _econtent28=value;}
			get{return _econtent28;}
		}
		public string EContent29
		{
			set{ _econtent29=value;}
			get{return _econtent29;}
		}
		public string EContent30
		{
			set{ _econtent30=value;}
			get{return _econtent30;}
		}
		public string EContent31
		{
			set{ _econtent31=value;}
			get{return _econtent31;}
		}
		public string EContent32
		{
			set{ _econtent32=value;}
			get{return _econtent32;}
		}
		public string EContent33
		{
			set{ _econtent33=value;}
			get{return _econtent33;}
		}
		public string EContent34
		{
			set{ _econtent34=value;}
			get{return _econtent34;}
		}
		public string EContent35
		{
			set{ _econtent35=value;}
			get{return _econtent35;}
		}
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int InfoID
		{
			set{ _infoid=value;}
			get{return _infoid;}
		}
		#endregion Model

	}
}
