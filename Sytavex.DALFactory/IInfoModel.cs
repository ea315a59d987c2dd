using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:InfoModel
    /// </summary>
    public interface IInfoModel
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(M_InfoModel model);

        /// <summary>
        /// 增加一条数据（分站点）
        /// </summary>
        int Add(M_InfoModel model, int siteId);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int modelId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_InfoModel GetModel(int modelId);

        /// <summary>
        /// 得到一个对象实体（分站点）
        /// </summary>
        M_InfoModel GetModel(int modelId, int siteId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList();

        /// <summary>
        /// 获得数据列表（分站点）
        /// </summary>
        DataTable GetList(int siteId);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        int Update(M_InfoModel model);

        /// <summary>
        /// 添加只包含基础字段的数据表
        /// </summary>
        void AddTable(string tableName, int ModelSort);

        /// <summary>
        /// 添加只包含基础字段的数据表（分站点）
        /// </summary>
        void AddTable(string tableName, int ModelSort, int siteId);

        /// <summary>
        /// 获得模型表的信息数
        /// </summary>
        int GetModelInfoCount(string tableName, string whereStr);

        /// <summary>
        /// 检测表名是否可用
        /// </summary>
        bool CheckTableValidate(string tableName);

        /// <summary>
        /// 检测表名是否可用（分站点）
        /// </summary>
        bool CheckTableValidate(string tableName, int siteId);

        /// <summary>
        /// 检测上传路径是否可用
        /// </summary>
        bool CheckUploadPathValidate(string uploadPath);

        /// <summary>
        /// 导出模型
        /// </summary>
        DataSet ModelOut(string InModelId);

        /// <summary>
        /// 检测模型是否已有频道
        /// </summary>
        bool CheckExistsChannel(int modelId);

        /// <summary>
        /// 得到模型的所有字段类型
        /// </summary>
        DataTable GetTextType(int ModelId);

        /// <summary>
        /// 更新模型模板
        /// </summary>
        void UpdateModelHtml(int ModelId, string ModelHtml);

        /// <summary>
        /// 更新模型模板（分站点）
        /// </summary>
        void UpdateModelHtml(int ModelId, string ModelHtml, int siteId);

        /// <summary>
        /// 修改模型表数据
        /// </summary>
        void UpdateInfoModel(System.Data.DataTable dt, string TableName);

        /// <summary>
        /// 增加模型表数据
        /// </summary>
        int AddInfoModel(System.Data.DataTable dt, string TableName);
    }
}
