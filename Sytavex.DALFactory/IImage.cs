using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Image
    /// </summary>
    public interface IImage
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(M_Image model);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_Image GetItem(int imgId);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_Image model);
    }
}
