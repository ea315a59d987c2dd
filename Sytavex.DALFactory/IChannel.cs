using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Channel
    /// </summary>
    public interface IChannel
    {
        /// <summary>
        /// 增加频道
        /// </summary>
        int Add(Sytavex.Model.M_Channel model);

        /// <summary>
        /// 彻底删除
        /// </summary>
        void CompleteDelete(int chId);

        /// <summary>
        /// 删除频道
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 获得全部频道
        /// </summary>
        DataTable GetAll();

        /// <summary>
        /// 获得全部频道（分站点）
        /// </summary>
        DataTable GetAll(int siteId);

        /// <summary>
        /// 分页获得频道列表
        /// </summary>
        DataSet GetList(int pageSize, int pageIndex, string strWhere);

        /// <summary>
        /// 设置频道的状态
        /// </summary>
        void SetDisable(int chId, bool isDisabled);

        /// <summary>
        /// 更新频道
        /// </summary>
        int Update(Sytavex.Model.M_Channel model);
    }
}
