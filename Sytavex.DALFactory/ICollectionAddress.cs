using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:CollectionAddress
    /// </summary>
    public interface ICollectionAddress
    {
        /// <summary>
        /// 增加一条采集地址
        /// </summary>
        void Add(M_CollectionAddress model);

        /// <summary>
        /// 按采集项目和状态删除采集地址
        /// </summary>
        bool DeleteCollId(int collid, bool state);

        /// <summary>
        /// 获得采集项目的采集地址
        /// </summary>
        DataTable GetCollIdByCollAddress(int CollId);

        /// <summary>
        /// 分页获得采集项目的采集地址
        /// </summary>
        DataTable GetCollIdByList(int collid, bool state, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 检测采集地址是否已存在
        /// </summary>
        bool IsCheckAddress(string address);

        /// <summary>
        /// 更新采集地址状态
        /// </summary>
        void UpdateState(string address);
    }
}
