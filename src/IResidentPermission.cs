using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Holds a user's permissions per customer.
    /// </summary>
    public interface IResidentPermission //驻厂权限接口
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 是否指定
        /// </summary>
        public bool IsPart { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid[] CustomerIds { get; set; }
    }
}
