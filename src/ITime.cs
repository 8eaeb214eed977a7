using System;
using System.Linq.Expressions;
using RALNOZA.Utils;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Both ends of the time range are nullable.
    /// </summary>
    public interface ITime //时间范围模型扩展接口
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
    }
}
