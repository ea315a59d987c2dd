using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserMessage
    /// </summary>
    public interface IUserMessage
    {
        /// <summary>
        /// 发送短消息
        /// </summary>
        void AddMessage(M_UserMessage model);

        /// <summary>
        /// 删除短消息
        /// </summary>
        void DeleteMessage(string idStr, int userId);

        /// <summary>
        /// 获得一条短消息(接收)
        /// </summary>
        DataRow GetMessageById(int id, int userId);

        /// <summary>
        /// 分页获得用户的短消息
        /// </summary>
        DataTable GetMessageByUserId(int userId, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 回复短消息
        /// </summary>
        void ResumeMessage(M_UserMessage model);
    }
}
