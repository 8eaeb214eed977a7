/*
 * Formats a Guid in the "N" format, 32 hex digits without hyphens, for use as an account string.
 */
using System;

namespace RALNOZA.Utils
{
    public static class GuidExtensions
    {
        /// <summary>
        /// 生成即时通讯的账号，唯一，不等于区块的账户地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string ToIMAccount(this Guid id)
        {
            return id.ToString("N");
        }


    }
}
