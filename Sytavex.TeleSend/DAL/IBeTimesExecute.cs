/*
 * Data-access contract with a single member that stores one execute record.
 */
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
    /// <summary>
    /// 接口层IBeTimesExecute 的摘要说明
    /// </summary>
    public interface IBeTimesExecute
    {
        void Add(Model.M_BeTimesExecute model);
    }
}
