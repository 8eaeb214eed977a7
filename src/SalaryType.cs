namespace RALNOZA.Utils
{
    /// <summary>
    /// 发薪方式类型
    /// </summary>
    public enum SalaryType //员工薪水方式类型
    {
        /// <summary>
        /// 0 is the default value.
        /// </summary>
        小时 = 0,
        同工同酬 = 1
    }
}
