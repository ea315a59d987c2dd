/*
 * Business-layer wrapper for monitor records. Each method forwards its arguments unchanged to one
 * data-access object, obtained once per instance, and adds no checks of its own.
 */
using System.Data;
using System.Data.SqlClient;

namespace Sytavex.TeleSend.BLL
{
	/// <summary>
	/// 文 件 名：Sytavex.TeleSend_V1.0.BLL.Monitor.cs
	/// </summary>
	public class B_Monitor
	{
        /// <summary>
        /// Created when the instance is built and shared by every method below.
        /// </summary>
        private DAL.IMonitor dal = DAL.DataAccess.CreateMonitor();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Model.M_Monitor model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 删除一个任务的监控记录
        /// </summary>
        public void Delete(int taskType, int taskId)
        {
            // Needs both the task type and the task id.
            dal.Delete(taskType, taskId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(int pageIndex, int pageSize, ref int recordCount)
        {
            return dal.GetList(pageIndex, pageSize, ref recordCount);
        }
    }
}
