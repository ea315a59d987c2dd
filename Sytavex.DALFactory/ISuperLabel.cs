using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:SuperLabel
    /// </summary>
    public interface ISuperLabel
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_SuperLabel model);

        /// <summary>
        /// 检测名称是否已存在
        /// </summary>
        int CheckName(string Name);

        /// <summary>
        /// 执行并检查SQL语句
        /// </summary>
        DataTable CheckSql(string sql);

        /// <summary>
        /// 在指定数据库上执行SQL语句
        /// </summary>
        DataTable DataBaseTypeSql(string LinkPath, string DataBaseType, string sql);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int SuperId);

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        DataSet GetList(int currPage, int pageSize);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_SuperLabel GetModel(int SuperId);

        /// <summary>
        /// 根据名称获得ID
        /// </summary>
        int GetSuperId(string Name);

        /// <summary>
        /// 检测是否为模型表
        /// </summary>
        bool IsModelTable(string TableName);

        /// <summary>
        /// 导出超级标签
        /// </summary>
        DataSet SuperLabelOut(string InSuperId);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_SuperLabel model);
    }
}
