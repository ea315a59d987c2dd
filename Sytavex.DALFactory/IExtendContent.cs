using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:ExtendContent
    /// </summary>
    public interface IExtendContent
    {
        /// <summary>
        /// 添加扩展表数据
        /// </summary>
        void AddExtendContent(string TableName, M_ExtendContent model);

        /// <summary>
        /// 增加扩展数据表
        /// </summary>
        void AddExtendContentTable(string TableName);

        /// <summary>
        /// 按栏目删除扩展表数据
        /// </summary>
        void DelExtendContent(string TableName, int FieldId);

        /// <summary>
        /// 按文章（信息）删除扩展表数据
        /// </summary>
        void DelExtendContent(string TableName, int ChId, int ColId, int InfoId);

        /// <summary>
        /// 按特殊信息ID结果集
        /// </summary>
        DataTable GetExtendContent(string TableName, string InfoIdStr);

        /// <summary>
        /// 按条件获取扩展表
        /// </summary>
        DataTable GetExtendContent(string TableName, int ChId, int ColId, int InfoId);

        /// <summary>
        /// 判断扩展表数据是否未超过最大数
        /// </summary>
        bool GetExtendContentCount(string TableName, int ExtendContentNum);

        /// <summary>
        /// 修改扩展表数据
        /// </summary>
        void UpdateExtendContent(string TableName, M_ExtendContent model);
    }
}
