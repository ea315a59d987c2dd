namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:Money
    /// </summary>
    public interface IMoney
    {
        /// <summary>
        /// 增加会员的时间点
        /// </summary>
        void ExpireTime(int Value, int UserId);

        /// <summary>
        /// 增加会员的积分
        /// </summary>
        void Integral(int Value, int UserId);

        /// <summary>
        /// 增加黄豆
        /// </summary>
        void YellowBoy(decimal Value, int UserId);
    }
}
