/*
 * Business-layer facade for tasks. It passes every call straight through to one data-access object
 * and returns that object's results unchanged. There is no validation, caching or transaction
 * handling here, so any rule about tasks lives in the data layer.
 */
using System.Data;
using System.Data.SqlClient;

namespace Sytavex.TeleSend.BLL
{
	/// <summary>
	/// 文 件 名：Sytavex.TeleSend_V1.0.BLL.Task.cs
	/// </summary>
	public class B_Task
    {
        /// <summary>
        /// Fetched from the factory at construction and reused by all members.
        /// </summary>
        private DAL.ITask dal = DAL.DataAccess.CreateTask();

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Model.M_Task model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.M_Task model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新任务状态为已执行
        /// </summary>
        public bool UpdateState(int id)
        {
            // Passes only the id, so the data layer alone sets what the executed state is.
            return dal.UpdateState(id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            dal.Delete(id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.M_Task GetModel(int id)
        {

            return dal.GetModel(id);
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
