using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:LbCategory
    /// </summary>
    public interface ILbCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(M_LbCategory model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int lbCategoryId);

        /// <summary>
        /// 获得数据实体
        /// </summary>
        M_LbCategory GetLabeCategoryIdData(int lbCategoryId);

        /// <summary>
        /// 根据栏目Id得到栏目列表
        /// </summary>
        DataTable GetLabelCategoryList(int parentId);

        /// <summary>
        /// 得到标签分类列表
        /// </summary>
        DataTable GetListItemLabelId();

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_LbCategory model);
    }
}
