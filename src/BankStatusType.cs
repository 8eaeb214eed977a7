namespace RALNOZA.Utils
{
    /// <summary>
    /// 银行卡状态
    /// </summary>
    public enum BankStatusType //银行卡状态类型
    {
        /// <summary>
        /// 有效
        /// </summary>
        有效 = 0,
        /// <summary>
        /// 失效
        /// </summary>
        无效 = 1
    }
}
