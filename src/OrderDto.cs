using System;

namespace RALNOZA.Utils{
	/// <summary>
	/// Order summary; prices are kept as strings, so callers parse them before doing arithmetic.
	/// </summary>
	public class OrderDto
    {
        public Guid Id { get; set; }
        /// <summary> 用人数量 </summary>
        public int TransportQty { get; set; }
        /// <summary>
        /// Marked obsolete, so any use produces a compiler warning.
        /// </summary>
        [Obsolete]
        public int SignUpQty { get; set; }
        /// <summary> 订单状态 </summary>
        public OrderStatus OrderStatus { get; set; }
        /// <summary> 客服佣金 </summary>
        public string Commission { get; set; }
        /// <summary> 员工工价 </summary>
        public string StaffPrice { get; set; }
        /// <summary> 渠道工价 </summary>
        public string ChannelPrice { get; set; }
        /// <summary> 推荐工价 </summary>
        public string RecommendPrice { get; set; }
        /// <summary> 报名工价 </summary>
        public string SignPrice { get; set; }
        /// <summary> 面试时间 </summary>
        public DateTime? InterviewDate { get; set; }
        /// <summary> 合同类型 </summary>
        public ContractType ContractType { get; set; }
        /// <summary> 结薪方式 </summary>
        public SalaryType SalaryType { get; set; }
        /// <summary> 订单名称 </summary>
        public string Name { get; set; }
        /// <summary> 订单所属企业 </summary>
        public Guid CustomerId { get; set; }

        public Guid ContractId { get; set; }
        /// <summary> 岗位名称 </summary>
        public string JobName { get; set; }
        /// <summary> 订单分类 </summary>
        public OrderNumberType OrderNumberType { get; set; }
        /// <summary> 订单性别 </summary>
        public OrderGender OrderGender { get; set; }
        /// <summary> 男性人数 </summary>
        public int MaleNumber { get; set; }
        /// <summary> 女性人数 </summary>
        public int FemaleNumber { get; set; }
    }
}
