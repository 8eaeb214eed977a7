namespace RALNOZA.Utils
{
    /// <summary>
    /// 资源类型
    /// </summary>
    public enum ResourceType //喵圈资源类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        喵圈话题 = 0,
        喵圈评论 = 1
    }
}
