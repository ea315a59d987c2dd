using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Vote
    /// </summary>
    public interface IVote
    {
        /// <summary>
        /// 增加投票主题
        /// </summary>
        int AddSubject(M_VoteSubject model);

        /// <summary>
        /// 增加投票
        /// </summary>
        void AddVote(M_Vote model);

        /// <summary>
        /// 删除投票主题
        /// </summary>
        void Delete(int subjectId);

        /// <summary>
        /// 获得全部投票
        /// </summary>
        DataTable GetAll();

        /// <summary>
        /// 获得投票主题
        /// </summary>
        DataTable GetSubject(int subjectId);

        /// <summary>
        /// 分页获得投票主题列表
        /// </summary>
        DataTable GetSubjects(int pageSize, int pageIndex, string whereStr, ref int total);

        /// <summary>
        /// 得到一个投票对象实体
        /// </summary>
        M_Vote GetVoteIdbyInfo(int voteId);

        /// <summary>
        /// 更新投票主题
        /// </summary>
        void UpdateSubject(M_VoteSubject model);

        /// <summary>
        /// 更新投票
        /// </summary>
        void UpdateVote(M_Vote model);
    }
}
