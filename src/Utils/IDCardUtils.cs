/*
 * Derives gender from an ID number's three-digit sequence code: an odd code gives 男 and an even
 * code gives 女.
 */
namespace RALNOZA.Utils.Utils
{
    /// <summary>
    /// 身份证工具类
    /// </summary>
    public class IDCardUtils
    {

        /// <summary>
        /// 计算身份证性别，偶数 女 奇数 男
        /// </summary>
        /// <param name="identityCard">身份证号</param>
        /// <returns></returns>
        ///<exception cref="Exception"/>
        public static string GetGender(string identityCard) //获取身份证性别信息
        {
            // A null or empty number returns null instead of throwing.
            if (string.IsNullOrEmpty(identityCard))
            {
                return null;
            }
            // Any number that IsIDCard rejects throws ALException.
            if (!identityCard.IsIDCard()) { throw new ALException($"身份证号：{identityCard} 不为15位或18位", null); }
            string sequenceCode = "";
            if (identityCard.Length == 18)
            {
                sequenceCode = identityCard.Substring(14, 3);
            }
            if (identityCard.Length == 15)
            {
                sequenceCode = identityCard.Substring(12, 3);
            }
            // An 18-digit number uses characters at indexes 14 to 16, and a 15-digit number uses
            // 12 to 14. For example, code 123 is odd, so the result is 男.
            return int.Parse(sequenceCode) % 2 == 0 ? "女" : "男";
        }
    }
}
