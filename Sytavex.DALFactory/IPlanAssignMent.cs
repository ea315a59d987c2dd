using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:PlanAssignMent
    /// </summary>
    public interface IPlanAssignMent
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Sytavex.Model.M_PlanAssignMent model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 得到数据列表
        /// </summary>
        DataSet GetList(int PageSize, int PageIndex);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_PlanAssignMent GetModel(int id);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(Sytavex.Model.M_PlanAssignMent model);
    }
}
