/*
 * Checks pinyin syllables, initials and reverse lookup, Traditional/Simplified conversion both
 * ways, and the gender that IDCardUtils reads from 15- and 18-digit ID numbers, including the
 * inputs it must reject with an ALException.
 */
using RALNOZA.Utils;
using RALNOZA.Utils.Utils;

namespace RALNOZA.Tests
{
    public class ChineseTextTests
    {
        [Fact]
        public void Pinyin_GivesSyllablesInitialsAndCharacters()
        {
            Assert.Equal("HanZi", PinyinUtils.GetPinyin("汉字"));
            Assert.Equal("HZ", PinyinUtils.GetInitials("汉字"));
            Assert.Equal("ZhangSan1", PinyinUtils.GetPinyin("张三1"));
            Assert.Contains("汉", PinyinUtils.GetChineseText("Han"));
            // The lookup ignores case, so "Han" and "han" give the same characters: they include 汉
            // but not 字, which has a different syllable.
            Assert.DoesNotContain("字", PinyinUtils.GetChineseText("han"));
        }

        [Fact]
        public void Pinyin_ChongqingOverride()
        {
            // Expects the chong reading of 重 in this place name, not zhong.
            Assert.Equal("ChongQingShi", PinyinUtils.GetPinyin("重庆市"));
            Assert.Equal("CQS", PinyinUtils.GetInitials("重庆市"));
        }

        [Fact]
        public void ChineseConverter_BothWays()
        {
            Assert.Equal("中国银行", "中國銀行".ToSimplified());
            Assert.Equal("中國銀行", "中国银行".ToTraditional());
        }

        [Fact]
        public void IdCardGender_ByLengthAndErrors()
        {
            // An 18-digit number's seventeenth character decides: 3 is odd, so 男; 4 is even, so 女.
            // A 15-digit number's last digit decides the same way.
            Assert.Equal("男", IDCardUtils.GetGender("11010119900307123X"));
            Assert.Equal("女", IDCardUtils.GetGender("110101199003071242"));
            Assert.Equal("男", IDCardUtils.GetGender("110101900307123"));
            Assert.Equal("女", IDCardUtils.GetGender("110101900307124"));
            Assert.Null(IDCardUtils.GetGender(""));
            Assert.Null(IDCardUtils.GetGender(null));
            // A wrong length, full-width digits and a trailing newline must all be rejected with
            // the same length message.
            foreach (var bad in new[] { "12345", "１１０１０１１９９００３０７１２３３", "110101199003071233\n" })
            {
                var ex = Assert.Throws<ALException>(() => IDCardUtils.GetGender(bad));
                Assert.Contains("不为15位或18位", ex.Message);
            }
        }
    }
}
