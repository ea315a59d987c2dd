using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Report
    /// </summary>
    public interface IReport
    {
        /// <summary>
        /// 添加
        /// </summary>
        void Add(Sytavex.Model.M_Report model);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(int reportId);

        /// <summary>
        /// 获得列表
        /// </summary>
        DataSet GetList(int pageIndex, int pageSize, string whereStr);

        /// <summary>
        /// 设定状态
        /// </summary>
        void SetStatus(int reportId, int status);
    }
}
