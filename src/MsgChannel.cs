namespace RALNOZA.Utils
{
    /// <summary>
    /// 消息渠道
    /// </summary>
    public enum MsgChannel //消息渠道类型
    {
        /// <summary>
        /// Currently the only channel.
        /// </summary>
        IM = 0
    }
}
