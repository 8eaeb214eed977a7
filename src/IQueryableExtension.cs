using System;
using System.Linq;
using System.Linq.Expressions;

namespace RALNOZA.Utils
{
    /// <summary>
    /// IQueryable扩展类（WhereIf一定要放在前面，不然后面用 WhereIf返回的对象就是IQueryable，而不是IQueryable<T>，故AutoMap不支持）
    /// </summary>
    public static class IQueryableExtension
    {
        /// <summary>
        /// 附加过滤条件
        /// </summary>
        /// <typeparam name="TSource">类模板</typeparam>
        /// <param name="source">对象</param>
        /// <param name="condition">过滤条件</param>
        /// <param name="predicate">谓词表达式</param>
        /// <returns></returns>
        public static IQueryable<TSource> WhereIf<TSource>(this IQueryable<TSource> source, bool condition, Expression<Func<TSource, bool>> predicate)
        {
            // When condition is false the predicate is never applied, and the query is returned
            // unchanged. The return type stays IQueryable<TSource>, so later generic calls keep
            // the element type.
            if (condition)
                return source.Where(predicate);
            else
                return source;
        }
    }
}
