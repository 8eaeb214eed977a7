namespace RALNOZA.Utils
{
    /// <summary>
    /// 小店配置
    /// </summary>
    public enum StoreCnn //小店配置类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        自招 = 0,
        渠道 = 1,
        招聘 = 2,
        驻厂 = 3
    }
}
