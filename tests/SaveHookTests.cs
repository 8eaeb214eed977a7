/*
 * Checks what DataContext does during SaveChangesAsync: it fills ProvidersId and CreatorId from
 * the LoginUser, mirrors saved entities into Redis hashes, deletes them on removal, and combines
 * filters added with AddQueryFilter. The Redis test needs a reachable server, taken from
 * REDIS_CONNECTION or a local default.
 */
using FreeRedis;
using Microsoft.EntityFrameworkCore;
using RALNOZA.Utils;

namespace RALNOZA.Tests
{
    public class SaveHookTests
    {
        private static readonly string RedisConnection =
            Environment.GetEnvironmentVariable("REDIS_CONNECTION") ?? "127.0.0.1:6379";

        [Fact]
        public async Task LateStage_FillsProvidersIdFromUserOrDefault()
        {
            var own = Guid.NewGuid();
            var withProvider = new DataContext(new LoginUser { Id = Guid.NewGuid(), ProvidersId = own });
            var noProvider = new DataContext(new LoginUser { Id = Guid.NewGuid() });
            var preset = Guid.NewGuid();
            var a = new Staff { Name = "a" };
            var b = new Staff { Name = "b" };
            var c = new Staff { Name = "c", ProvidersId = preset };
            // ProvidersId comes from the login user when set and otherwise from
            // AlUtils.DefaultProvidersId, while c's preset value is kept.
            withProvider.Add(a);
            noProvider.AddRange(b, c);
            await withProvider.SaveChangesAsync();
            await noProvider.SaveChangesAsync();

            Assert.Equal(own, a.ProvidersId);
            Assert.Equal(AlUtils.DefaultProvidersId, b.ProvidersId);
            Assert.Equal(preset, c.ProvidersId);
            // The login user's Id is also stamped as CreatorId.
            Assert.Equal(noProvider.LoginUser.Id, b.CreatorId);
        }

        [Fact]
        public async Task LastCache_WritesListedOrAllPropertiesAndDeletesKey()
        {
            using var redis = new RedisClient(RedisConnection);
            var context = new DataContext(new LoginUser { Id = Guid.NewGuid() }, redis);
            var staff = new Staff { Name = "张三", Age = 30 };
            var note = new Note { Text = "hello" };
            context.AddRange(staff, note);
            await context.SaveChangesAsync();

            var cached = redis.HGetAll(staff.CacheKey);
            // Staff writes only Age and Name to its hash, while Note writes all its properties, Id
            // included.
            Assert.Equal(new[] { "Age", "Name" }, cached.Keys.OrderBy(k => k));
            Assert.Equal("张三", cached["Name"]);
            var all = redis.HGetAll(note.CacheKey);
            Assert.Equal("hello", all["Text"]);
            Assert.Equal(note.Id.ToString(), all["Id"]);

            staff.Age = 31;
            await context.SaveChangesAsync();
            // Saving a change rewrites the field, stored as text.
            Assert.Equal("31", redis.HGet(staff.CacheKey, "Age"));

            context.RemoveRange(staff, note);
            await context.SaveChangesAsync();
            // Removing the entities deletes their keys.
            Assert.False(redis.Exists(staff.CacheKey));
            Assert.False(redis.Exists(note.CacheKey));
        }

        /// <summary>
        /// A context whose model adds two query filters one after the other.
        /// </summary>
        private class FilteredContext : DataContext
        {
            public FilteredContext() : base(Options(), new LoginUser(), null) { }

            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                var staff = modelBuilder.Entity<Staff>();
                staff.AddQueryFilter<Staff>(s => s.Age >= 18);
                // The second filter must add to the first rather than replace it, so only adult
                // passes both.
                staff.AddQueryFilter<Staff>(s => s.Name != "hidden");
            }
        }

        [Fact]
        public async Task AddQueryFilter_FiltersAddUp()
        {
            var context = new FilteredContext();
            context.AddRange(new Staff { Name = "adult", Age = 30 }, new Staff { Name = "child", Age = 10 },
                new Staff { Name = "hidden", Age = 40 });
            await context.SaveChangesAsync();

            Assert.Equal(new[] { "adult" }, context.Staff.Select(s => s.Name));
            // IgnoreQueryFilters drops both filters, which shows that all three rows were saved.
            Assert.Equal(3, context.Staff.IgnoreQueryFilters().Count());
        }
    }
}
