/*
 * Does bookkeeping from a set of change-tracker entries. LateStage stamps Added entities with
 * provider and creation data and stamps Modified ones with modifier data. LastCache writes cached
 * entities into Redis hashes, or removes the hash for deleted ones. Both methods pick entities by
 * entry state, so the entries must still be Added, Modified or Deleted when these run.
 */
using FreeRedis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 保存数据时，后置业务
    /// </summary>
    public static class EntityLateStage
    {
        /// <summary>
        /// 保存实体数据时，测试（临时）
        /// </summary>
        /// <param name="entityEntries"></param>
        /// <param name="loginUser"></param>
        public static void LateStage(this IEnumerable<EntityEntry> entityEntries, LoginUser loginUser)
        {
            var tempEntities = entityEntries.Where(t => t.State == EntityState.Added)
                .Select(t => t.Entity).ToArray();

            foreach (var entity in tempEntities)
            {
                if (entity is IProviders)
                {
                    var p = entity as IProviders;
                    // A provider Id that is already set is kept. An empty one takes the login
                    // user's ProvidersId, or AlUtils.DefaultProvidersId when that is empty too.
                    if (p.ProvidersId.Equals(Guid.Empty))
                    {
                        p.ProvidersId = loginUser.ProvidersId.Equals(Guid.Empty) ? AlUtils.DefaultProvidersId : loginUser.ProvidersId;
                    }
                }

                if (entity is BaseEntity)
                {
                    var e = entity as BaseEntity;
                    // Initialization keeps any preset Id and creator and resets CreationTime. It
                    // receives null when there is no login user.
                    e.Initialization(loginUser?.Id);
                }
            }

            //处理修改信息
            tempEntities = entityEntries.Where(t => t.State == EntityState.Modified)
                .Select(t => t.Entity).ToArray();
            foreach (var entity in tempEntities)
            {
                //增加最后修改者Id和最后修改时间
                if (entity is BaseEntity)
                {
                    var em = entity as BaseEntity;
                    em.LastModificationTime = DateTime.Now;

                    // With no login user the Id is null, which is not equal to Guid.Empty, so
                    // LastModifierId is set to null. A login user whose Id is the empty Guid
                    // leaves the previous modifier in place.
                    if (!Guid.Empty.Equals(loginUser?.Id))
                    {
                        em.LastModifierId = loginUser?.Id;
                    }
                }
            }
        }

        /// <summary>
        /// 保存或删除时，缓存更新
        /// </summary>
        /// <param name="entityEntries"></param>
        /// <param name="redisClient"></param>
        public static void LastCache(this IEnumerable<EntityEntry> entityEntries, RedisClient redisClient)
        {
            var tempEntities = entityEntries.Where(t => t.State == EntityState.Added || t.State == EntityState.Modified)
                .Select(t => t.Entity).ToArray();

            foreach (var entity in tempEntities)
            {
                if (entity is ICache)
                {
                    var em = entity as ICache;

                    //获取属性值并缓存
                    Type type = entity.GetType();
                    PropertyInfo[] propertyInfos = type.GetProperties();

                    foreach (var prop in propertyInfos)
                    {
                        //缓存对应属性
                        if (em.CachePropertys.IsNullOrEmpty() || em.CachePropertys.Contains(prop.Name))
                        {
                            if (prop.CanRead)
                            {
                                // Each property is written as one field of the hash stored under
                                // the entity's CacheKey, replacing any earlier value for that
                                // field.
                                redisClient.HSet(em.CacheKey, prop.Name, prop.GetValue(entity));
                            }
                        }
                    }
                }
            }

            tempEntities = entityEntries.Where(t => t.State == EntityState.Deleted)
                .Select(t => t.Entity).ToArray();
            foreach (var entity in tempEntities)
            {
                if (entity is ICache)
                {
                    // A deleted entity drops its whole hash by key rather than field by field.
                    var em = entity as ICache;

                    //删除
                    redisClient.Del(em.CacheKey);
                }
            }
        }
    }
}
