using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Ad
    /// </summary>
    public interface IAd
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_Ad model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int AdId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(int PageSize, int PageIndex, string strWhere);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_Ad GetModel(int AdId);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_Ad model);
    }
}
