namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:CmsCommon
    /// </summary>
    public interface ICommon
    {
        /// <summary>
        /// 检测是否已存在重复数据，如果存在返回true，否则返回false
        /// </summary>
        bool CheckHas(string input, string fileldName, string tableName);

        /// <summary>
        /// 检测是否已存在重复数据，如果存在返回true，否则返回false（分站点）
        /// </summary>
        bool CheckHas(string input, string fileldName, string tableName, string siteId);

        /// <summary>
        /// 检测是否已存在重复数据，如果存在返回true，否则返回false
        /// </summary>
        bool CheckHas(string input, string filedName, string tableName, string keyValue, string keyName);
    }
}
