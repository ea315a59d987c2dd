using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Anomaly
    /// </summary>
    public interface IAnomaly
    {
        /// <summary>
        /// 加入
        /// </summary>
        bool Add(M_Anomaly model);

        /// <summary>
        /// 检测是否已设置
        /// </summary>
        bool CheckHas(int chId, int infoId);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(int id);

        /// <summary>
        /// 获取列表
        /// </summary>
        DataTable GetList(int chId, int pageIndex, int pageSize, ref int recordCount);
    }
}
