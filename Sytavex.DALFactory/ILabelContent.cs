using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:LabelContent
    /// </summary>
    public interface ILabelContent
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Sytavex.Model.M_LabelContent model);

        /// <summary>
        /// 增加一条数据（分站点）
        /// </summary>
        void Add(Sytavex.Model.M_LabelContent model, int siteId);

        /// <summary>
        /// 根据分类删除数据
        /// </summary>
        void Delete(string labelCategoryId);

        /// <summary>
        /// 根据ModelId获取标签内容
        /// </summary>
        DataTable GetLabelByModelId(int modelId);

        /// <summary>
        /// 通过分类编号获得标签内容
        /// </summary>
        string GetLabelContent(int labelCategoryId);

        /// <summary>
        /// 根据名称获得标签内容
        /// </summary>
        string GetLabelContentByName(string name);

        /// <summary>
        /// 根据分类编号获得标签内容
        /// </summary>
        Sytavex.Model.M_LabelContent GetLabelContentId(int labelCagegoryId);

        /// <summary>
        /// 获得所有标签记录
        /// </summary>
        DataTable GetLabelList();

        /// <summary>
        /// 根据站点取得标签列表
        /// </summary>
        DataTable GetLabelList(int siteId);

        /// <summary>
        /// 根据分类编号获得模板标签表记录
        /// </summary>
        DataTable GetLbCategoryIdList(int labelCagegoryId, int cursorPage, int pageSize, ref int recordCount);

        /// <summary>
        /// 通过名称获得标签内容
        /// </summary>
        DataTable GetLbCategoryNameList(string labelName, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(Sytavex.Model.M_LabelContent model);

        /// <summary>
        /// 更新模型ID
        /// </summary>
        void UpdateModeId(int oldModelId, int newModelId);

        /// <summary>
        /// 更新模型ID（分站点）
        /// </summary>
        void UpdateModeId(int oldModelId, int newModelId, int siteId);
    }
}
