namespace Sytavex.BLL
{
	/// <summary>
	///B_User
	/// </summary>
	public class B_User
	{
		private readonly Sytavex.DALFactory.IUser dal=Sytavex.DALFactory.DataAccess.CreateUser();
		public B_User()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到会员数量（0 表示全部）
		/// </summary>
		public int GetUserCount(int groupId, int siteId)
		{
			return dal.GetUserCount(groupId, siteId);
		}

		#endregion  BasicMethod
	}
}
