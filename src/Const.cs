using System.Collections.Generic;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 常量
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// 银行编码 => 银行名称
        /// </summary>
        public static Dictionary<string, string> BankInfo = new()
        {
            { "ICBC", "中国工商银行" },
            { "ABC", "中国农业银行" },
            { "BOC", "中国银行" },
            { "CCB", "中国建设银行" },
            { "COMM", "交通银行" },
            { "PSBC", "中国邮政储蓄银行" },
            { "CMB", "招商银行" },
            { "CITIC", "中信银行" },
            { "CEB", "中国光大银行" },
            { "CMBC", "中国民生银行" },
            { "SPDB", "上海浦东发展银行" },
            { "CIB", "兴业银行" },
            { "GDB", "广发银行" },
            { "SPABANK", "平安银行" },
            { "HXBANK", "华夏银行" }
        };

        /// <summary>
        /// 银行卡类型编码 => 类型名称
        /// </summary>
        public static Dictionary<string, string> CardType = new()
        {
            { "DC", "储蓄卡" },
            { "CC", "信用卡" },
            { "SCC", "准贷记卡" },
            { "PC", "预付费卡" }
        };
    }
}
