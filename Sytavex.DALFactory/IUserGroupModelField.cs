using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserGroupModelField
    /// </summary>
    public interface IUserGroupModelField
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_UserGroupModelField model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Del(int FieldId);

        /// <summary>
        /// 获得会员可见的字段
        /// </summary>
        DataTable GetIsUserList(int ModelId);

        /// <summary>
        /// 获得模型的所有字段
        /// </summary>
        DataTable GetList(int ModelId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_UserGroupModelField GetModel(int FieldId);

        /// <summary>
        /// 获得可选属性为真的字段
        /// </summary>
        DataTable GetSelectPropertyTrue(int ModelId);

        /// <summary>
        /// 获得标题字段
        /// </summary>
        DataTable GetTitleList(int ModelId);

        /// <summary>
        /// 移动字段顺序
        /// </summary>
        void MoveField(int ModelId, int FieldId, string MoveType);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_UserGroupModelField model);
    }
}
