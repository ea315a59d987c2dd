using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:SinglePage
    /// </summary>
    public interface ISinglePage
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Sytavex.Model.M_SinglePage model);

        /// <summary>
        /// 根据一个ID删除一条数据
        /// </summary>
        void Delete(int SingleId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_SinglePage GetModel(int SingleId);

        /// <summary>
        /// 根据对象实体更新一条数据
        /// </summary>
        void Update(Sytavex.Model.M_SinglePage model);

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        DataSet GetList(int currPage, int pageSize);
    }
}
