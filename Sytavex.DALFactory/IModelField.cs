using System;
using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:ModelField
    /// </summary>
    public interface IModelField
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        Int32 Add(Model.M_ModelField model);

        /// <summary>
        /// 增加一条数据（分站点）
        /// </summary>
        Int32 Add(Model.M_ModelField model, int siteId);

        /// <summary>
        /// 在指定表中增加字段
        /// </summary>
        void AddField(string TableName, string FieldName, string FieldType, string DefaultValue);

        /// <summary>
        /// 在指定表中增加字段（分站点）
        /// </summary>
        void AddField(string TableName, string FieldName, string FieldType, string DefaultValue, int siteId);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Del(Int32 FieldId);

        /// <summary>
        /// 在指定表中删除字段
        /// </summary>
        void DelField(string TableName, string FieldName);

        /// <summary>
        /// 获取所有表
        /// </summary>
        DataTable GetAllTable();

        /// <summary>
        /// 获取某模型的所有字段信息
        /// </summary>
        DataTable GetList(int ModelId);

        /// <summary>
        /// 根据FieldOrder获取一个字段
        /// </summary>
        DataTable GetList(string FieldOrder);

        /// <summary>
        /// 获取某模型的所有字段信息（分站点）
        /// </summary>
        DataTable GetList(int ModelId, int siteId);

        /// <summary>
        /// 根据模型和字段获取字段中文名
        /// </summary>
        DataTable GetListCol(int ModelId, string ColIdStr);

        /// <summary>
        /// 获取某模型的所有字段信息
        /// </summary>
        DataTable GetListModel(int ModelId);

        /// <summary>
        /// 获取某模型的所有字段信息（分站点）
        /// </summary>
        DataTable GetListModel(int ModelId, int siteId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.M_ModelField GetModel(Int32 FieldId);

        /// <summary>
        /// 根据字段串获取字段
        /// </summary>
        DataTable GetModelFieldInField(string FieldStr);

        /// <summary>
        /// 查询指定模型ID的字段
        /// </summary>
        DataTable GetSearchField(int modelId);

        /// <summary>
        /// 获得可选属性为真的字段
        /// </summary>
        DataTable GetSelectPropertyTrue(int ModelId);

        /// <summary>
        /// 获取指定表的字段
        /// </summary>
        DataTable GetTableAllField(string TableName);

        /// <summary>
        /// 获取指定表的字段
        /// </summary>
        DataTable GetTableAllFieldAndType(string TableName);

        /// <summary>
        /// 获取模型对应表的字段
        /// </summary>
        DataTable GetUpdateColFieldOrder(int ModelId);

        /// <summary>
        /// 获取模型对应表的字段（分站点）
        /// </summary>
        DataTable GetUpdateColFieldOrder(int ModelId, int siteId);

        /// <summary>
        /// 判断某字段在指定表中是否存在
        /// </summary>
        bool IsNotField(string TableName, string FieldName);

        /// <summary>
        /// 判断某字段在指定表中是否存在（分站点）
        /// </summary>
        bool IsNotField(string TableName, string FieldName, int siteId);

        /// <summary>
        /// 移动字段顺序
        /// </summary>
        void MoveField(int ModelId, int FieldId, string MoveType);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(Model.M_ModelField model);

        /// <summary>
        /// 更新字段的默认值
        /// </summary>
        void UpdateFieldDefault(string TableName, string FieldName, string DefaultValue);
    }
}
