using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Card
    /// </summary>
    public interface ICard
    {
        /// <summary>
        /// 添加一条卡密信息
        /// </summary>
        string Add(M_Card model);

        /// <summary>
        /// 更新卡密信息
        /// </summary>
        void Update(M_Card model);

        /// <summary>
        /// 删除卡密信息
        /// </summary>
        void Delete(string account);

        /// <summary>
        /// 获取指定卡密账号信息
        /// </summary>
        M_Card GetCard(string account);

        /// <summary>
        /// 获取卡密信息(分页)
        /// </summary>
        DataSet GetCards(int pageSize, int pageIndex, string whereString);

        /// <summary>
        /// 获取卡密信息
        /// </summary>
        DataTable GetCardsByType(CardType type);

        /// <summary>
        /// 获取指定用户卡密信息(包括其下级分站账户信息)
        /// </summary>
        DataTable GetCardsByUser(string userName);
    }
}
