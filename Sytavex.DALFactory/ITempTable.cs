using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:TempTable
    /// </summary>
    public interface ITempTable
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_TempTable model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int Id);

        /// <summary>
        /// 检测地址是否已存在
        /// </summary>
        bool Exists(string outUrl);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(string idStr);

        /// <summary>
        /// 获取分页数据
        /// </summary>
        DataTable GetList(int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 判断栏目和信息是否生成
        /// </summary>
        bool IsSend(int subSiteId, int colId, int infoId);

        /// <summary>
        /// 更新栏目和频道
        /// </summary>
        void Update(int chid, int colid, string idStr);

        /// <summary>
        /// 更新状态
        /// </summary>
        void UpdateSate(string idStr);
    }
}
