/*
 * Wraps Newtonsoft.Json to serialize any object to a JSON string and to read a string back into a
 * given type.
 */
using Newtonsoft.Json;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Json工具类
    /// </summary>
    public static class JsonExtension
    {
        /// <summary>
        /// 将对象转换为JSON
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="ignoreDefault">是否忽略默认值</param>
        /// <returns>JSON格式字符串</returns>
        public static string ToJson(this object obj, bool ignoreDefault = false)
        {
            // Null properties are always left out; with ignoreDefault, values equal to their
            // type's default, such as 0 or false, are left out too.
            var config = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,//忽略Null值
                DefaultValueHandling = ignoreDefault ? DefaultValueHandling.Ignore : DefaultValueHandling.Include
            };

            return JsonConvert.SerializeObject(obj, config);
        }

        /// <summary>
        /// 将JSON格式字符串转换成对象
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="json">Json格式的字符串</param>
        /// <returns>对象</returns>
        public static T ToObject<T>(this string json)
        {
            // For T = string the text is returned as is, not parsed as JSON, so plain text like
            // abc needs no surrounding quotes.
            if (typeof(T).Name.Equals("string", System.StringComparison.OrdinalIgnoreCase))
                return (T)System.Convert.ChangeType(json, typeof(T));

            return JsonConvert.DeserializeObject<T>(json);
        }

    }




}
