namespace RALNOZA.Utils{
	using System;
    using System.Collections;

    /// <summary>
    /// Push request; Platform holds channel names as strings, one entry per delivery route.
    /// </summary>
    public class PushPayDto
    {
        /// <summary> 推送途径 appWeb = 0,app = 1,weixinFw = 2,weixinDy = 3,web = 4,apps = 5,weixin = 6,unknow = 7 </summary>
        public string[] Platform { get; set; }
        /// <summary> 业务ID </summary>
        public Guid? DataId { get; set; }
        /// <summary> ID </summary>
        public Guid BeAccount { get; set; }
        /// <summary> 收件人ID </summary>
        public Guid ToAccount { get; set; }
        /// <summary> 消费模板消息内容 </summary>
        public string MsgBody { get; set; }
        /// <summary> 消息模型 </summary>
        public PushMsg Message { get; set; }
        /// <summary> 消费 </summary>
        public PushMsgType? MsgType { get; set; }
    }

    /// <summary>
    /// Notification payload; Extras is a non-generic dictionary, so its keys and values are
    /// untyped.
    /// </summary>
    public class PushMsg
    {
        /// <summary> 消息内容 </summary>
        public string Content { get; set; }
        /// <summary> 消息主题 </summary>
        public string Title { get; set; }
        /// <summary> 内容类型 </summary>
        public string ContentType { get; set; }
        /// <summary> 扩展字段 </summary>
        public IDictionary Extras { get; set; }
    }
}
