using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserLog
    /// </summary>
    public interface IUserLog
    {
        /// <summary>
        /// 增加用户日志
        /// </summary>
        void Add(M_UserLog model);

        /// <summary>
        /// 检测是否已付费
        /// </summary>
        bool CheckIsPay(int checkPayType, int modelType, int infoId, int userId, int hourCount, int viewCount);

        /// <summary>
        /// 分页获得用户日志
        /// </summary>
        DataTable ListLog(string whereStr, int pageSize, int pageIndex, ref int total);

        /// <summary>
        /// 扣减用户点数
        /// </summary>
        bool ReducePoint(int userId, int point);
    }
}
