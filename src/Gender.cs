namespace RALNOZA.Utils
{
    /// <summary>
    /// 性别
    /// </summary>
    public enum Gender //性别类型
    {
        /// <summary>
        /// 2 is skipped, and unknown is 3.
        /// </summary>
        女 = 0,
        男 = 1,
        未知 = 3
    }
}
