using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserGroupModel
    /// </summary>
    public interface IUserGroupModel
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(M_UserGroupModel model);

        /// <summary>
        /// 会员组用户组表数据
        /// </summary>
        int AddInfoModel(DataTable dt, string TableName);

        /// <summary>
        /// 创建会员组用户组附属模型表
        /// </summary>
        void AddTable(string TableName);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int Id);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetAll();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_UserGroupModel GetModel(int Id);

        /// <summary>
        /// 得到会员组用户组每一个模型的所有字段类型
        /// </summary>
        DataTable GetTextType(int ModelId);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_UserGroupModel model);

        /// <summary>
        /// 修改会员组用户组表数据
        /// </summary>
        void UpdateInfoModel(DataTable dt, string TableName);

        /// <summary>
        /// 更新模型模板
        /// </summary>
        void UpdateModelHtml(M_UserGroupModel model);

        /// <summary>
        /// 更新用户组ID
        /// </summary>
        void UpdateUserGroupId(int Id, int UserGroupId);
    }
}
