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

        /// <summary>
        /// 获得待执行列表
        /// </summary>
        System.Data.DataTable GetList();

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int Id);
    }
}
