namespace RALNOZA.Utils
{
    /// <summary>
    /// IM用户
    /// </summary>
    public class IMUserDto
    {
        /// <summary>
        /// IM账号
        /// </summary>
        public string ImId { get; set; }
    }
}
