/*
 * Joins a string array into one string so CommandLineParser can reparse it.
 */
using System.Web;
using System;

namespace RALNOZA
{
    /// <summary>
    /// 字符串处理公用类
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// 把string数组转成string
        /// </summary>
        /// <param name="command">string数组</param>
        /// <returns>string</returns>
        public static string ConvertTostring(string[] command)
        {
            try
            {
                string result = "";
                for (int i = 0; i < command.Length; i++)
                {
                    // Every element is followed by one space, so {"-a","b"} gives "-a b " and an
                    // empty array gives an empty string.
                    result += (command[i] + " ");
                }
                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Parser.Parser.ConvertTostring(string []) causing exception");
                throw ex;//把异常交给程序处理，交给上层处理
            }
        }
    }
}
