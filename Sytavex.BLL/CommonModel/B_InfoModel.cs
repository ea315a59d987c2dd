namespace Sytavex.BLL.CommonModel
{
	/// <summary>
	///B_InfoModel
	/// </summary>
	public class B_InfoModel
	{
		private readonly Sytavex.DALFactory.IInfoModel dal=Sytavex.DALFactory.DataAccess.CreateInfoModel();
		public B_InfoModel()
		{}
	}
}
