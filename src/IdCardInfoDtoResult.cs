namespace RALNOZA.Utils
{
    /// <summary>
    /// 身份证信息结果
    /// </summary>
    public enum IdCardInfoDtoResult //档案的返回结果
    {
        /// <summary>
        /// 一致
        /// </summary>
        一致 = 0,
        /// <summary>
        /// 不一致(系统现存)
        /// </summary>
        不一致 = 1,
        /// <summary>
        /// 无记录(系统暂未建档)
        /// </summary>
        无记录 = 2,
        /// <summary>
        /// 有一条记录但是已删除(系统已注销)
        /// </summary>
        已注销 = 3
    }
}
