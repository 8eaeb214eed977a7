namespace RALNOZA.Utils
{
    /// <summary>
    /// 启用类型
    /// </summary>
    public enum EnableType //启用类型
    {
        /// <summary>
        /// 0 means disabled, so a default value is disabled.
        /// </summary>
        禁用 = 0,
        启用 = 1
    }
}
