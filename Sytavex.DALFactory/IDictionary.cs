using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Dictionary
    /// </summary>
    public interface IDictionary
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(M_Dictionary model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        int Delete(int id);

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        DataSet GetList(int pageSize, int pageIndex, string whereStr);

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        System.Data.DataSet GetList(int pageSize, int pageIndex, string whereStr, int siteid);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_Dictionary GetModel(int id);

        /// <summary>
        /// 单表获取实体
        /// </summary>
        Sytavex.Model.M_Dictionary GetModel(int id, int siteid);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        int Update(M_Dictionary model);
    }
}
