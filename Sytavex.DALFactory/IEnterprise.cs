using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Enterprise
    /// </summary>
    public interface IEnterprise
    {
        /// <summary>
        /// 增加企业信息
        /// </summary>
        void AddEnterPrise(Sytavex.Model.M_Enterprise model);

        /// <summary>
        /// 更新企业信息
        /// </summary>
        void UpdateEnterPrise(Sytavex.Model.M_Enterprise model);

        /// <summary>
        /// 删除企业信息
        /// </summary>
        void DeleteEnterprise(string idStr, int userId);

        /// <summary>
        /// 得到一个企业信息实体
        /// </summary>
        Sytavex.Model.M_Enterprise GetEnterpriseById(int Id, int userId);

        /// <summary>
        /// 分页获得用户的企业信息
        /// </summary>
        DataTable GetEnterpriseByUserId(int userId, int pageIndex, int pageSize, ref int recordCount);
    }
}
