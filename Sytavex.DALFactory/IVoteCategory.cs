using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:VoteCategory
    /// </summary>
    public interface IVoteCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_VoteCategory model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_VoteCategory GetCategory(int id);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList();

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_VoteCategory model);
    }
}
