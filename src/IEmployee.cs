using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs an ID card number and customer with the employee records found for them.
    /// </summary>
    public interface IEmployee //员工模型扩展接口
    {
        /// <summary>
        /// 员工身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 员工客户Id
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 员工信息
        /// </summary>
        public EmployeeDto[] Dtos { get; set; }
    }
}
