using System;
using System.Collections.Generic;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs a store with its recruiters.
    /// </summary>
    public interface IStaffRecruiter //室内招聘员模型扩展接口
    {
        /// <summary>
        /// 小店Id
        /// </summary>
        public Guid StoreId { get; set; }
        /// <summary>
        /// 招聘员列表
        /// </summary>
        public List<StaffRecruiterDto> RecruiterList { get; set; }

    }
}
