namespace RALNOZA.Utils
{
    /// <summary>
    /// 订单配送方式
    /// </summary>
    public enum Delivery //发单类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        公司输送 = 0,
        空降 = 1
    }
}
