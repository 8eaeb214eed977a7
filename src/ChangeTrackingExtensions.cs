/*
 * Compares two instances of one type property by property and returns one Changelog, with values
 * as text, for each property whose value differs. ChangeTrackingAttribute decides which properties
 * count. On the type it opts in every property, and on a property it opts that one in, or out when
 * Ignore is set. An optional property name narrows the result to that entry.
 */
using RALNOZA.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.Utils
{
    public static class ChangeTrackingExtensions
    {
        public static IEnumerable<Changelog<T>> GetPropertyLogs<T>(this T oldObj, T newObj, string propertyName = null)
        {
            var list = new List<Changelog<T>>();

            var propertyInfos = new List<PropertyInfo>();

            var attributeType = typeof(ChangeTrackingAttribute);
            var properties = typeof(T).GetProperties();
            var exist = Attribute.IsDefined(typeof(T), attributeType);

            foreach (var info in properties)
            {
                var customAttribute = info.GetCustomAttribute(attributeType);

                if (!exist && customAttribute == null)
                {
                    continue;
                }

                // 类标记特殊属性时，特殊属性选用
                if (exist)
                {
                    // With the class-level mark, unmarked properties are tracked by default.
                    // Marked ones fall through to the Ignore check below, so Ignore true excludes
                    // them.
                    if (customAttribute == null)
                    {
                        propertyInfos.Add(info);
                    }
                }

                // 特殊标记属性。非忽略所选
                if (customAttribute != null && !((ChangeTrackingAttribute)customAttribute).Ignore)
                {
                    propertyInfos.Add(info);
                }
            }

            foreach (var propertyInfo in propertyInfos)
            {
                if (!propertyInfo.CanRead) continue;

                // Null becomes an empty string, so a null compared against an empty string counts
                // as unchanged and Equals is never called on null.
                var oldValue = propertyInfo.GetValue(oldObj) ?? "";
                var newValue = propertyInfo.GetValue(newObj) ?? "";

                if (!oldValue.Equals(newValue))
                {
                    var customAttribute = propertyInfo.GetCustomAttribute(attributeType);
                    // A marked property uses the attribute's DisplayName, which is null when none
                    // was given. Unmarked ones fall back to the property name.
                    var defaultDisplayName = customAttribute == null ? propertyInfo.Name : ((ChangeTrackingAttribute)customAttribute).DisplayName;

                    //日期格式处理
                    string ToDateTimeValue(string value)
                    {
                        if (String.IsNullOrWhiteSpace(value))
                        {
                            return String.Empty;
                        }
                        // A value at midnight prints only its yyyy-MM-dd part, because " 00:00:00"
                        // is stripped. Any other time keeps the full HH:mm:ss stamp.
                        return DateTime.Parse(value).ToString("yyyy-MM-dd HH:mm:ss").Replace(" 00:00:00", "");
                    }

                    //此属性是否是日期类型，特殊处理
                    if (propertyInfo.PropertyType.FullName.Contains("System.DateTime"))
                    {
                        // The type-name check also matches Nullable<DateTime>, whose full name
                        // contains System.DateTime. An empty value gives an empty string instead
                        // of reaching DateTime.Parse.
                        list.Add(new Changelog<T>(propertyInfo.Name, defaultDisplayName, ToDateTimeValue(oldValue.ToString()), ToDateTimeValue(newValue.ToString())));
                    }
                    else
                    {
                        list.Add(new Changelog<T>(propertyInfo.Name, defaultDisplayName, oldValue.ToString(), newValue.ToString()));
                    }
                }
            }

            if (!string.IsNullOrEmpty(propertyName))
            {
                // The filter is deferred LINQ over the built list and compares names
                // case-sensitively.
                return list.Where(i => i.PropertyName.Equals(propertyName));
            }

            return list;
        }
    }
}
