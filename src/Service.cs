/*
 * Provides generic data access over one EF Core entity set: lookup by Id or Ids, paged queries,
 * add, update, batch delete and reload. Every read goes through GetQuery and then hands its
 * results to the subclass's SetFields, along with the field names the caller passed. Writes stage
 * changes on the shared context and call SaveChangesAsync only when save is true, so several calls
 * can share one save.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Text.Json;
using System.Threading.Tasks;

namespace RALNOZA.Utils
{
    public abstract class Service<context, T> : IService<T>
        where context : DbContext
        where T : BaseEntity, new()
    {
        /// <summary>
        /// 当前用户信息
        /// </summary>
        protected readonly LoginUser _loginUser;
        /// <summary>
        /// 数据操作
        /// </summary>
        protected readonly context _context;

        /// <summary>
        /// The login user supplies the creator Id for new entities in SaveAsync.
        /// </summary>
        public Service(LoginUser loginUser, context context)
        {
            _context = context;
            _loginUser = loginUser;
        }

        /// <summary>
        /// 查询基本数据
        /// </summary>
        /// <returns></returns>
        protected IQueryable<T> GetQuery()
        {
            return _context.Set<T>().AsQueryable();
        }


        #region 执行后操作
        /// <summary>
        /// 数据库查询，特殊设置
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        protected abstract Task SetFields(IEnumerable<T> list, params string[] fields);
        #endregion

        #region public
        /// <summary>
        /// 根据ID集合批量删除
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual Task DeleteBatchAsync(Guid[] ids, bool save = true)
        {
            // RemoveRange enumerates the query, so matching rows are loaded and tracked as Deleted
            // before the optional save. An empty ids array removes nothing.
            _context.Set<T>().RemoveRange(GetQuery().Where(m => ids.Contains(m.Id)));
            if (save)
            {
                return _context.SaveChangesAsync();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// 根据Id，取单例
        /// </summary>
        /// <param name="id"></param>
        /// <param name="noTrack">是否追踪(仅查询-true:不追踪；false-追踪)</param>
        /// <returns></returns>
        public virtual async Task<T> GetAsync(Guid id, bool noTrack = true, params string[] fields)
        {
            T item;
            if (noTrack)
            {
                // AsNoTracking returns detached instances, so edits made to them are not written
                // by SaveChangesAsync.
                item = await GetQuery().AsNoTracking().Where(m => m.Id == id).FirstOrDefaultAsync();
            }
            else
            {
                item = await GetQuery().Where(m => m.Id == id).FirstOrDefaultAsync();
            }

            // When no row matches, the array holds a single null, and SetFields still receives it.
            await SetFields(new[] { item }, fields);

            return item;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual async Task<List<T>> GetAsync(Guid[] ids, bool noTrack = true, params string[] fields)
        {
            List<T> list;
            if (noTrack)
            {
                list = await GetQuery().AsNoTracking().Where(m => ids.Contains(m.Id)).ToListAsync();
            }
            else
            {
                list = await GetQuery().Where(m => ids.Contains(m.Id)).ToListAsync();
            }

            await SetFields(list, fields);

            return list;
        }

        /// <summary>
        /// 根据条件分页
        /// </summary>
        /// <typeparam name="P"></typeparam>
        /// <param name="pairs"></param>
        /// <param name="noTrack">是否追踪(仅查询-true:不追踪；false-追踪)</param>
        /// <returns></returns>
        public virtual async Task<PagedResultDto<T>> QueryPageAsync<P>(P pairs, bool noTrack = true, params string[] fields) where P : IPage
        {
            PagedResultDto<T> page;
            if (noTrack)
            {
                // PageBy returns its result directly, and Task.FromResult only wraps it to fit the
                // await.
                page = await Task.FromResult(GetQuery().AsNoTracking().PageBy(pairs));
            }
            else
            {
                page = await Task.FromResult(GetQuery().PageBy(pairs));
            }

            await SetFields(page.Items, fields);

            return page;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        /// <param name="save"></param>
        /// <returns></returns>
        public virtual Task SaveAsync(T model, bool save = true)
        {
            // A preset Id skips Initialization here, leaving the creation time and creator as
            // given.
            if (model.Id.Equals(Guid.Empty))
            {
                model.Initialization(_loginUser.Id);
            }
            // The entity is tracked as Added, so the save inserts it.
            _context.Set<T>().AddAsync(model);
            if (save)
            {
                return _context.SaveChangesAsync();
            }
            return Task.CompletedTask;
        }

        public virtual Task UpdateAsync(T model, bool save = true)
        {
            // The incoming model is never attached. Its values are copied onto the instance Find
            // returns, and change tracking on that instance drives the update.
            var m = _context.Set<T>().Find(model.Id);
            ModelExtension.CopyTo(model, m, true, false);

            if (save)
            {
                return _context.SaveChangesAsync();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// 从数据库重新加载实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual Task RefreshAsync(Guid id)
        {
            var m = _context.Set<T>().Find(id);
            // An Id with no matching row does nothing.
            if (m == null)
            {
                return Task.CompletedTask;
            }
            // ReloadAsync overwrites the tracked instance's values with the current database row,
            // discarding unsaved edits to it.
            return _context.Entry(m).ReloadAsync();
        }

        #endregion

    }
}
