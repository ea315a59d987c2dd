using System.Data;
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
    /// <summary>
    /// Paging contract: recordCount is passed by ref and receives the total row count alongside the
    /// requested page.
    /// </summary>
    public interface IMonitor
    {
        #region  BasicMethod
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int pageIndex, int pageSize, ref int recordCount);

        #endregion  BasicMethod
    }
}
