using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Property
    /// </summary>
    public interface IProperty
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Sytavex.Model.M_Property model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Sytavex.Model.M_Property model);

        /// <summary>
        /// 更新属性区域
        /// </summary>
        void UpdatePropertyArea(int id, int type, string value, int flag);

        /// <summary>
        /// 根据id删除一条数据
        /// </summary>
        bool Delete(string idStr);

        /// <summary>
        /// 获得所有下级属性
        /// </summary>
        DataTable GetAllSubProperty(string subIdStr);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_Property GetModel(int Id);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList();

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int parentId);

        /// <summary>
        /// 获得所有下级属性
        /// </summary>
        DataTable GetAllSubProperty(string subIdStr, int siteid);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(string idStr);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int siteid, int siteid1);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int parentId, string siteid);
    }
}
