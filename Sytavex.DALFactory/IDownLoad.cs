using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:DownLoad
    /// </summary>
    public interface IDownLoad
    {
        /// <summary>
        /// 增加一批数据
        /// </summary>
        int Add(Sytavex.Model.M_DownLoad model);

        /// <summary>
        /// 更新一批数据
        /// </summary>
        int Update(Sytavex.Model.M_DownLoad model);

        /// <summary>
        /// 增加下载量
        /// </summary>
        void SetDownCount(int id);

        /// <summary>
        /// 清空下载量
        /// </summary>
        void ClearDownCount();

        /// <summary>
        /// 取下载统计量
        /// </summary>
        int GetDownCount(int id, int type);

        /// <summary>
        /// 根据ID取资料信息
        /// </summary>
        Sytavex.Model.M_DownLoad GetDownLoadData(int ID);
    }
}
