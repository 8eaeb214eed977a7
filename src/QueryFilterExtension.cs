/*
 * Adds an EF Core global query filter, written against some type T the entity can be used as, to
 * an entity type while keeping any filter already set. The lambda's parameter is replaced with a
 * new parameter of the entity's CLR type, so the body binds to the real entity. The existing
 * filter is read through the non-public Builder property, rebound to that same parameter and
 * joined to the new one. The result is then registered with HasQueryFilter.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 全局查询过滤扩展类
    /// </summary>
    public static class QueryFilterExtension
    {
        /// <summary>
        /// 添加泛型范围的lambda表达式过滤器。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entityTypeBuilder"></param>
        /// <param name="expression"></param>
        public static void AddQueryFilter<T>
        (this EntityTypeBuilder entityTypeBuilder, Expression<Func<T, bool>> expression)
        {
            //获取当前lambda表达式的位置。
            var parameterType = Expression.Parameter(entityTypeBuilder.Metadata.ClrType);

            //绑定表达式主体位置。(相当于是左侧参数绑定)
            var expressionFilter = ReplacingExpressionVisitor.Replace(
                expression.Parameters.Single(),
                parameterType, expression.Body);


            //获取当前的实体类构造，并取出表达式主体。
            var internalEntityTypeBuilder = entityTypeBuilder.GetInternalEntityTypeBuilder();
            // HasQueryFilter replaces the current filter rather than adding to it, so without this
            // merge each call would drop the filters set before it.
            if (internalEntityTypeBuilder.Metadata.GetQueryFilter() != null)
            {
                //获取当前构造的查询过滤条件
                var currentQueryFilter = internalEntityTypeBuilder.Metadata.GetQueryFilter();

                //跟进当前条件位置和上面的过滤条件位置绑定，并使用短路判断作为连接
                var currentExpressionFilter = ReplacingExpressionVisitor.Replace(
                    currentQueryFilter.Parameters.Single(), parameterType, currentQueryFilter.Body);

                // The older filter comes first and AndAlso short-circuits. A call with predicate A
                // and then one with B end as e => A && B, and B is evaluated only when A holds.
                expressionFilter = Expression.AndAlso(currentExpressionFilter, expressionFilter);
            }


            //使用Lmabda表达式包裹当前表达式框架
            var lambdaExpression = Expression.Lambda(expressionFilter, parameterType);

            //将当前表达式添加到实体类型中
            entityTypeBuilder.HasQueryFilter(lambdaExpression);
        }
        /// <summary>
        /// 获取实体类型构造器。
        /// </summary>
        /// <param name="entityTypeBuilder"></param>
        /// <returns></returns>
        internal static InternalEntityTypeBuilder
        GetInternalEntityTypeBuilder(this EntityTypeBuilder entityTypeBuilder)
            => typeof(EntityTypeBuilder)
                .GetProperty("Builder", BindingFlags.Instance | BindingFlags.NonPublic)?
                .GetValue(entityTypeBuilder) as InternalEntityTypeBuilder;

    }

}
