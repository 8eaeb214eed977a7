namespace RALNOZA.Utils
{
    /// <summary>
    /// 身份证状态
    /// </summary>
    public enum IdCardNoStatus //身份证状态类
    {
        /// <summary>
        /// 未报名
        /// </summary>
        未报名 = 1,
        /// <summary>
        /// 报名
        /// </summary>
        报名 = 2,
        /// <summary>
        /// 接到
        /// </summary>
        接到 = 3,
        /// <summary>
        /// 合格
        /// </summary>
        合格 = 4,
        /// <summary>
        /// 在职
        /// </summary>
        在职 = 5,
        /// <summary>
        /// 离职
        /// </summary>
        离职 = 6,
        /// <summary>
        /// 拉黑
        /// </summary>
        拉黑 = 7,
        /// <summary>
        /// 退证
        /// </summary>
        退证 = 8,
        /// <summary>
        /// 换企业
        /// </summary>
        换企业 = 9
    }
}
