namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 评论操作（Sytavex_Review_List的@Flag）
    /// </summary>
    public enum List
    {
        /// <summary>
        /// 取得一条评论
        /// </summary>
        IsGetModel = 0,
        /// <summary>
        /// 更新审核状态
        /// </summary>
        IsUpdate = 1
    }
}
