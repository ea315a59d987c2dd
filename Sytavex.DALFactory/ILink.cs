using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Link
    /// </summary>
    public interface ILink
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_Link model);

        /// <summary>
        /// 获取List列表
        /// </summary>
        DataSet GetList(int PageSize, int PageIndex, string whereString);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_Link GetModel(int LinkId);

        /// <summary>
        /// 设置红-绿-等
        /// </summary>
        void Set(int LinkId, int Type);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_Link model);
    }
}
