/*
 * Sequence helpers: a null-or-empty check, case-insensitive string membership, chunking into
 * fixed-size arrays, and a reflection check. The reflection check throws on the first null
 * property whose Description text is listed as required.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALNOZA.Utils
{
    public class ArrayUtils
    {
        public static bool IsNullOrEmpty<T>(IEnumerable<T> array)
        {
            return array == null || !array.Any();
        }

        public static bool Contains(string[] fields, string field)
        {
            // A null or empty array, or a blank field, gives false before any comparison is made.
            if (IsNullOrEmpty(fields) || string.IsNullOrWhiteSpace(field))
            {
                return false;
            }
            return fields.Any(f => field.Equals(f, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 数组分割
        /// </summary>
        public static T[][] Split<T>(IEnumerable<T> array, int size)
        {
            // The chunk count is the rounded-up quotient, so 7 items with size 3 give 3 chunks of
            // 3, 3 and 1. Each chunk enumerates the source again through Skip and Take.
            return Enumerable.Range(0,
                    (int)Math.Ceiling(array.Count() / (double)size))
                .Select(x =>
                    array.Skip(x * size).Take(size).ToArray()
                )
                .ToArray();
        }

        /// <summary>
        /// 判断实体里面的属性是否有空值
        /// </summary>
        /// <exception cref="ALException"></exception>
        public static void AttributeIsNull<T>(IEnumerable<T> array, string[] noEmpty) where T : class, new()
        {
            // Numbering starts at 2 and rises by one per element, so the first element is reported
            // as row 2.
            int row = 2;
            foreach (var e in array)
            {
                System.Reflection.PropertyInfo[] rsProperties = e.GetType().GetProperties();
                for (int i = 0; i < rsProperties.Length; i++)
                {
                    string des = (Attribute.GetCustomAttribute(rsProperties[i], typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description;
                    // Properties are matched by Description text, not by name, and only those
                    // listed in noEmpty are checked. Only null counts as empty, so an empty string
                    // passes.
                    if (!string.IsNullOrEmpty(des) && noEmpty.Contains(des))
                    {
                        object value = rsProperties[i].GetValue(e);
                        if (value == null) { throw new ALException($"第{row}行 {des}不能为空", null); }
                    }
                }
                row += 1;
            }
        }
    }
}
