namespace RALNOZA.Utils
{
    /// <summary>
    /// 室内企业员工状态
    /// </summary>
    public enum StoreUserStatus //门店员工状态
    {
        /// <summary>
        /// 0 means employed, so a default value is employed.
        /// </summary>
        在职 = 0,
        离职 = 1
    }
}
