namespace RALNOZA.Utils
{
    /// <summary>
    /// 操作记录来源
    /// </summary>
    public enum From //来源
    {
        /// <summary>
        /// Values are implicit and follow declaration order.
        /// </summary>
        Staff,
        Platform,
        Zl,
        Supplier
    }
}
