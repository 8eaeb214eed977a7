/*
 * Extension methods that turn a string into simplified or traditional Chinese characters by
 * calling ChineseConverter in the matching direction.
 */
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;

namespace RALNOZA.Utils
{
    public static class ChineseConverterUtils
    {
        public static string ToSimplified(this string source)
        {
            return ChineseConverter.Convert(source, ChineseConversionDirection.TraditionalToSimplified);
        }

        public static string ToTraditional(this string source)
        {
            return ChineseConverter.Convert(source, ChineseConversionDirection.SimplifiedToTraditional);
        }
    }
}
