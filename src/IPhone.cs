namespace RALNOZA.Utils
{
    /// <summary>
    /// Exposes a phone number.
    /// </summary>
    public interface IPhone //手机号接口
    {
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

    }
}
