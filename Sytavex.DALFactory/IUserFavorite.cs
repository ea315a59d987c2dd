using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserFavorite
    /// </summary>
    public interface IUserFavorite
    {
        /// <summary>
        /// 添加收藏信息
        /// </summary>
        void Add(M_UserFavorite model);

        /// <summary>
        /// 删除收藏信息
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 查询收藏信息
        /// </summary>
        DataSet GetList(int currPage, int pageSize, string WhereStr);
    }
}
