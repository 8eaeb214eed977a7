using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs a user id with its IM record.
    /// </summary>
    public interface IImUser //Im用户记录用户模型扩展接口
    {
        /// <summary>
        /// userId
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// IM记录
        /// </summary>
        public IMUserDto IMUser { get; set; }

    }
}
