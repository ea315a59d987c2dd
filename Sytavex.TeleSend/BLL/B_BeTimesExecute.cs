/*
 * Passes M_BeTimesExecute records to a data-access object that DataAccess builds by reflection
 * when this class is constructed; Add forwards the model unchanged.
 */
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.BLL
{
	/// <summary>
	///B_M_BeTimesExecute
	/// </summary>
	public class B_BeTimesExecute
	{
		private readonly Sytavex.TeleSend.DAL.IBeTimesExecute dal=Sytavex.TeleSend.DAL.DataAccess.CreateBeTimesExecute();
		public B_BeTimesExecute()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Sytavex.TeleSend.Model.M_BeTimesExecute model)
		{
			dal.Add(model);
		}

		#endregion  BasicMethod
	}
}
