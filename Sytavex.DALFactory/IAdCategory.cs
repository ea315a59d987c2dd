using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:AdCategory
    /// </summary>
    public interface IAdCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_AdCategory model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int AdCategoryId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(int PageSize, int PageIndex, string strWhere);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_AdCategory GetModel(int AdCategoryId);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_AdCategory model);
    }
}
