using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Tag
    /// </summary>
    public interface ITag
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Model.M_Tag model);

        /// <summary>
        /// 增加一条Tag关键词,自动处理关键词及其所属栏目上级栏目逗号隔开
        /// </summary>
        DataRow AddTagStr(string tagNameStr, int modelType, int uId, string uName);

        /// <summary>
        /// 所有isShow=false的关键字设为isShow为true
        /// </summary>
        void ClearSearchCount();

        /// <summary>
        /// Tag减少searchCount次数,大于0设置为0
        /// </summary>
        void Delete(int searchCount);

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        DataTable GetList(int currPage, int pageSize, ref int recordCount);

        /// <summary>
        /// 设置搜索次数，传进来的数据+10
        /// </summary>
        void SetTagSearchCount(string tagName, int modelType);
    }
}
