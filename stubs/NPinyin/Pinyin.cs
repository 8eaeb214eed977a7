// Replacement for the NPinyin package, which the registry does not serve: the three calls that
// PinyinUtils makes, handed on to ICU's Han-Latin transliterator through the served icu.net.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Icu;

namespace NPinyin
{
    public static class Pinyin
    {
        private static readonly Regex Han = new(@"\p{IsCJKUnifiedIdeographs}");
        private static readonly Transliterator HanLatin = Transliterator.CreateInstance("Han-Latin; Latin-ASCII");
        private static readonly Lazy<ILookup<string, char>> BySyllable = new(BuildSyllables);

        /// <summary>
        /// Each Chinese character's syllable with an upper-case first letter, joined without
        /// spaces; other characters stay as they are.
        /// </summary>
        public static string GetPinyin(string text)
        {
            return string.Concat(Syllables(text));
        }

        /// <summary>
        /// The first letter of each Chinese character's syllable; other characters stay as they
        /// are.
        /// </summary>
        public static string GetInitials(string text)
        {
            return string.Concat(Syllables(text).Select(s => s[0]));
        }

        /// <summary>
        /// The Chinese characters whose syllable is the given one, case ignored.
        /// </summary>
        public static string GetChineseText(string pinyin)
        {
            return string.Concat(BySyllable.Value[pinyin.Trim().ToLowerInvariant()]);
        }

        private static IEnumerable<string> Syllables(string text)
        {
            foreach (var c in text)
            {
                var s = c.ToString();
                if (Han.IsMatch(s))
                {
                    s = Transliterate(s).Trim();
                    s = CultureInfo.InvariantCulture.TextInfo.ToUpper(s[0]) + s.Substring(1);
                }
                yield return s;
            }
        }

        private static string Transliterate(string text)
        {
            lock (HanLatin)
            {
                return HanLatin.Transliterate(text);
            }
        }

        /// <summary>
        /// Every character of the CJK Unified Ideographs block, read in one call, one a line.
        /// </summary>
        private static ILookup<string, char> BuildSyllables()
        {
            var chars = Enumerable.Range(0x4E00, 0x9FFF - 0x4E00 + 1).Select(c => (char)c).ToArray();
            var syllables = Transliterate(string.Join("\n", chars)).Split('\n');
            return chars.Zip(syllables, (c, s) => (c, s: s.Trim())).ToLookup(p => p.s, p => p.c);
        }
    }
}
