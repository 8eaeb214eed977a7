/*
 * Numbers the kinds of reward that can be granted, 0 through 6.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 奖励类型
    /// </summary>
    public enum RewardType //奖励类型
    {
        牛气值 = 0,
        牛币 = 1,
        积分 = 2,
        实物 = 3,
        红包 = 4,
        现金 = 5,
        留存奖 = 6
    }
}
