namespace RALNOZA.Utils
{
    /// <summary>
    /// 性别要求
    /// </summary>
    public enum OrderGender //性别类型
    {
        /// <summary>
        /// These values differ from Gender, so they must not be cast between the two.
        /// </summary>
        男女不限 = 0,
        男女限制 = 1,
        男 = 2,
        女 = 3
    }
}
