// Replacement for Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter,
// which the registry does not serve: ChineseConverter.Convert handed on to ICU's
// Traditional-Simplified transliterators through the served icu.net.
using Icu;

namespace Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter
{
    public enum ChineseConversionDirection
    {
        TraditionalToSimplified,
        SimplifiedToTraditional
    }

    public static class ChineseConverter
    {
        private static readonly Transliterator ToSimplified = Transliterator.CreateInstance("Traditional-Simplified");
        private static readonly Transliterator ToTraditional = Transliterator.CreateInstance("Simplified-Traditional");

        public static string Convert(string text, ChineseConversionDirection direction)
        {
            var transliterator = direction == ChineseConversionDirection.TraditionalToSimplified ? ToSimplified : ToTraditional;
            lock (transliterator)
            {
                return transliterator.Transliterate(text);
            }
        }
    }
}
