using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Pairs an order id with the job name.
    /// </summary>
    public interface IJob //工作模型扩展接口
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid? OrderId { get; set; }
        /// <summary>
        /// 订单名称
        /// </summary>
        public string JobName { get; set; }

    }
}
