namespace RALNOZA.Utils
{
    /// <summary>
    /// 合同类型
    /// </summary>
    public enum ContractType //合同类型类
    {
        /// <summary>
        /// 0 is the default, so an unset contract type reads as 代招.
        /// </summary>
        代招 = 0,
        派遣工 = 1,
        小时工 = 2
    }
}
