/*
 * Maps objects and lists between types with two libraries. The Map overloads use TinyMapper,
 * binding each source and target pair on first use and reusing that binding from its static
 * registry. MapTo and MapToList use AutoMapper, building a configuration with that single map on
 * every call. The AutoMapper helpers return null or an empty list for a null source.
 */
using AutoMapper;
using Nelibur.ObjectMapper;
using System.Collections.Generic;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 映射工具类
    /// </summary>
    public static class MapExtension
    {
        /// <summary>
        /// 使用Nelibur.ObjectMapper映射
        /// </summary>
        /// <typeparam name="S">源对象类型</typeparam>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="source">源对象数组</param>
        /// <returns>目标对象数组</returns>
        public static List<T> Map<S, T> (this List<S> source)
        {
            var list = new List<T>();
            // TinyMapper needs a binding before Map is called; checking first means each pair is
            // bound only once.
            if (!TinyMapper.BindingExists<S, T>())
                TinyMapper.Bind<S, T>();
            // Items are mapped one by one into a new list, so the result keeps the source order
            // and has the same count.
            source.ForEach(s =>
            {
                list.Add(TinyMapper.Map<T> (s));
            });
            return list;
        }

        /// <summary>
        /// 使用Nelibur.ObjectMapper映射
        /// </summary>
        /// <typeparam name="S">源对象类型</typeparam>
        /// <typeparam name="T">目标对象类型</typeparam>
        /// <param name="source">源对象</param>
        /// <returns>目标对象</returns>
        public static T Map<S,T> (this S source)
        {
            if (!TinyMapper.BindingExists<S, T>())
                TinyMapper.Bind<S,T>();
            return TinyMapper.Map<T> (source);
        }

        /// <summary>
        /// 对象转换
        /// </summary>
        /// <typeparam name="TDestination"></typeparam>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TDestination MapTo<TDestination, TSource>(this TSource source)
                where TDestination : class
                where TSource : class
        {
            // A null source gives null here, whereas MapToList gives an empty list for null.
            if (source == null)
            {
                return default(TDestination);
            }
            // The type arguments are in destination, source order here, the reverse of MapToList.
            var config = new MapperConfiguration(cfg=> cfg.CreateMap<TSource, TDestination>());
            var mapper = config.CreateMapper();
            return mapper.Map<TDestination>(source);
        }


        /// <summary>
        /// 装换为List
        /// </summary>
        /// <typeparam name="TDestination"></typeparam>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<TDestination> MapToList<TSource, TDestination>(this IEnumerable<TSource> source)
           where TSource : class
           where TDestination : class
        {
            if (source == null)
            {
                return new List<TDestination>();
            }
            // Only the element map is registered; AutoMapper applies it to each item when the
            // target is List<TDestination>, keeping the source order.
            var config = new MapperConfiguration(cfg => cfg.CreateMap<TSource, TDestination>());
            var mapper = config.CreateMapper();
            return mapper.Map<List<TDestination>>(source);
        }
    }




}
