namespace RALNOZA.Utils
{
    /// <summary>
    /// 系统账号
    /// </summary>
    public enum SystemAccount //系统账号类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        系统通知 = 0,
        赞过我的 = 1,
        评论和回复 = 2,
        At我的 = 3,
        关注 = 4
    }
}
