using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:CustomFormField
    /// </summary>
    public interface ICustomFormField
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_CustomFormField model);

        /// <summary>
        /// 增加一条数据（分站点）
        /// </summary>
        void Add(M_CustomFormField model, int siteId);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Del(int FieldId);

        /// <summary>
        /// 获得会员可见的字段
        /// </summary>
        DataTable GetIsUserList(int CustomFormId);

        /// <summary>
        /// 获得表单的所有字段
        /// </summary>
        DataTable GetList(int CustomFormId);

        /// <summary>
        /// 获得表单的所有字段（分站点）
        /// </summary>
        DataTable GetList(int CustomFormId, int siteId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_CustomFormField GetModel(int CustomFormId, string Name);

        /// <summary>
        /// 获得可选属性为真的字段
        /// </summary>
        DataTable GetSelectPropertyTrue(int CustomFormId);

        /// <summary>
        /// 获得标题字段
        /// </summary>
        DataTable GetTitleList(int CustomFormId);

        /// <summary>
        /// 移动字段顺序
        /// </summary>
        void MoveField(int CustomFormId, int FieldId, string MoveType);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_CustomFormField model);
    }
}
