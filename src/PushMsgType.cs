namespace RALNOZA.Utils
{
    /// <summary>
    /// The values are implicit and follow declaration order, so reordering them changes stored
    /// meanings.
    /// </summary>
    public enum PushMsgType //推送消息类型
    {
        /// <summary>
        /// 喵圈官方认证号新动态
        /// </summary>
        Like,
        /// <summary>
        /// 圈子点赞/圈子评论/评论点赞/评论回复
        /// </summary>
        Touch,
        /// <summary>
        /// 现在没用
        /// </summary>
        Saliva,
        /// <summary>
        /// 现在没用
        /// </summary>
        Topic,
        /// <summary>
        /// 系统通知
        /// </summary>
        System
    }
}
