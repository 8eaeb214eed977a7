namespace RALNOZA.Utils
{
    /// <summary>
    /// 收集状态
    /// </summary>
    public enum CollectStatus //收集状态
    {
        /// <summary>
        /// Note that 0 means collected, so a default value reads as collected.
        /// </summary>
        已收集 = 0,
        未收集=1
    }
}
