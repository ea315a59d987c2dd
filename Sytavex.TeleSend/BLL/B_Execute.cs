/*
 * Forwards adds, listing and deletion by Id of M_Execute entries to an IExecute object that
 * DataAccess creates for each instance. It adds no checks of its own.
 */
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.BLL
{
	/// <summary>
	///B_Execute
	/// </summary>
	public class B_Execute
	{
		private readonly Sytavex.TeleSend.DAL.IExecute dal=Sytavex.TeleSend.DAL.DataAccess.CreateExecute();
		public B_Execute()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Sytavex.TeleSend.Model.M_Execute model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 获得待执行列表
		/// </summary>
		public System.Data.DataTable GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			dal.Delete(Id);
		}

		#endregion  BasicMethod
	}
}
