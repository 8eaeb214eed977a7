/*
 * Test entities and an EF Core context over an in-memory SQLite database, plus a service bound to
 * that context. Staff carries both the providers id and cache members, while Note carries only
 * cache members. Each save of the context runs LateStage on the tracked entries and then, only
 * when a Redis client was given, LastCache, before EF Core writes.
 */
using FreeRedis;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using RALNOZA.Utils;

namespace RALNOZA.Tests
{
    public class Staff : BaseEntity, IProviders, ICache
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public Guid ProvidersId { get; set; }
        public string CacheKey => $"test:staff:{Id}";
        public string CacheId => Id.ToString();
        /// <summary>
        /// Note lists no cache properties, unlike Staff, which lists two.
        /// </summary>
        public string[] CachePropertys => new[] { "Name", "Age" };
    }

    public class Note : BaseEntity, ICache
    {
        public string Text { get; set; }
        public string CacheKey => $"test:note:{Id}";
        public string CacheId => Id.ToString();
        public string[] CachePropertys => new string[0];
    }

    /// <summary>
    /// An application's context over an in-memory SQLite database: its saves run the save hooks
    /// and, when it has a Redis client, the cache sync.
    /// </summary>
    public class DataContext : DbContext
    {
        public LoginUser LoginUser { get; }
        public RedisClient Redis { get; }

        /// <summary>
        /// Each context made this way gets its own new connection and so its own empty database. An
        /// in-memory SQLite database lives only while its connection is open, which is why the
        /// connection is opened here.
        /// </summary>
        public DataContext(LoginUser loginUser, RedisClient redis = null) : this(Options(), loginUser, redis) { }

        protected DataContext(DbContextOptions options, LoginUser loginUser, RedisClient redis) : base(options)
        {
            LoginUser = loginUser;
            Redis = redis;
            // Builds the schema in the new database before any query can run.
            Database.EnsureCreated();
        }

        protected static DbContextOptions Options()
        {
            var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            return new DbContextOptionsBuilder().UseSqlite(connection).Options;
        }

        public DbSet<Staff> Staff { get; set; }
        public DbSet<Note> Notes { get; set; }

        public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
        {
            // LateStage runs before LastCache, so LastCache sees the entries after LateStage has
            // been applied to them.
            ChangeTracker.Entries().LateStage(LoginUser);
            if (Redis != null)
            {
                ChangeTracker.Entries().LastCache(Redis);
            }
            return base.SaveChangesAsync(cancellationToken);
        }
    }

    public class StaffService : Service<DataContext, Staff>
    {
        public StaffService(LoginUser loginUser, DataContext context) : base(loginUser, context) { }

        /// <summary>
        /// Returns a completed task and touches none of the listed fields.
        /// </summary>
        protected override Task SetFields(IEnumerable<Staff> list, params string[] fields) => Task.CompletedTask;
    }
}
