/*
 * Tests the query helpers on in-memory queryables and data readers: paging with time ranges and Id
 * ordering, conditional filtering, mapping reader rows to objects, and SqlDbHelper against a
 * server that cannot be reached. It also checks the static ServiceLocator and the logger
 * DbLoggerFactory provides.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RALNOZA.Utils;

namespace RALNOZA.Tests
{
    public class QueryTests
    {
        private static readonly DateTime Day = new(2024, 5, 1);

        /// <summary>
        /// ToList fixes each row's Guid, so enumerating the queryable again sees the same ids;
        /// names s0 to s4 match each row's day offset from Day.
        /// </summary>
        private static IQueryable<Staff> Rows() => Enumerable.Range(0, 5)
            .Select(i => new Staff { Id = Guid.NewGuid(), Name = $"s{i}", CreationTime = Day.AddDays(i) })
            .ToList().AsQueryable();

        [Fact]
        public void PageBy_TimeRangeIsInclusive()
        {
            // Start and end are both included, giving days 1 to 3, and the expected order is
            // newest first.
            var page = Rows().PageBy(new PageParam { MaxResultCount = 10, StartTime = Day.AddDays(1), EndTime = Day.AddDays(3) });
            Assert.Equal(3, page.TotalCount);
            Assert.Equal(new[] { "s3", "s2", "s1" }, page.Items.Select(s => s.Name));
        }

        [Fact]
        public void PageBy_SortsById()
        {
            var rows = Rows();
            IPage param = new PageParam { SkipCount = 0, MaxResultCount = 5 };
            // With true, true the page is ascending by Id, with true alone it is descending, and
            // with false the source order is kept.
            Assert.Equal(rows.OrderBy(s => s.Id).Select(s => s.Id), rows.PageBy(param, true, true).Items.Select(s => s.Id));
            Assert.Equal(rows.OrderByDescending(s => s.Id).Select(s => s.Id), rows.PageBy(param, true).Items.Select(s => s.Id));
            Assert.Equal(rows.Select(s => s.Id), rows.PageBy(param, false).Items.Select(s => s.Id));
        }

        [Fact]
        public void PageBy_ZeroPageSizeThrowsAndPagedListPassesThrough()
        {
            Assert.Throws<DivideByZeroException>(() => Rows().PageBy((IPage)new PageParam { MaxResultCount = 0 }));

            // These items are already one page: 21 rows at 10 per page give 2.1, rounded up to 3
            // pages, with page 2 as the current one.
            var paged = new[] { "a", "b" }.PageBy(21, 10, 2);
            Assert.Equal(3, paged.TotalPage);
            Assert.Equal(2, paged.CurrPage);
            Assert.Equal(21, paged.TotalCount);
        }

        [Fact]
        public void WhereIf_AppliesOnlyWhenTrue()
        {
            var rows = Rows();
            // When the condition is false, the same queryable comes back untouched.
            Assert.Same(rows, rows.WhereIf(false, s => s.Name == "s1"));
            Assert.Equal(new[] { "s1" }, rows.WhereIf(true, s => s.Name == "s1").Select(s => s.Name));
        }

        [Fact]
        public void IDataReaderToList_MapsColumnsIgnoringCase()
        {
            var table = new DataTable();
            table.Columns.Add("storeid", typeof(Guid));
            table.Columns.Add("EVENTTYPE", typeof(int));
            table.Columns.Add("contracttype", typeof(int));
            table.Columns.Add("Count", typeof(int));
            table.Columns.Add("JobName", typeof(string));
            table.Columns.Add("Date", typeof(DateTime));
            var store = Guid.NewGuid();
            table.Rows.Add(store, 5, 2, 7, "普工", new DateTime(2024, 1, 2));
            table.Rows.Add(DBNull.Value, 1, DBNull.Value, 0, "", DBNull.Value);

            // Column names differ in case from the properties, int columns fill enum properties,
            // and DBNull becomes null on nullable ones.
            var list = SqlDbHelper.IDataReaderToList<ReportUtils>(table.CreateDataReader());

            Assert.Equal(store, list[0].StoreId);
            Assert.Equal(EventType.到厂, list[0].EventType);
            Assert.Equal(ContractType.小时工, list[0].ContractType);
            Assert.Equal(7, list[0].Count);
            Assert.Equal("普工", list[0].JobName);
            Assert.Equal(new DateTime(2024, 1, 2), list[0].Date);
            // Empty text is read as null as well, while a zero Count stays 0.
            Assert.Null(list[1].StoreId);
            Assert.Null(list[1].ContractType);
            Assert.Null(list[1].JobName);
            Assert.Null(list[1].Date);
        }

        [Fact]
        public async Task SqlDbHelper_ConnectionFailureThrows()
        {
            // Port 1 on localhost with a two-second timeout fails quickly, and each helper must
            // let the SqlException through.
            const string refused = "Server=tcp:localhost,1;Connect Timeout=2;Encrypt=false";
            await Assert.ThrowsAsync<SqlException>(() => SqlDbHelper.ExecuteReadeAsync(refused, "select 1"));
            await Assert.ThrowsAsync<SqlException>(() => SqlDbHelper.ExecuteReadeToListAsync<Staff>(refused, "select 1"));
            await Assert.ThrowsAsync<SqlException>(() => SqlDbHelper.ExecuteReadeToPageAsync<Staff>(refused, "select 1", new PageParam { MaxResultCount = 10 }));
        }

        [Fact]
        public void IsNullOrDBNull_TreatsEmptyTextAsNull()
        {
            Assert.True(SqlDbHelper.IsNullOrDBNull(null));
            Assert.True(SqlDbHelper.IsNullOrDBNull(DBNull.Value));
            Assert.True(SqlDbHelper.IsNullOrDBNull(""));
            Assert.False(SqlDbHelper.IsNullOrDBNull(0));
        }

        private class Registered { }

        [Fact]
        public void ServiceLocator_GivesRegisteredInstances()
        {
            var instance = new Registered();
            // SetLocatorProvider replaces the static provider, so any later use of
            // ServiceLocator.Current sees this one.
            ServiceLocator.SetLocatorProvider(new ServiceCollection().AddSingleton(instance).BuildServiceProvider());
            Assert.Same(instance, ServiceLocator.Current.GetInstance(typeof(Registered)));
            Assert.Same(instance, ServiceLocator.Current.GetInstance<Registered>());
            // An unregistered type yields null rather than an exception.
            Assert.Null(ServiceLocator.Current.GetInstance<QueryTests>());
        }

        [Fact]
        public void DbLoggerFactory_LogsEfCommands()
        {
            var logger = DbLoggerFactory.DebugLogFactory.CreateLogger("Microsoft.EntityFrameworkCore.Database.Command");
            // The EF command category must be enabled at Information, the level at which EF logs
            // executed commands.
            Assert.True(logger.IsEnabled(LogLevel.Information));
        }
    }
}
