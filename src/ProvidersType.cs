namespace RALNOZA.Utils
{
    /// <summary>
    /// 提供方类型
    /// </summary>
    public enum ProvidersType //提供方类型类
    {
        /// <summary>
        /// 派遣公司
        /// </summary>
        派遣公司 = 0,
        /// <summary>
        /// 工厂
        /// </summary>
        工厂 = 1,
        /// <summary>
        /// These numeric values are stored in data.
        /// </summary>
        中介门店 = 2,
        个人经纪人 = 3,
        乡村代理 = 4
    }
}
