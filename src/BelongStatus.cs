namespace RALNOZA.Utils
{
    /// <summary>
    /// 操作记录归属状态
    /// </summary>
    public enum BelongStatus //操作记录归属状态
    {
        /// <summary>
        /// These numeric values are stored in data, so existing numbers must not be changed.
        /// </summary>
        待确认 = 0,
        已归属 = 1,
        无效 = 2
    }
}
