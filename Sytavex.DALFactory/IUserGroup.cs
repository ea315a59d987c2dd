using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserGroup
    /// </summary>
    public interface IUserGroup
    {
        /// <summary>
        /// 添加
        /// </summary>
        void Add(Sytavex.Model.M_UserGroup model);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(int UserGroupId);

        /// <summary>
        /// 所有列表
        /// </summary>
        System.Data.DataSet GetList(int currPage, int pageSize, string WhereStr);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_UserGroup GetModel(int UserGroupId);

        /// <summary>
        /// 管理用户组的下拉
        /// </summary>
        DataTable ManageList(string StrWhere);

        /// <summary>
        /// 更新
        /// </summary>
        void Update(M_UserGroup model);
    }
}
