/*
 * Numbers user roles starting from 1, so 0 is not a named role. Members 9 to 12 and 14 to 16 are
 * marked Obsolete, so any code that references them gets a warning.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// 角色类型
    /// </summary>
    public enum RoleType //角色类型
    {
        业务管理员 = 1,
        业务专员 = 2,
        安置管理员 = 3,
        安置专员 = 4,
        驻厂管理员 = 5,
        驻厂专员 = 6,
        Admin = 7,
        /// <summary>
        /// 数据专员
        /// </summary>
        数据专员 = 8,
        [Obsolete]
        业务所有数据 = 9,
        [Obsolete]
        发车所有数据 = 10,
        [Obsolete]
        驻厂所有数据 = 11,
        [Obsolete]
        财务所有数据 = 12,
        /// <summary>
        /// 宿管专员
        /// </summary>
        宿管专员 = 13,
        [Obsolete]
        报表所有数据 = 14,
        [Obsolete]
        所有数据 = 15,
        [Obsolete]
        投诉所有数据 = 16
    }
}
