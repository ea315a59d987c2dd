using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Column
    /// </summary>
    public interface IColumn
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Sytavex.Model.M_Column model);

        /// <summary>
        /// 修改一条数据
        /// </summary>
        int Update(Sytavex.Model.M_Column model);

        /// <summary>
        /// 更新模板
        /// </summary>
        void UpdateTemplate(Sytavex.Model.M_Column model);

        /// <summary>
        /// 更新操作表和内容模板
        /// </summary>
        void UpdateActionTableTemplate(int ColId, string ActionTable, string InfoTemplatePath);

        /// <summary>
        /// 获取所有栏目
        /// </summary>
        DataTable GetAll(int siteId);

        /// <summary>
        /// 获取所有栏目
        /// </summary>
        DataTable GetAll();

        /// <summary>
        /// 完全删除栏目(物理)
        /// </summary>
        void CompleteDelete(int colId);

        /// <summary>
        /// 移动栏目
        /// </summary>
        void Move(int colId, int targetId, bool isChannel, string childIdStr);

        /// <summary>
        /// 删除栏目
        /// </summary>
        void Delete(int chId, string colStr);

        /// <summary>
        /// 修改模板
        /// </summary>
        void UpdateHtml(int ColId, string FieldOrder, bool IsUserHtml, bool IsSystemHtml, string UserHtml, string SystemHtml, string TypeId, int siteId);

        /// <summary>
        /// 修改模板
        /// </summary>
        void UpdateHtml(int ColId, string FieldOrder, bool IsUserHtml, bool IsSystemHtml, string UserHtml, string SystemHtml, string TypeId);
    }
}
