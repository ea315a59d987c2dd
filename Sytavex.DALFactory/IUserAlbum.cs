using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserAlbum
    /// </summary>
    public interface IUserAlbum
    {
        /// <summary>
        /// 增加相册
        /// </summary>
        void AddAlbum(M_UserAlbum model);

        /// <summary>
        /// 删除相册
        /// </summary>
        void DeleteAlbum(int Id, int UserId);

        /// <summary>
        /// 得到一个相册实体
        /// </summary>
        M_UserAlbum GetAlbumById(int Id, int userId);

        /// <summary>
        /// 分页获得用户的相册
        /// </summary>
        DataTable GetUserAlbumByUserId(int userId, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 更新相册
        /// </summary>
        void UpdateAlbum(M_UserAlbum model);
    }
}
