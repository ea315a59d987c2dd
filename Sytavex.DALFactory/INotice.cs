using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Notice
    /// </summary>
    public interface INotice
    {
        /// <summary>
        /// 删除（真删除）
        /// </summary>
        void Del(int NoticeId);

        /// <summary>
        /// 获取列表
        /// </summary>
        DataSet GetList(int currPage, int pageSize, string WhereStr);

        /// <summary>
        /// 获取序列前几值
        /// </summary>
        DataTable GetTop(int TopValue);

        /// <summary>
        /// 添加
        /// </summary>
        void Insert(M_Notice model);

        /// <summary>
        /// 管理
        /// </summary>
        DataTable Manage(int TypeId);

        /// <summary>
        /// 显示
        /// </summary>
        M_Notice Show(int NoticeId);

        /// <summary>
        /// 更新
        /// </summary>
        void Update(M_Notice model);

        /// <summary>
        /// 更新状态
        /// </summary>
        void UpdateIsState(int NoticeId);
    }
}
