using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:DownLoadAddress
    /// </summary>
    public interface IDownLoadAddress
    {
        /// <summary>
        /// 添加一个Address
        /// </summary>
        void Add(Sytavex.Model.M_DownLoadAddress model);

        /// <summary>
        /// 获得下级地址
        /// </summary>
        DataRow GetAddressPath(int addressId, int serverId);

        /// <summary>
        /// 获得下载服务器的地址列表
        /// </summary>
        DataTable GetGroupAddresList(int addressNum, int downLoadServerId);

        /// <summary>
        /// 根据软件ID获得地址列表
        /// </summary>
        DataTable GetInfoBySoftId(int SoftId);

        /// <summary>
        /// 修改Address
        /// </summary>
        void Update(Sytavex.Model.M_DownLoadAddress model);
    }
}
