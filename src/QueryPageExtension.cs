/*
 * Pages IQueryable results into a PagedResultDto that holds one page of rows, the total match
 * count, the page size and a zero-based page index computed from SkipCount. The BaseEntity
 * overloads sort newest first by CreationTime unless the query ends in an ordering, and the
 * PageParam one first filters by optional creation-time bounds. The KeyEntity overload sorts by Id
 * only on request, and the IEnumerable overload wraps a list that is already paged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.Utils
{
    /// <summary>
    /// IQueryable 分页扩展类
    /// </summary>
    public static class QueryPageExtension
    {
        /// <summary>
        /// 按照创建时间降序进行排序
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static PagedResultDto<T> PageBy<T> (this IQueryable<T> query, IPage page) where T : BaseEntity
        {
            // A PageParam held as IPage (as QueryPageAsync holds it) keeps its time bounds.
            if (page is PageParam param)
            {
                return query.PageBy(param);
            }
            // The count is taken before Skip and Take, so total covers every matching row, not
            // only this page.
            int total = query.Count();
            // Expression.Type is IOrderedQueryable<T> only when the last operator was OrderBy or
            // ThenBy. A Where after an OrderBy makes it IQueryable<T> again, so the newest-first
            // ordering is added.
            if (query.Expression.Type != typeof(IOrderedQueryable<T>))
            {
                query = query.OrderByDescending(q => q.CreationTime);
            }
            var data = query.Skip(page.SkipCount).Take(page.MaxResultCount).ToList();
            // Integer division gives a zero-based index: SkipCount 20 or 25 with MaxResultCount 10
            // gives 2, and a MaxResultCount of 0 throws DivideByZeroException.
            int PageIndex = page.SkipCount / page.MaxResultCount;

            return new PagedResultDto<T>(data, total, page.MaxResultCount, PageIndex);
        }

        /// <summary>
        /// 带条件的查询
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static PagedResultDto<T> PageBy<T>(this IQueryable<T> query, PageParam page) where T : BaseEntity
        {
            // Both bounds are inclusive and each one is applied only when set, so a StartTime
            // alone keeps every row created at or after it.
            if (page.StartTime.HasValue)
            {
                query = query.Where(q => page.StartTime <= q.CreationTime);
            }
            if (page.EndTime.HasValue)
            {
                query = query.Where(q =>  q.CreationTime <= page.EndTime);
            }

            // The total is counted after the time filters, so it includes only rows within the
            // range.
            int total = query.Count();
            if (query.Expression.Type != typeof(IOrderedQueryable<T>))
            {
                query = query.OrderByDescending(q => q.CreationTime);
            }
            var data = query.Skip(page.SkipCount).Take(page.MaxResultCount).ToList();
            int PageIndex = page.SkipCount / page.MaxResultCount;

            return new PagedResultDto<T>(data, total, page.MaxResultCount, PageIndex);
        }

        /// <summary>
        /// List 转化为 QueryPage
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="totalCount"></param>
        /// <param name="pageSize"></param>
        /// <param name="currPage"></param>
        /// <returns></returns>
        public static PagedResultDto<T> PageBy<T>(this IEnumerable<T> list, int totalCount, int pageSize, int currPage)
        {
            // No slicing happens here: the list is stored as given, and totalCount and currPage
            // are passed through unchanged.
            return new PagedResultDto<T>(list, totalCount, pageSize, currPage);
        }

        /// <summary>
        /// 通用分页
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static PagedResultDto<T> PageBy<T>(this IQueryable<T> query, IPage page,bool sort=false,bool isAsc=false) where T : KeyEntity
        {
            // The total is taken over the whole query before any sorting or paging.
            int total = query.Count();
            // Without sort the query keeps whatever order it already has, and no default ordering
            // is added.
            if (sort)
            {
                if (isAsc)
                {
                    // isAsc picks ascending Id; otherwise rows are sorted by descending Id.
                    query = query.OrderBy(q => q.Id);
                }
                else
                {
                    query = query.OrderByDescending(q => q.Id);
                }
            }            
            var data = query.Skip(page.SkipCount).Take(page.MaxResultCount).ToList();
            int PageIndex = page.SkipCount / page.MaxResultCount;

            return new PagedResultDto<T>(data, total, page.MaxResultCount, PageIndex);
        }
    }
}
