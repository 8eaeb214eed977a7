namespace RALNOZA.Utils.Model
{
    /// <summary>
    /// 编辑报名的客户
    /// </summary>
    public class EditSignUpCustomer //编辑报名的客户信息类
    {
        /// <summary>
        /// 被操作的用户姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 被操作的用户身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 被操作的的客户Id
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 被操作的订单Id
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 合同类型
        /// </summary>
        public ContractType ContractType { get; set; }
        /// <summary>
        /// 发薪方式
        /// </summary>
        public SalaryType SalaryType { get; set; }
        /// <summary>
        /// 面试时间
        /// </summary>
        public DateTime InterviewDate { get; set; }
        /// <summary>
        /// 归属人
        /// </summary>
        public Guid BelongOperater { get; set; }
        /// <summary>
        /// 归属人名称
        /// </summary>
        public string BelongOperaterName { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public EventType EventType { get; set; }
    }
}
