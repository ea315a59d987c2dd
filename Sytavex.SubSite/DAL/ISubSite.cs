using System.Data;
using System.Data.SqlClient;
 
using Sytavex.SubSite.Model;
namespace Sytavex.SubSite.DAL
{
	/// <summary>
	/// 接口层Qianbo_SubSite
	/// </summary>
	public interface ISubSite
	{
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Sytavex.SubSite.Model.M_SubSite model);		

		/// <summary>
		/// 删除一条数据
		/// </summary>		
		void Delete(int id,string connStr);
		
        /// <summary>
        /// 绑定权限
        /// </summary>
        string GetPermision(int siteId);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Sytavex.SubSite.Model.M_SubSite GetModel(int id);
        /// <summary>
        /// Looks a site up by its EnName instead of the numeric id.
        /// </summary>
        Sytavex.SubSite.Model.M_SubSite GetModel(string EnName);
		/// <summary>
		/// 获得数据列表
		/// </summary>
        DataSet GetList(int pageSize, int pageIndex, string whereString);
        /// <summary>
        /// Returns a plain table without the paging and filter that GetList takes.
        /// </summary>
        DataTable GetSubSiteInfo();
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Sytavex.SubSite.Model.M_SubSite model);
		
	}
}
