using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Special
    /// </summary>
    public interface ISpecial
    {
        /// <summary>
        /// 增加专题
        /// </summary>
        void Add(M_Special model);

        /// <summary>
        /// 获得频道的专题
        /// </summary>
        DataTable GetChannelSpecial(int chId);

        /// <summary>
        /// 彻底删除专题
        /// </summary>
        void CompleteDelete(int specialId);

        /// <summary>
        /// 删除专题
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 获得全部专题
        /// </summary>
        DataTable GetAllSpecial();

        /// <summary>
        /// 得到一个专题实体
        /// </summary>
        M_Special GetSpecial(int id);

        /// <summary>
        /// 获得下级专题
        /// </summary>
        DataTable GetSpecialByParentId(int id);

        /// <summary>
        /// 获得专题列表
        /// </summary>
        DataTable GetSpecials(int SelectType);

        /// <summary>
        /// 更新专题
        /// </summary>
        void Update(M_Special model);
    }
}
