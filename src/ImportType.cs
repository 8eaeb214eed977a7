/*
 * Ways an employee can be entered. EnumMember gives each member a serialized string equal to its
 * own name.
 */
using System.Runtime.Serialization;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 录入方式
    /// </summary>
    public enum ImportType //员工导入类型
    {
        [EnumMember(Value = "NFC")]
        NFC = 0,
        [EnumMember(Value = "拍照")]
        拍照 = 1,
        [EnumMember(Value = "录入")]
        录入 = 2
    }
}
