using System;

namespace RALNOZA.Utils{
	public static class CacheKeyUtils
    {
        public const string UserKey = "RALNOZA.Base.Model.Entity.Users";

        /// <summary>
        /// Key for all users, or for one user when an id is given.
        /// </summary>
        public static string User(Guid? userId = null)
        {
            if (userId != null)
            {
                return $"{UserKey}:{userId.Value}";
            }
            return UserKey;
        }
        /// <summary>
        /// Token
        /// token:{userId}:{status}
        ///
        /// 创建订单role:3 Ext:1
        ///         测试role:3 Ext:2
        ///         左右面试role:3 Ext:3
        ///
        /// 取消只要role:3 对应的任务就可以取消
        ///
        /// </summary>
        public const string TokenKey = "Token";

        public static string Token(Guid? userId = null, int? ext = null)
        {
            if (userId != null)
            {
                // Without ext the key ends in ":", the prefix of all of the user's token keys.
                return $"{TokenKey}:{userId.Value}:{ext}";
            }
            return TokenKey;
        }
    }
}
