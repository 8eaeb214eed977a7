namespace RALNOZA.Utils
{
    /// <summary>
    /// 操作记录来源细分类
    /// </summary>
    public enum Platform //操作平台类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        系统平台APP = 0,
        小程序 = 1
    }
}
