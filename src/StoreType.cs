namespace RALNOZA.Utils
{
    /// <summary>
    /// 门店类型
    /// </summary>
    public enum StoreType //门店类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        线上 = 0,
        线下 = 1
    }
}
