namespace Sytavex.BLL
{
	/// <summary>
	///B_Common
	/// </summary>
	public class B_Common
	{
		private readonly Sytavex.DALFactory.ICommon dal=Sytavex.DALFactory.DataAccess.CreateCommon();
		public B_Common()
		{}
	}
}
