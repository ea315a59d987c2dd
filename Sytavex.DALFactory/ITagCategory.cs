using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:TagCategory
    /// </summary>
    public interface ITagCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Model.M_TagCategory model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(Model.M_TagCategory model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int tagCategoryId);

        /// <summary>
        /// 检索满足指定条件的数据列表
        /// </summary>
        DataTable GetList();
    }
}
