using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Holds sign-up data for a new user.
    /// </summary>
    public interface IRegistryUser //注册用户接口
    {
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Avatar.
        /// </summary>
        public string Avatar { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid? UserId { get; set; }
    }
}
