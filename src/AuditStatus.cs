namespace RALNOZA.Utils
{
    /// <summary>
    /// 黑名单审核状态
    /// </summary>
    public enum AuditStatus //审核状态
    {
        /// <summary>
        /// These numeric values are stored in data, so existing numbers must not be changed.
        /// </summary>
        待审核 = 0,
        审核通过 = 1,
        审核不通过 = 2
    }
}
