using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs an order id with its loaded order data.
    /// </summary>
    public interface IOrder //订单模型扩展接口
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid? OrderId { get; set; }
        /// <summary>
        /// 订单Dto
        /// </summary>
        public OrderDto Order { get; set; }

    }
}
