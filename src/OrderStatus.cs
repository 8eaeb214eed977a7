namespace RALNOZA.Utils
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrderStatus //订单状态类
    {
        /// <summary>
        /// 0 is the default, so a default order is recruiting.
        /// </summary>
        招聘中 = 0,
        停止报名 = 1
    }
}
