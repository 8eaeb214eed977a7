using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Carries contact details keyed by ID card number and customer.
    /// </summary>
    public interface IBankContactInfo //银行卡模块用的联系人信息
    {
        /// <summary>
        /// ID身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 客户
        /// </summary>
        public Guid? CustomerId { get; set; }
        /// <summary>
        /// 紧急开始类型
        /// </summary>
        public EmergencyType? Status { get; set; }
        /// <summary>
        /// 紧急日期
        /// </summary>
        public DateTime? DateTime { get; set; }
        /// <summary>
        /// 紧急人
        /// </summary>
        public EmployeeDto Data { get; set; }

    }
}
