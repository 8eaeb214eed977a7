using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 对象转换扩展类
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// null gives "", anything else its ToString().
        /// </summary>
        public static string ObjectToString(this object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }

        public static bool IsEmpty(this object obj)
        {
            return string.IsNullOrEmpty(obj.ObjectToString());
        }

        /// <summary>
        /// The value's text parsed; 0 when it is null or does not parse.
        /// </summary>
        public static int ObjectToInt(this object obj)
        {
            return int.TryParse(obj.ObjectToString(), out var result) ? result : 0;
        }

        public static double ObjectToDouble(this object obj)
        {
            return double.TryParse(obj.ObjectToString(), out var result) ? result : 0;
        }

        public static bool ObjectToBool(this object obj)
        {
            return bool.TryParse(obj.ObjectToString(), out var result) && result;
        }

        /// <summary>
        /// DateTime.MinValue when the value is null or does not parse.
        /// </summary>
        public static DateTime ObjectToDate(this object obj)
        {
            return obj is DateTime date ? date : DateTime.TryParse(obj.ObjectToString(), out var result) ? result : DateTime.MinValue;
        }

        /// <summary>
        /// 15 digits, or 17 digits then a digit or X.
        /// </summary>
        public static bool IsIDCard(this string idCard)
        {
            return Regex.IsMatch(idCard, @"\A([0-9]{15}|[0-9]{17}[0-9X])\z");
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> array)
        {
            return ArrayUtils.IsNullOrEmpty(array);
        }
    }
}
