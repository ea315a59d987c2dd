namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:User
    /// </summary>
    public interface IUser
    {
        /// <summary>
        /// 得到会员数量（0 表示全部）
        /// </summary>
        int GetUserCount(int groupId, int siteId);
    }
}
