namespace RALNOZA.Utils
{
    /// <summary>
    /// 小微朋友是否开启营业时间
    /// </summary>
    public enum BusinessState //营业状态
    {
        /// <summary>
        /// 营业
        /// </summary>
        营业 = 0,
        /// <summary>
        /// 停业
        /// </summary>
        停业 = 1
    }
}
