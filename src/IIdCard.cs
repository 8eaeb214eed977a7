namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs an ID card number with its parsed card data.
    /// </summary>
    public interface IIdCard //身份证模型扩展接口
    {
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// Card
        /// </summary>
        public IdCard Card { get; set; }
    }
}
