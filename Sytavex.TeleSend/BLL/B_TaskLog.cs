/*
 * Business-layer wrapper for task log entries that forwards adding, paging and deleting to a
 * data-access object created with the instance.
 */
using System.Data;
using System.Data.SqlClient;

namespace Sytavex.TeleSend.BLL
{
	/// <summary>
	/// 文 件 名：Sytavex.TeleSend_V1.0.BLL.TaskLog.cs
	/// </summary>
	public class B_TaskLog
    {
        private DAL.ITaskLog dal = DAL.DataAccess.CreateTaskLog();

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Model.M_TaskLog model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete()
        {
            // Takes no id or filter, so which rows are removed is decided wholly by the data
            // layer's Delete.
            dal.Delete();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(int pageIndex, int pageSize, ref int recordCount)
        {
            return dal.GetList(pageIndex, pageSize, ref recordCount);
        }

        #endregion  BasicMethod
    }
}
