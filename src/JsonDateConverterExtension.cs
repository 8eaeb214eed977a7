/*
 * Declares an internal class holding only an empty public constructor.
 */
namespace RALNOZA.Utils
{
    /// <summary>
    /// Json日期格式
    /// </summary>
    class JsonDateConverterExtension
    {
        public JsonDateConverterExtension()
        {
        }
    }
}
