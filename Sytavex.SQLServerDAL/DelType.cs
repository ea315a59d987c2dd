namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 评论删除方式（Sytavex_Review_Del的@IsBatchDelete）
    /// </summary>
    public enum DelType
    {
        /// <summary>
        /// 按评论ID删除
        /// </summary>
        IsDel = 0,
        /// <summary>
        /// 按模块类型和信息ID删除
        /// </summary>
        IsDelByInfoId = 1
    }
}
