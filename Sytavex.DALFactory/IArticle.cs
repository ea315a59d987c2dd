using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Article
    /// </summary>
    public interface IArticle
    {
        /// <summary>
        /// 添加记录
        /// </summary>
        int Add(M_Article model);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_Article GetArticle(int Id);

        /// <summary>
        /// 获取到期未处理的文章数目
        /// </summary>
        int GetExpireArticleCount(int chId, int colId);

        /// <summary>
        /// 转移到期未处理的文章
        /// </summary>
        void MoveExprieArticle(int chId, int colId);

        /// <summary>
        /// 设置浏览状态
        /// </summary>
        void SetViewState(int Id, string viewerName);

        /// <summary>
        /// 修改记录
        /// </summary>
        int Update(M_Article model);
    }
}
