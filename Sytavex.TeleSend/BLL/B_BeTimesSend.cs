using System.Data;
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.BLL
{
	/// <summary>
	///B_BeTimesSend
	/// </summary>
	public class B_BeTimesSend
	{
		private readonly Sytavex.TeleSend.DAL.IBeTimesSend dal=Sytavex.TeleSend.DAL.DataAccess.CreateBeTimesSend();
		public B_BeTimesSend()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Sytavex.TeleSend.Model.M_BeTimesSend model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete(int Id)
		{
			dal.Delete(Id);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int Id)
		{
			return dal.Exists(Id);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetList(int pageIndex, int pageSize, ref int recordCount)
		{
			return dal.GetList(pageIndex, pageSize, ref recordCount);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.TeleSend.Model.M_BeTimesSend GetModel(int Id)
		{
			
			return dal.GetModel(Id);
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Sytavex.TeleSend.Model.M_BeTimesSend model)
		{
			dal.Update(model);
		}

		#endregion  BasicMethod
	}
}
