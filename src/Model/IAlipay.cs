namespace RALNOZA.Utils.Model
{
    /// <summary>
    /// Exposes an Alipay account.
    /// </summary>
    public interface IAlipay //支付宝实体
    {
        /// <summary>
        /// 支付宝
        /// </summary>
        public string Alipay { get; set; }

    }
}
