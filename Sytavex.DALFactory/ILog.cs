using System;
using System.Data;
using Sytavex.Common;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Log
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 添加系统日志
        /// </summary>
        void Add(LogType logType, string userName, int userId, string description, string ipAddress, DateTime logTime);

        /// <summary>
        /// 删除旧日志
        /// </summary>
        void Delete(DateTime logTime);

        /// <summary>
        /// 取得系统日志列表
        /// </summary>
        DataTable GetList(LogType logType, string userName, string startTime, string endTime, int currPage, int pageSize, out int recordCount);
    }
}
