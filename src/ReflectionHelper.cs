/*
 * Reflection helpers that return a type's public properties, either only the named ones or all
 * except the named ones, plus a list of property names with some columns removed. GetProperties
 * and GetRemoveProperties share a concurrent cache keyed by the type's full name, so each property
 * array is built once and reused. RemoveColumns reads properties directly and does not use the
 * cache. Column names must match property names exactly, including case.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.Utils
{
    public class ReflectionHelper
    {
        /// <summary>
        /// Maps Type.FullName to its PropertyInfo[]. Callers of both cached lookups receive the
        /// cached array instance itself.
        /// </summary>
        private static ConcurrentDictionary<string, object> dictCache = new ConcurrentDictionary<string, object>();

        public static PropertyInfo[] GetProperties(System.Type type, string[] columns = null)
        {
            PropertyInfo[] properties = null;
            // The check and the read are separate steps. When two first calls overlap, both
            // compute the array and TryAdd keeps only one of them.
            if (dictCache.ContainsKey(type.FullName))
            {
                properties = dictCache[type.FullName] as PropertyInfo[];
            }
            else
            {
                properties = type.GetProperties();
                dictCache.TryAdd(type.FullName, properties);
            }

            // The result follows the order of columns, and names with no matching property are
            // skipped. For example, ["B","X","A"] on a type with A and B gives [B, A]. A repeated
            // name gives a repeated property.
            if (columns != null && columns.Length > 0)
            {
                var propList = new List<PropertyInfo>();
                foreach (var column in columns)
                {
                    var prop = properties.Where(p => p.Name == column).FirstOrDefault();
                    if (prop != null)
                    {
                        propList.Add(prop);
                    }
                }
                return propList.ToArray();
            }

            return properties;
        }


        /// <summary>
        /// Returns all cached properties, in their original order, minus those named in columns.
        /// With no columns, the cached array itself is returned.
        /// </summary>
        public static PropertyInfo[] GetRemoveProperties(System.Type type, string[] columns = null)
        {
            PropertyInfo[] properties = null;
            try
            {
                if (dictCache.ContainsKey(type.FullName))
                {
                    properties = dictCache[type.FullName] as PropertyInfo[];
                }
                else
                {
                    properties = type.GetProperties();
                    dictCache.TryAdd(type.FullName, properties);
                }
                // An empty property array is returned as it is.
                if (!properties.Any())
                {
                    return properties;
                }

                if (columns != null && columns.Length > 0)
                {
                    var propList = properties.ToList();
                    foreach (var column in columns)
                    {
                        var prop = properties.Where(p => p.Name == column).FirstOrDefault();
                        if (prop != null)
                        {
                            propList.Remove(prop);
                        }
                    }
                    return propList.ToArray();
                }
            }
            catch
            {
                // Any exception returns whatever properties held at that point, which is null if
                // the lookup itself failed, for example on a null type.
                return properties;
            }
            return properties;
        }

        /// <summary>
        /// Returns the names of T's public properties with the listed columns removed. The argument
        /// t is never read, because the type comes from the generic parameter. With no columns,
        /// every property name is returned, and a type with no properties gives null instead of an
        /// empty array.
        /// </summary>
        public static string[] RemoveColumns<T>(T t, string[] columns = null)
        {
            string[] rcolumns = null;
            try
            {
                Type type = typeof(T);
                PropertyInfo[] properties = type.GetProperties();

                if (!properties.Any())
                {
                    return rcolumns;
                }
                if (columns != null && columns.Length > 0)
                {
                    var propList = properties.ToList();
                    foreach (var column in columns)
                    {
                        var prop = properties.Where(p => p.Name == column).FirstOrDefault();
                        if (prop != null)
                        {
                            propList.Remove(prop);
                        }
                    }
                    properties = propList.ToArray();
                }
                rcolumns = properties?.Select(p => p.Name).ToArray();
            }
            catch
            {
                // Any exception gives null, because rcolumns is assigned only at the very end.
                return rcolumns;
            }
            return rcolumns;
        }
    }

}
