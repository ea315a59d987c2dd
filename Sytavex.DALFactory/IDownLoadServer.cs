using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:DownLoadServer
    /// </summary>
    public interface IDownLoadServer
    {
        /// <summary>
        /// 添加下载信息
        /// </summary>
        void AddData(Sytavex.Model.M_DownLoadServerData model);

        /// <summary>
        /// 添加类型
        /// </summary>
        void AddType(Sytavex.Model.M_DownLoadServerType model);

        /// <summary>
        /// 删除下载器信息
        /// </summary>
        void DeleteData(int downServerId);

        /// <summary>
        /// 删除类型
        /// </summary>
        void DeleteType(int typeId);

        /// <summary>
        /// 获得下载器信息
        /// </summary>
        DataTable GetDataInfo(int DownServerId);

        /// <summary>
        /// 获得下载器信息
        /// </summary>
        DataTable GetDataList(int typeId);

        /// <summary>
        /// 获得类型信息
        /// </summary>
        DataTable GetTypeInfo(int typeId);

        /// <summary>
        /// 获得类型列表
        /// </summary>
        DataTable GetTypeList();

        /// <summary>
        /// 是否允许删除类型
        /// </summary>
        bool IsAllowDeleteType(int typeId);

        /// <summary>
        /// 设置显示状态
        /// </summary>
        void SetIsOpened(int downServerId, bool isOpened);

        /// <summary>
        /// 修改下载器信息
        /// </summary>
        void UpdateData(Sytavex.Model.M_DownLoadServerData model);

        /// <summary>
        /// 修改类型
        /// </summary>
        void UpdateType(Sytavex.Model.M_DownLoadServerType model);
    }
}
