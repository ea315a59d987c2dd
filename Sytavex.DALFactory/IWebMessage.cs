using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:WebMessage
    /// </summary>
    public interface IWebMessage
    {
        /// <summary>
        /// 删除一条消息
        /// </summary>
        void Delete(int WMId);

        /// <summary>
        /// 获得删除类型
        /// </summary>
        string GetDelType(int WMId, int UserId);

        /// <summary>
        /// 获得消息列表
        /// </summary>
        System.Data.DataTable GetList(string WhereStr);

        /// <summary>
        /// 获得消息列表
        /// </summary>
        System.Data.DataSet GetList(int currPage, int pageSize, string WhereStr);

        /// <summary>
        /// 增加一条消息
        /// </summary>
        void Insert(Sytavex.Model.M_WebMessage model);

        /// <summary>
        /// 得到一条消息实体
        /// </summary>
        Sytavex.Model.M_WebMessage Show(int WMId, int UserId);

        /// <summary>
        /// 更新删除类型
        /// </summary>
        void UpdateDel(int WMId, int UserId, int DelTypeId);

        /// <summary>
        /// 设为已读
        /// </summary>
        void UpdateRead(int WMId);
    }
}
