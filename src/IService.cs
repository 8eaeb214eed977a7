/*
 * Generic async service contract for BaseEntity types that have a parameterless constructor: paged
 * queries over any IPage request, lookup by one or many Guids, and save, update, batch delete and
 * refresh.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALNOZA.Utils
{
    public interface IService<T> where T : BaseEntity, new() //服务接口
    {
        public Task<PagedResultDto<T>> QueryPageAsync<P>(P pairs, bool noTrack = true, params string[] fields)
            where P : IPage;
        public Task<T> GetAsync(Guid id, bool noTrack = true, params string[] fields);
        public Task<List<T>> GetAsync(Guid[] ids, bool noTrack = true, params string[] fields);
        public Task SaveAsync(T model, bool save = true);
        public Task UpdateAsync(T model, bool save = true);
        public Task DeleteBatchAsync(Guid[] ids, bool save = true);
        public Task RefreshAsync(Guid id);
    }
}
