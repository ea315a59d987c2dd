using System.Data;
using Sytavex.Model;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Review
    /// </summary>
    public interface IReview
    {
        /// <summary>
        /// 添加
        /// </summary>
        bool Add(Sytavex.Model.M_Review model);

        /// <summary>
        /// 删除记录
        /// </summary>
        void DelReview(int id);

        /// <summary>
        /// 删除记录
        /// </summary>
        void DelReviewByInfoId(int modelType, int infoId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sytavex.Model.M_Review GetModel(int ID);

        /// <summary>
        /// 管理页面列表分页
        /// </summary>
        DataSet ManageList(string tableName, int modelType, int pageIndex, int pageSize, bool isCheck);

        /// <summary>
        /// 得到记录列表数据
        /// </summary>
        DataSet ReviewList(int currPage, int pageSize, string StrWhere);

        /// <summary>
        /// 得到记录列表数据
        /// </summary>
        DataTable GetList(int modelType, int infoId, bool isCheck);

        /// <summary>
        /// 更新对象实体
        /// </summary>
        void UpdateIsCheck(int id);
    }
}
