using System.Data;
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
    /// <summary>
    /// Add and Update report success as bool, while Delete returns void and gives no result to its
    /// caller.
    /// </summary>
    public interface ITask
    {
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Model.M_Task model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.M_Task model);


        /// <summary>
        /// 更新任务状态为已执行
        /// </summary>
        bool UpdateState(int id);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int id);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.M_Task GetModel(int id);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int pageIndex, int pageSize, ref int recordCount);

        #endregion  BasicMethod
    }
}
