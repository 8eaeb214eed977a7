using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 当前登录用户
    /// </summary>
    public class LoginUser
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 提供方Id
        /// </summary>
        public Guid ProvidersId { get; set; }
    }
}
