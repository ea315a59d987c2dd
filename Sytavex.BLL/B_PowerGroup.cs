using Sytavex.Model;
namespace Sytavex.BLL
{
	/// <summary>
	///B_PowerGroup
	/// </summary>
	public class B_PowerGroup
	{
		private readonly Sytavex.DALFactory.IPowerGroup dal=Sytavex.DALFactory.DataAccess.CreatePowerGroup();
		public B_PowerGroup()
		{}
		#region  BasicMethod

		/// <summary>
		/// 显示对应的权限
		/// </summary>
		public Sytavex.Model.M_PowerGroup Show(int PowerId)
		{
			return dal.Show(PowerId);
		}

		#endregion  BasicMethod
	}
}
