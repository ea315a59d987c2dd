using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
	/// <summary>
	/// 接口层IExecute 的摘要说明
	/// </summary>
    public interface IExecute
    {
        /// <summary>
        /// Add is the only member; this contract gives no way to read or remove execution records.
        /// </summary>
        void Add(M_Execute model);
    }
}
