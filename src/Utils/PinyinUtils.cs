using NPinyin;

namespace RALNOZA.Utils.Utils
{
    /// <summary>
    /// 拼音工具类
    /// </summary>
    public static class PinyinUtils
    {
        /// <summary>
        /// 获取获得汉字拼音首字母(单大写) 
        /// </summary>
        /// <param name="word">字符串</param>
        /// <returns></returns>
        public static string GetInitials(string word)
        {
            string res = Pinyin.GetInitials(word);
            // This fixed value overrides the library's output for this one word.
            if (word == "重庆市") res = "CQS";
            return res;
        }

        /// <summary>
        /// 获取汉字拼音全拼(首字母大写) 
        /// </summary>
        /// <param name="word">字符串</param>
        /// <returns></returns>
        public static string GetPinyin(string word)
        {
            string res = Pinyin.GetPinyin(word);
            // This fixed value overrides the library's output for this one word.
            if (word == "重庆市") res = "ChongQingShi";
            return res;
        }

        /// <summary>
        /// 根据拼音得到文字
        /// </summary>
        /// <param name="pinyin"></param>
        /// <returns></returns>
        public static string GetChineseText(string pinyin)
        {
            return Pinyin.GetChineseText(pinyin);
        }


    }
}
