/*
 * Tests StaffService against a DataContext built for one fixed login user. They check that saving
 * fills the id, creator, creation time and provider from that user. They check paging counts and
 * newest-first order, and that time bounds filter rows. They also check that updates stamp
 * modification data, that batch delete removes rows, and that refresh reloads values changed
 * outside the context.
 */
using Microsoft.EntityFrameworkCore;
using RALNOZA.Utils;

namespace RALNOZA.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// The service is expected to copy Id into CreatorId and LastModifierId, and ProvidersId
        /// into every saved row.
        /// </summary>
        private readonly LoginUser user = new() { Id = Guid.NewGuid(), ProvidersId = Guid.NewGuid() };
        private readonly DataContext context;
        private readonly StaffService service;

        public ServiceTests()
        {
            context = new DataContext(user);
            service = new StaffService(user, context);
        }

        /// <summary>
        /// Returns the same instances that were saved, so ids and creation times set by the service
        /// can be read from them.
        /// </summary>
        private async Task<Staff[]> SaveStaff(params string[] names)
        {
            var list = new List<Staff>();
            foreach (var name in names)
            {
                var staff = new Staff { Name = name, Age = 30 };
                await service.SaveAsync(staff);
                list.Add(staff);
                // The pause gives each row a later creation time than the previous one, which the
                // ordering and time-bound tests rely on.
                await Task.Delay(5);
            }
            return list.ToArray();
        }

        [Fact]
        public async Task SaveAndGet_FillCreationFieldsFromLoginUser()
        {
            var saved = await SaveStaff("a", "b", "c");
            Assert.NotEqual(Guid.Empty, saved[0].Id);

            var one = await service.GetAsync(saved[0].Id);
            Assert.Equal("a", one.Name);
            Assert.Equal(user.Id, one.CreatorId);
            Assert.NotNull(one.CreationTime);
            Assert.Equal(user.ProvidersId, one.ProvidersId);

            var two = await service.GetAsync(new[] { saved[1].Id, saved[2].Id });
            Assert.Equal(new[] { "b", "c" }, two.Select(s => s.Name).OrderBy(n => n));
            Assert.Null(await service.GetAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task QueryPage_CountsPagesNewestFirst()
        {
            await SaveStaff("a", "b", "c", "d", "e");
            // Newest first, the five rows run e, d, c, b, a. Skipping 2 and taking 2 leaves c, b.
            // Five rows at two per page give 3 pages, and skip 2 over size 2 is page index 1.
            var page = await service.QueryPageAsync(new PageParam { SkipCount = 2, MaxResultCount = 2 });
            Assert.Equal(5, page.TotalCount);
            Assert.Equal(3, page.TotalPage);
            Assert.Equal(1, page.CurrPage);
            Assert.Equal(new[] { "c", "b" }, page.Items.Select(s => s.Name));
        }

        [Fact]
        public async Task QueryPage_KeepsPageParamTimeBounds()
        {
            var saved = await SaveStaff("a", "b", "c");
            // Starting at b's own creation time keeps b and c, so the lower bound is inclusive.
            var page = await service.QueryPageAsync(new PageParam { SkipCount = 0, MaxResultCount = 10, StartTime = saved[1].CreationTime });
            Assert.Equal(2, page.TotalCount);
            Assert.Equal(new[] { "c", "b" }, page.Items.Select(s => s.Name));
        }

        [Fact]
        public async Task Update_CopiesNonNullValuesAndStampsModification()
        {
            var saved = (await SaveStaff("a"))[0];
            var created = saved.CreationTime;
            // Only Id, Name and Age are set here, and the stored creation time must survive the
            // update.
            await service.UpdateAsync(new Staff { Id = saved.Id, Name = "renamed", Age = 40 });

            var stored = await service.GetAsync(saved.Id);
            Assert.Equal("renamed", stored.Name);
            Assert.Equal(40, stored.Age);
            Assert.Equal(created, stored.CreationTime);
            Assert.NotNull(stored.LastModificationTime);
            Assert.Equal(user.Id, stored.LastModifierId);
        }

        [Fact]
        public async Task DeleteBatch_RemovesRows()
        {
            var saved = await SaveStaff("a", "b", "c");
            await service.DeleteBatchAsync(new[] { saved[0].Id, saved[2].Id });
            Assert.Equal(new[] { "b" }, context.Staff.AsNoTracking().Select(s => s.Name));
        }

        [Fact]
        public async Task Refresh_ReloadsValueChangedBehindTheContext()
        {
            var saved = (await SaveStaff("a"))[0];
            // The interpolated values become SQL parameters, and the update bypasses the change
            // tracker, so Find still returns the tracked instance holding "a".
            await context.Database.ExecuteSqlAsync($"UPDATE Staff SET Name = {"changed"} WHERE Id = {saved.Id}");
            Assert.Equal("a", context.Staff.Find(saved.Id).Name);

            await service.RefreshAsync(saved.Id);
            Assert.Equal("changed", context.Staff.Find(saved.Id).Name);
            // An id with no row is expected to complete without throwing.
            await service.RefreshAsync(Guid.NewGuid());
        }
    }
}
