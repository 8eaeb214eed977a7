namespace RALNOZA.Utils
{
    /// <summary>
    /// Records where a user was added from; values are stored as numbers.
    /// </summary>
    public enum EmployeeExtendSource //添加员工来源类型
    {
        /// <summary>
        /// 扫码
        /// </summary>
        微信扫码 = 0,
        微信小程序 = 1,
        服务端web新增 = 2
    }
}
