using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Collection
    /// </summary>
    public interface ICollection
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Sytavex.Model.M_Collection model);

        /// <summary>
        /// 插入单个内容
        /// </summary>
        void CollectionData(string tableName, string fieldName, string fieldValue);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(Sytavex.Model.M_Collection model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_Collection GetIdByCollection(int Id);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList();
    }
}
