namespace RALNOZA.Utils.Model
{
    /// <summary>
    /// 数据中心接口用的Dto
    /// </summary>
    public class LookDataDto : IIdCard //数据中心员工信息类
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string Name => Card?.Name;
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex => Card?.Gender.ToString();
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 当前企业名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// IDCardInfo
        /// </summary>
        public IdCard Card { get; set; }
        /// <summary>
        /// 合同类型
        /// </summary>
        public string ContractTypeName { get; set; }
        /// <summary>
        /// 是否入职
        /// </summary>
        public bool IsInduction { get; set; }
        /// <summary>
        /// 是否在职
        /// </summary>
        public bool IsExisting { get; set; }
        /// <summary>
        /// 企业Id
        /// </summary>
        public Guid CustomerId { get; set; }
    }
}
