namespace RALNOZA.Utils
{
    /// <summary>
    /// 关注或拉黑
    /// </summary>
    public enum FollowType //关注or拉黑
    {
        /// <summary>
        /// Values are implicit, 0 and 1, so reordering the names changes their stored meaning.
        /// </summary>
        关注,
        拉黑
    }
}
