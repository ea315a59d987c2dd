using System.Data;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Create
    /// </summary>
    public interface ICreate
    {
        /// <summary>
        /// 获得各个栏目下的几个头条文章列表
        /// </summary>
        DataTable GetArticle_HeadeList(int infoCount, int colid, bool isImg);

        /// <summary>
        /// 获得频道的不同栏目的文章列表
        /// </summary>
        DataTable GetChannel_Column_InfoList(int chId, int colCount, string colIdStr);

        /// <summary>
        /// 获取频道内文章数
        /// </summary>
        int GetChannel_FinallyInfoCount(string tableName, string chidStr, string dateStr);

        /// <summary>
        /// 根据最后状态读取频道的文章
        /// </summary>
        DataTable GetChannel_FinallyInfoList(string tableName, string chIdStr, string dateStr, string orderStr, bool isPadding, int pageIndex, int pageSize);

        /// <summary>
        /// 读取频道文章列表
        /// </summary>
        DataTable GetChannel_InfoList(string tableName, int infoCount, int chid, string typeStr, string dateStr, string orderStr);

        /// <summary>
        /// 获得频道里某一专题的文章数量
        /// </summary>
        int GetChannel_SpecialInfoCount(string tableName, int infoCount, string specialIdStr, string dateStr);

        /// <summary>
        /// 由频道获取专题文章列表
        /// </summary>
        DataTable GetChannel_SpecialInfoList(string tableName, int infoCount, string specialIdStr, string dateStr, string orderStr);

        /// <summary>
        /// 获取上一条，下一条文章
        /// </summary>
        DataRow GetCloseInfo(string tableName, int id, int colid, string direct);

        /// <summary>
        /// 根据指定栏目获取下级子栏目的文章列表
        /// </summary>
        DataTable GetColumn_ChildCol_InfoList(int colId, int colCount);

        /// <summary>
        /// 获取栏目内文章数
        /// </summary>
        int GetColumn_FinallyInfoCount(string tableName, string colIdStr, string dateStr);

        /// <summary>
        /// 根据最后发布状态获取栏目文章
        /// </summary>
        DataTable GetColumn_FinallyInfoList(string tableName, string colIdStr, string dateStr, string orderStr, bool isPadding, int pageIndex, int pageSize);

        /// <summary>
        /// 根据指定Flash属性获取列表(专用:列表最后一行)
        /// </summary>
        DataTable GetColumn_FlashInfoList(string tableName, int chId, string colIdStr, int infoCount);

        /// <summary>
        /// 读取栏目文章列表
        /// </summary>
        DataTable GetColumn_InfoList(string tableName, int infoCount, string colIdStr, string typeStr, string dateStr, string orderStr);

        /// <summary>
        /// 获取指定栏目(或下级子栏目)的全部文章(内部栏目列表专用)
        /// </summary>
        DataTable GetColumnAll(string tableName, string colId, int pageIndex, int pageSize);

        /// <summary>
        /// 获取时间范围内文章列表
        /// </summary>
        DataTable GetDateRange(string tableName, string startDate, string endDate, int pageIndex, int pageSize);

        /// <summary>
        /// 获取顶数
        /// </summary>
        int GetDigCount(int modelId, int infoId);

        /// <summary>
        /// 获得带搜索条件的文章列表（用在文章管理页和搜索页）
        /// </summary>
        DataTable GetField_InfoList(int modelType, string tableName, int chId, int colId, string fieldName, string keyword, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 获取编号范围内文章列表
        /// </summary>
        DataTable GetIdRange(string tableName, int startId, int endId, int pageIndex, int pageSize);

        /// <summary>
        /// 根据文章ID获取文章
        /// </summary>
        DataTable GetInfo(string tableName, int cursorPage, int pageSize);

        /// <summary>
        /// 获取相关推荐列表
        /// </summary>
        DataTable GetInfo_RelationInfoList(string tableName, int infoCount, string whereStr);

        /// <summary>
        /// 根据文章ID获取文章信息
        /// </summary>
        DataRow GetInfoById(string tableName, int id);

        /// <summary>
        /// 特例查询的文章列表
        /// </summary>
        DataSet GetIrregularr(string tableName, int chId, int pageIndex, int pageSize);

        /// <summary>
        /// 获取最新文章列表
        /// </summary>
        DataTable GetNewRecordNum(string tableName, int topNum, int pageIndex, int pageSize);

        /// <summary>
        /// 获取属性相关文章数
        /// </summary>
        int GetPropertyCount(string tableName, string preWhe, string dateStr);

        /// <summary>
        /// 按照属性获取InfoList
        /// </summary>
        DataTable GetPropertyList(string tableName, int infoCount, string proWhe, string dateStr, string orderStr, int isPage, int pageIndex, int pageSize);

        /// <summary>
        /// 根据搜索条件获取专题文章数(注：请勿删全角半角空格)
        /// </summary>
        int GetSite_SpecialInfoCount(string tableNameStr, int infoCount, string specialIdStr, string dateStr);

        /// <summary>
        /// 根据搜索条件获取专题文章(注：请勿删全角半角空格)
        /// </summary>
        DataTable GetSite_SpecialInfoList(string tableNameStr, int infoCount, string specialIdStr, string dateStr, string orderStr);

        /// <summary>
        /// 获取记录数
        /// </summary>
        void InfoRecordCount(string tableName, string wheStr, ref int recordCount);

        /// <summary>
        /// 获取最后一次创建的文章数
        /// </summary>
        int LastInfoCount(string tableName, int topNum);

        /// <summary>
        /// 顶一个
        /// </summary>
        void SetDigCount(int modelId, int infoId);
    }
}
