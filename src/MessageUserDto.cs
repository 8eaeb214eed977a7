/*
 * Holds message addressing data: a platform id, a user id, an array of recipient ids and the From
 * message type.
 */
using System;

namespace RALNOZA.Utils{
	public class MessageUserDto
    {
        public string PlatformId { get; set; }
        /// <summary> 人员ID </summary>
        public Guid UserId { get; set; }
        /// <summary>收件人ID</summary>
        public Guid[] UserIds { get; set; }
        /// <summary>消息类型</summary>
        public From From { get; set; }
    }
}
