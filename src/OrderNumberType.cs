namespace RALNOZA.Utils
{
    /// <summary>
    /// 订单报名类型
    /// </summary>
    public enum OrderNumberType //订单报名流程类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        报名 = 0,
        收证 = 1
    }
}
