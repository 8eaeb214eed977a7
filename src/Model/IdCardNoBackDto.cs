namespace RALNOZA.Utils.Model
{
    /// <summary>
    /// IdCard响应用的Dto
    /// </summary>
    public class IdCardNoMsgDto //身份证信息响应Dto
    {
        /// <summary>
        /// 面试时间
        /// </summary>
        public DateTime InterviewTime { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public string Msg { get; set; }
    }

    /// <summary>
    /// 客户信息
    /// </summary>
    public class IdCardNoCustomer //身份证客户信息类
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 合同类型
        /// </summary>
        public ContractType ContractType { get; set; }
    }

    /// <summary>
    /// 身份证状态
    /// </summary>
    public class IdCardNoStatusDto //身份证状态类
    {
        /// <summary>
        /// 身份证状态
        /// </summary>
        public EventType IdCardNoStatus { get; set; }
        /// <summary>
        /// 退证时间
        /// </summary>
        public DateTime? RefundTime { get; set; }
    }


}
