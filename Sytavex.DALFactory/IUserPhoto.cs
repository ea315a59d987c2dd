using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:UserPhoto
    /// </summary>
    public interface IUserPhoto
    {
        /// <summary>
        /// 增加照片
        /// </summary>
        void AddPhoto(M_UserPhoto model);

        /// <summary>
        /// 删除照片
        /// </summary>
        void DeletePhoto(string IdStr, int UserId, int count);

        /// <summary>
        /// 得到一个照片实体
        /// </summary>
        M_UserPhoto GetPhotoByPhotoId(int Id);

        /// <summary>
        /// 获取个人相册明细
        /// </summary>
        DataTable GetUserPhotoById(int AlbumId, int UserId, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 更新照片
        /// </summary>
        void UpdatePhoto(M_UserPhoto model);
    }
}
