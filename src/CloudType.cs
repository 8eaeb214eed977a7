namespace RALNOZA.Utils
{
    /// <summary>
    /// 小微朋友云开发环境id
    /// </summary>
    public enum CloudType //小微朋友云环境类型
    {
        /// <summary>
        /// New entries should be added with new numbers rather than by reusing existing ones.
        /// </summary>
        起晨小程序 = 0,
        起晨公众号 = 1
    }
}
