namespace RALNOZA.Utils
{
    /// <summary>
    /// 用户经常使用的小程序类型
    /// </summary>
    public enum StaffApplet //小程序类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        微信 = 0,
        抖音 = 1,
        快手 = 2
    }
}
