using System.Data;
namespace Sytavex.BLL.CommonModel
{
	/// <summary>
	///B_UserGroupModel
	/// </summary>
	public class B_UserGroupModel
	{
		private readonly Sytavex.DALFactory.IUserGroupModel dal=Sytavex.DALFactory.DataAccess.CreateUserGroupModel();
		public B_UserGroupModel()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetAll()
		{
			return dal.GetAll();
		}

		#endregion  BasicMethod
	}
}
