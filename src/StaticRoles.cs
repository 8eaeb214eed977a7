namespace RALNOZA.Utils
{
    /// <summary>
    /// 系统角色
    /// </summary>
    public enum StaticRoles //系统角色类型
    {
        /// <summary>
        /// 超级管理员
        /// </summary>
        admin,
        /// <summary>
        /// The values are implicit, so the order must be kept.
        /// </summary>
        管理员,
        安置专员,
        安置管理员,
        驻厂专员,
        驻厂管理员,
        业务专员,
        业务管理员,
        财务专员,
        财务管理员,
        所有数据,
        宿管专员
    }
}
