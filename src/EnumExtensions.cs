/*
 * Returns the text of an enum value's DescriptionAttribute, or the value's name when it has none.
 * A private helper finds the enum field whose name equals the value's ToString through reflection
 * and reads the attribute from that field.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace RALNOZA.Utils
{
    public static class EnumExtensions
    {
        #region 获取枚举的描述文字
        public static string GetDescription(this Enum enu)
        {
            DescriptionAttribute display = GetDisplayAttribute(enu);
            if (display == null)
                return enu.ToString();

            return display.Description;
        }

        // Get the System.ComponentModel.DescriptionAttribute value
        private static DescriptionAttribute GetDisplayAttribute(object value)
        {

            Type type = value.GetType();

            if (!type.IsEnum)
                throw new ArgumentException(string.Format("Type {0} is not an enum", type));

            // Flag combinations or undefined numbers, e.g. (Color)7, give a ToString with no
            // matching field, so null is returned and GetDescription falls back to ToString.
            FieldInfo field = type.GetField(value.ToString());

            if (field == null)
                return null;

            return field.GetCustomAttribute<DescriptionAttribute>();

        }
        #endregion
    }
}
