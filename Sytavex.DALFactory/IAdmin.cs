using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Admin
    /// </summary>
    public interface IAdmin
    {
        /// <summary>
        /// 添加一个数据
        /// </summary>
        bool Add(Sytavex.Model.M_Admin model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 根据用户组读取管理员
        /// </summary>
        DataTable GetAdminByGroupID(int goupID);

        /// <summary>
        /// 读取管理员
        /// </summary>
        DataTable GetAdminList();

        /// <summary>
        /// 得到某用户组的管理员数量
        /// </summary>
        string GetGroupAdminCount(int goupID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_Admin GetModel(int userId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_Admin GetModel(string loginName, string password);

        /// <summary>
        /// 得到一个子站管理员对象实体
        /// </summary>
        Sytavex.Model.M_Admin GetSubSiteAdmin(int SiteId);

        /// <summary>
        /// 更新个人信息
        /// </summary>
        void UpdateInfo(Sytavex.Model.M_Admin model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void UpdateState(Sytavex.Model.M_Admin model);
    }
}
