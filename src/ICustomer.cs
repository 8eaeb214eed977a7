using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs a customer id with its loaded customer data.
    /// </summary>
    public interface ICustomer //客户类模型扩展接口
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid? CustomerId { get; set; }
        /// <summary>
        /// 客户Dto
        /// </summary>
        public CustomerDto Customer { get; set; }

    }
}
