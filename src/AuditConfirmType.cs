namespace RALNOZA.Utils
{
    /// <summary>
    /// 审核确认状态
    /// </summary>
    public enum AuditConfirmType //审核确认类型
    {
        /// <summary>
        /// 等待确认
        /// </summary>
        待确认 = 0,
        /// <summary>
        /// 确认
        /// </summary>
        已确认 = 1,
        /// <summary>
        /// 驳回
        /// </summary>
        已驳回 = 2
    }
}
