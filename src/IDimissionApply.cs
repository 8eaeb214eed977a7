using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs an on-the-job record id with its dimission application.
    /// </summary>
    public interface IDimissionApply //离职申请模型扩展接口
    {
        /// <summary>
        /// 在职记录Id
        /// </summary>
        public Guid? OnTheJobId { get; set; }
        /// <summary>
        /// 离职申请
        /// </summary>
        public DimissionApplyDto ApplyInfo { get; set; }
    }
}
