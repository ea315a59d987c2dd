using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:PowerGroup
    /// </summary>
    public interface IPowerGroup
    {
        /// <summary>
        /// 自定义的权限列表
        /// </summary>
        DataTable CustomPowerList();

        /// <summary>
        /// 删除对应的权限
        /// </summary>
        void Del(int PowerId);

        /// <summary>
        /// 添加一个权限
        /// </summary>
        void Insert(M_PowerGroup model);

        /// <summary>
        /// 权限管理中的普通列表
        /// </summary>
        DataTable Manage();

        /// <summary>
        /// 权限列显示名称的列表
        /// </summary>
        DataTable PowerColumnNameList();

        /// <summary>
        /// 获取权限模型
        /// </summary>
        DataTable PowerModelList();

        /// <summary>
        /// 显示对应的权限
        /// </summary>
        M_PowerGroup Show(int PowerId);

        /// <summary>
        /// 更新权限
        /// </summary>
        void Update(M_PowerGroup model);
    }
}
