/*
 * Paging types. PagedResultDto carries one page of items with its totals, and PageParam carries
 * the request: fields, search key, skip and take counts, and an optional time range.
 */
using System;
using System.Collections.Generic;

namespace RALNOZA.Utils
{
    public class PagedResultDto<T>
    {
        public int TotalCount;
        public int PageSize;
        public int TotalPage;
        public int CurrPage;
        public IEnumerable<T> Items;

        public PagedResultDto() { }

        public PagedResultDto(IEnumerable<T> list, int totalCount, int pageSize, int currPage)
        {
            this.Items = list;
            this.TotalCount = totalCount;
            this.PageSize = pageSize;
            this.CurrPage = currPage;
            // Rounds up, so 21 items at page size 10 give (21+9)/10 = 3 pages. A page size of zero
            // throws DivideByZeroException.
            this.TotalPage = (totalCount + pageSize - 1) / pageSize;
        }
    }

    public class PageParam : IPage, ITime
    {
        public string[] Fields { get; set; }
        public string Key { get; set; }
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }

}
