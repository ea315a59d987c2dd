using System.Data;
using Sytavex.TeleSend.Model;
namespace Sytavex.TeleSend.DAL
{
	/// <summary>
	/// 接口层IBeTimesSend 的摘要说明
	/// </summary>
    public interface IBeTimesSend
    {
        #region  成员方法
        

        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(M_BeTimesSend model);


        /// <summary>
        /// 更新一条数据
        /// </summary>
        void Update(M_BeTimesSend model);


        /// <summary>
        /// 删除一条数据
        /// </summary>
        void Delete(int Id);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        M_BeTimesSend GetModel(int Id);

      
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int Id);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList();


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(int pageIndex, int pageSize, ref int recordCount);


        #endregion  成员方法
    }
}
