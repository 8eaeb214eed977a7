namespace RALNOZA.Utils
{
    /// <summary>
    /// Holds an ID card number with counts of joinings and leavings.
    /// </summary>
    public interface IStaffMember //员工模型扩展接口
    {
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 入职数
        /// </summary>
        public int? CurrentQty { get; set; }
        /// <summary>
        /// 离职数
        /// </summary>
        public int? LeaveQty { get; set; }
    }
}
