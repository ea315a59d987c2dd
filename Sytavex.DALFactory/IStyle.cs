using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:StyleManager
    /// </summary>
    public interface IStyle
    {
        /// <summary>
        /// 根据模型Id添加检索的界面元素
        /// </summary>
        bool AddSearchStyle(int modelId, string content);

        /// <summary>
        /// 插入风格节点
        /// </summary>
        int AddStyle(M_Style mStyle);

        /// <summary>
        /// 插入风格节点（分站点）
        /// </summary>
        int AddStyle(M_Style mStyle, int siteId);

        /// <summary>
        /// 删除一个记录(根据ID)
        /// </summary>
        void Delete(int styleId);

        /// <summary>
        /// 根据ID获得频道的名称
        /// </summary>
        string Get_Channel_Name(int ChId);

        /// <summary>
        /// 返回所有风格
        /// </summary>
        DataTable GetAllStyle();

        /// <summary>
        /// 返回所有风格（分站点）
        /// </summary>
        DataTable GetAllStyle(int siteId);

        /// <summary>
        /// 根据模型Id获取检索的界面元素
        /// </summary>
        DataRow GetSearchStyle(int modelId);

        /// <summary>
        /// 根据ID获得风格节点
        /// </summary>
        M_Style GetStyle(int styleId);

        /// <summary>
        /// 根据模型Id获取该模型对象的风格
        /// </summary>
        DataTable GetStyleByModel(int modelId);

        /// <summary>
        /// 获得风格内容
        /// </summary>
        string GetStyleContent(int styleId);

        /// <summary>
        /// 根据参数得到选择的风格
        /// </summary>
        DataTable GetStyleList(int styleId);

        /// <summary>
        /// 根据风格名称查询节点列表
        /// </summary>
        DataTable GetStyleNameList(string labelName, int pageIndex, int pageSize, ref int recordCount);

        /// <summary>
        /// 列出所有子节点
        /// </summary>
        DataTable StyleCategory_GetList(int parentId);

        /// <summary>
        /// 根据当前程序ID得所在节点
        /// </summary>
        int StyleIDGetStylegoryId(int styleId);

        /// <summary>
        /// 组合模型
        /// </summary>
        void UpdateModeId(int oldModelId, int newModelId);

        /// <summary>
        /// 组合模型（分站点）
        /// </summary>
        void UpdateModeId(int oldModelId, int newModelId, int siteId);

        /// <summary>
        /// 根据模型Id更新检索的界面元素
        /// </summary>
        bool UpdateSearchStyle(int modelId, string content);

        /// <summary>
        /// 更新风格节点
        /// </summary>
        void UpdateStyle(M_Style mStyle);
    }
}
