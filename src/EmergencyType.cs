namespace RALNOZA.Utils
{
    /// <summary>
    /// 离职/入职线
    /// </summary>
    public enum EmergencyType //转向类型
    {
        /// <summary>
        /// 0 is the default, so an unset value reads as 离职.
        /// </summary>
        离职 = 0,
        入职 = 1
    }
}
