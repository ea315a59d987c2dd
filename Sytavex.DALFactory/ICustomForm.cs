using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:CustomForm
    /// </summary>
    public interface ICustomForm
    {
        /// <summary>
        /// 增加一个model
        /// </summary>
        int Add(Sytavex.Model.M_CustomForm model);

        /// <summary>
        /// 增加一个model（分站点）
        /// </summary>
        int Add(Sytavex.Model.M_CustomForm model, int siteId);

        /// <summary>
        /// 创建表单数据表
        /// </summary>
        void AddTable(string TableName);

        /// <summary>
        /// 创建表单数据表（分站点）
        /// </summary>
        void AddTable(string TableName, int siteId);

        /// <summary>
        /// 根据一个ID删除记录
        /// </summary>
        void Delete(int CustomFormId);

        /// <summary>
        /// 获得全部表单
        /// </summary>
        DataTable GetAll();

        /// <summary>
        /// 获得全部表单（分站点）
        /// </summary>
        DataTable GetAll(int siteId);

        /// <summary>
        /// 获取表单提交数量
        /// </summary>
        DataTable GetFormSubmitNum(string TableName, int UId);

        /// <summary>
        /// 获得数据实体
        /// </summary>
        Sytavex.Model.M_CustomForm GetModel(int CustomFormId);

        /// <summary>
        /// 更新记录
        /// </summary>
        void Update(Sytavex.Model.M_CustomForm model);
    }
}
