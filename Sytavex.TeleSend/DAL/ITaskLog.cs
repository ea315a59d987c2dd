using System.Data;
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
	/// <summary>
	/// 接口层ITaskLog 的摘要说明
	/// </summary>
    public interface ITaskLog
    {
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_TaskLog model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete();


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int pageIndex, int pageSize, ref int recordCount);
        #endregion  BasicMethod
    }
}
