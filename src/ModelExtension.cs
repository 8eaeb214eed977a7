/*
 * Reflection helpers for entity objects. They copy same-named, same-typed property values from one
 * object into another and flatten an object into a URL query string. They also blank properties
 * listed by "TypeName.PropertyName" keys and read an attribute from a named property. Each helper
 * works on the public instance properties that GetProperties returns, and the keys use the runtime
 * type's short name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 模型扩展类
    /// </summary>
    public static class ModelExtension
    {
        /// <summary>
        /// 实体对象赋值(Update时不会更新Id)
        /// </summary>
        /// <typeparam name="Source"></typeparam>
        /// <typeparam name="Tag"></typeparam>
        /// <param name="source"></param>
        /// <param name="tag"></param>
        /// <param name="ignoreId">是否忽略ID字段（Update时不会更新Id）</param>
        /// <param name="ignoreEmpty">是否忽略空值</param>
        /// <returns></returns>
        public static void CopyTo<Source, Tag> (this Source source, Tag tag, bool ignoreId = true, bool ignoreEmpty = false)
        {
            // With ignoreId, Id and ProvidersId are skipped; the names are matched ignoring case.
            var notTo = new string[] {"id","ProvidersId" };
            // Source properties come from the runtime type, but target properties come from the
            // static Tag type, so members found only on a derived target type are not written.
            var sourceType = source.GetType();
            var targetType = typeof(Tag);
            // Every source property is compared with every target property. A match needs the same
            // name ignoring case, exactly the same type (int and int? do not match) and a setter.
            foreach (var pSource in sourceType.GetProperties())
            {
                foreach (var pTarget in targetType.GetProperties())
                {
                    if (ignoreId)
                    {
                        if (notTo.Contains(pTarget.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                    }
                    if (pTarget.Name.Equals(pSource.Name, StringComparison.OrdinalIgnoreCase) &&
                        pTarget.PropertyType == pSource.PropertyType && pTarget.CanWrite)
                    {
                        // Null source values leave the target as it was. E.g. with ignoreId,
                        // source {Id=5, Name="a", Note=null} over target {Id=1, Name="b",
                        // Note="x"} gives {Id=1, Name="a", Note="x"}.
                        if (pSource.GetValue(source)!=null)
                        {
                            pTarget.SetValue(tag, pSource.GetValue(source, null), null);
                        }             
                    }
                }
            }
        }

        /// <summary>
        /// 实体对象转uri
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToUriParam(this object obj)
        {
            PropertyInfo[] propertyInfos = obj.GetType().GetProperties();

            var stringBuilder = new StringBuilder();
            foreach (var propertyInfo in propertyInfos)
            {
                // Properties whose value is null are skipped. Each other value is turned into text
                // with ToString and then URL-encoded; property names are not encoded.
                var value = propertyInfo.GetValue(obj, null);
                if (value != null)
                {
                    stringBuilder.Append(propertyInfo.Name);
                    stringBuilder.Append("=");
                    stringBuilder.Append(System.Web.HttpUtility.UrlEncode(value.ToString()));
                    stringBuilder.Append("&");
                }
            }
            // Removes the trailing '&'. E.g. {A=1, B="x y", C=null} gives "A=1&B=x+y", and an
            // object with no non-null properties gives an empty string.
            if (stringBuilder.Length > 0)
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 将对象中没有指定的字段字段设置为NULL描述: 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="permissionsField">没有权限的字段</param>
        /// <param name="authFileds">没限制的字段</param>
        public static void ClearProperties<T> (this T obj,string[] permissionsField, string[] authFileds)
        where T : class
        {
            Type type = obj.GetType();
            PropertyInfo[] props = type.GetProperties();
            foreach (PropertyInfo prop in props)
            {
                // Keys take the form TypeName.PropertyName, using the runtime type's short name
                // without its namespace, so both arrays must list them that way and in the same
                // case.
                var field = $"{type.Name}.{prop.Name}";
                // An entry in authFileds overrides permissionsField. E.g. with "Order.Price" in
                // both arrays Price is kept; with it only in permissionsField, Price is cleared.
                if (prop.CanWrite && permissionsField.Contains(field) && !authFileds.Contains(field))
                {
                    // Reflection sets a non-nullable value type to its default (0) for null. Any
                    // other error is swallowed so the rest of the properties are still processed.
                    try
                    {
                        prop.SetValue(obj, null, null);
                    }
                    catch(Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 将对象中不为指定的字段字段设置为NULL
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="obj">对象</param>
        /// <param name="fileds">对象名.字段名</param>
        public static void ClearProperties<T>(this T obj, params string[] fileds)
        where T : class
        {
            Type type = obj.GetType();          
            PropertyInfo[] props = type.GetProperties();
            var atrMust = typeof(RequiredAttribute);
            foreach (PropertyInfo prop in props)
            {
                // Matching is exact and case-sensitive, e.g. "User.Name" for the Name property of
                // an object of type User.
                if (fileds.Contains($"{type.Name}.{prop.Name}") && prop.CanWrite)
                {
                    var isMust = prop.GetCustomAttributes(atrMust, false).Any();
                    var typeName = prop.PropertyType.Name;
                    // String properties marked Required are set to an empty string instead of
                    // null; other string properties are set to null.
                    if (typeName=="String")
                    {
                        prop.SetValue(obj, isMust ? "" : null, null);
                    }
                    else
                    {
                        // Reflection sets a listed non-nullable value-type property to its
                        // default (0).
                        prop.SetValue(obj, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// 获取对象实例某个属性上的特性标签
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static T GetAttributeFrom<T>(this object instance, string propertyName)
            where T : Attribute
        {
            Type attrType = typeof(T);
            // GetProperty matches the public name exactly. An unknown name leaves property null,
            // and the next line then throws NullReferenceException.
            PropertyInfo property = instance.GetType().GetProperty(propertyName);
            // Returns null when the property has no attribute of type T; when it has several,
            // returns the first one that reflection lists.
            return (T)property.GetCustomAttributes(attrType, false).FirstOrDefault();
        }
    }




}
