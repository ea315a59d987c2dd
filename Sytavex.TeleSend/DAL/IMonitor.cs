/*
 * Data-access contract used by B_Monitor to add, page and delete monitor records.
 */
using System.Data;
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
    /// <summary>
    /// Delete selects records by task type and task id together, not by a row id.
    /// </summary>
    public interface IMonitor
    {
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_Monitor model);

        /// <summary>
        /// 删除一个任务的监控记录
        /// </summary>
        void Delete(int taskType, int taskId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int pageIndex, int pageSize, ref int recordCount);

        #endregion  BasicMethod
    }
}
