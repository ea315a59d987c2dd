using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:PowerColumn
    /// </summary>
    public interface IPowerColumn
    {
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_PowerColumn GetModel(int id);
    }
}
