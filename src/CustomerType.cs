namespace RALNOZA.Utils
{
    /// <summary>
    /// 客户(brabero)类型
    /// </summary>
    public enum CustomerType //客户类型
    {
        /// <summary>
        /// 0 is the default value for unset fields.
        /// </summary>
        brabero = 0,
        非富士康 = 1
    }
}
