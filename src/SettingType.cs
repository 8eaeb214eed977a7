namespace RALNOZA.Utils
{
    /// <summary>
    /// 配置类型
    /// </summary>
    public enum SettingType
    {
        /// <summary>
        /// 全局配置
        /// </summary>
        GlobalConfig,
    }
}
