 using System;

namespace RALNOZA.Utils{
	/// <summary>
	/// One row of report data; Count holds how many times the event occurred for this key.
	/// </summary>
	public class ReportUtils
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public Guid? StoreId { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid? UserId { get; set; }
        /// <summary>
        /// 企业Id
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? Date { get; set; }
        /// <summary>
        /// 事件类型
        /// </summary>
        public EventType EventType { get; set; }
        /// <summary>
        /// 结薪方式
        /// </summary>
        public SalaryType SalaryType { get; set; }
        /// <summary>
        /// 次数统计
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 岗位名称
        /// </summary>
        public string JobName { get; set; }
        /// <summary>
        /// 人身证号码
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 合同类型
        /// </summary>
        public ContractType? ContractType { get; set; }
    }
}
