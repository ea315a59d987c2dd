using System.Data;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Bbs
    /// </summary>
    public interface IBbs
    {
        /// <summary>
        /// 在线说服务端--添加用户
        /// </summary>
        void AddDntUser(string username, string password, string email);

        /// <summary>
        /// 获取论坛用户信息
        /// </summary>
        DataRow GetBbsUser(string username, string password);

        /// <summary>
        /// 获取论坛默认用户组
        /// </summary>
        int GetGroupId();

        /// <summary>
        /// 在线说服务端--修改用户密码
        /// </summary>
        void UpdateDntPassWord(string username, string password);
    }
}
