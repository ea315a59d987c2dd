using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Superior
    /// </summary>
    public interface ISuperior
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Model.M_Superior model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 检索满足指定条件的数据列表
        /// </summary>
        DataTable GetList();

        /// <summary>
        /// 根据主键ID查询一条记录
        /// </summary>
        Model.M_Superior GetIdBySuperior(int id);

        /// <summary>
        /// 修改一条数据
        /// </summary>
        void Update(Model.M_Superior model);
    }
}
