using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:FeedBack
    /// </summary>
    public interface IFeedBack
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_FeedBack model);

        /// <summary>
        /// 统计反馈信息
        /// </summary>
        DataSet Count();

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int FeedBackId);

        /// <summary>
        /// 获得一条反馈信息
        /// </summary>
        DataSet GetFeedBack(int FeedBackId);

        /// <summary>
        /// 分页获得反馈列表
        /// </summary>
        DataSet GetList(int pageSize, int pageIndex, string whereStr);

        /// <summary>
        /// 获得反馈的回复
        /// </summary>
        DataTable GetReplyers(int type, int FeedBackId, string author);

        /// <summary>
        /// 更新反馈状态
        /// </summary>
        void UpdateState(int id, int type, int value);
    }
}
