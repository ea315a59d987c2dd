using System.Data;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Group
    /// </summary>
    public interface IGroup
    {
        /// <summary>
        /// 根据ID删除指定的用户组
        /// </summary>
        int Delete(int id);

        /// <summary>
        /// 获取管理员用户组列表
        /// </summary>
        DataTable GetAdminGroupList();

        /// <summary>
        /// 获取管理员用户组列表（分站点）
        /// </summary>
        DataTable GetAdminGroupList(int siteId);

        /// <summary>
        /// 获取指定用户组下管理员用户总数
        /// </summary>
        int GetAdminGroupUserCount(int groupId);
    }
}
