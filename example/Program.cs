// Saves a few staff rows through a Service over SQLite, pages them, exports the page to a
// workbook, imports it back and prints each name with its pinyin.
using System.ComponentModel;
using Microsoft.EntityFrameworkCore;
using RALNOZA.Utils;
using RALNOZA.Utils.Utils;

// A new user id is made on each run; the same LoginUser object goes to both the context and the
// service below.
var loginUser = new LoginUser { Id = Guid.NewGuid() };
var options = new DbContextOptionsBuilder<StaffContext>()
    .UseSqlite("Data Source=example.db")
    .UseLoggerFactory(DbLoggerFactory.DebugLogFactory)
    .Options;
using var context = new StaffContext(options, loginUser);
// EnsureDeleted before EnsureCreated drops any example.db from an earlier run, so the table always
// matches the current Staff model and the count printed below covers only the three rows saved
// here.
context.Database.EnsureDeleted();
context.Database.EnsureCreated();

var service = new StaffService(loginUser, context);
foreach (var (name, age) in new[] { ("张三", 28), ("李四", 35), ("王五", 41) })
{
    // Each save is awaited before the next starts, because one EF Core context does not take
    // overlapping operations.
    await service.SaveAsync(new Staff { Name = name, Age = age });
}
// Asks for the page of up to ten rows that starts at the first row.
var page = await service.QueryPageAsync(new PageParam { SkipCount = 0, MaxResultCount = 10 });
Console.WriteLine($"Saved {page.TotalCount} staff, {page.TotalPage} page(s)");

const string file = "staff.xlsx";
// The using disposes the returned stream once its bytes are in the file; the import below reads
// the file back, not this stream.
using (var excel = ExcelUtils.ExportToExcel(page.Items.ToArray(), new[] { "Name", "Age", "CreationTime" }))
{
    File.WriteAllBytes(file, excel.ToArray());
}
using var stream = File.OpenRead(file);
foreach (var staff in ExcelUtils.ImportExcel<Staff>(stream))
{
    Console.WriteLine($"{staff.Name} {PinyinUtils.GetPinyin(staff.Name)} {staff.Age} {staff.CreationTime:yyyy-MM-dd}");
}

/// <summary>
/// CreationTime, printed at the end, is not declared here and so comes from BaseEntity.
/// </summary>
public class Staff : BaseEntity, IProviders
{
    [DisplayName("姓名")]
    public string Name { get; set; }
    [DisplayName("年龄")]
    public int Age { get; set; }
    public Guid ProvidersId { get; set; }
}

public class StaffContext : DbContext
{
    private readonly LoginUser loginUser;

    public StaffContext(DbContextOptions<StaffContext> options, LoginUser loginUser) : base(options)
    {
        this.loginUser = loginUser;
    }

    public DbSet<Staff> Staff { get; set; }

    /// <summary>
    /// Only the async save is overridden, so a call to SaveChanges goes to EF Core without the
    /// LateStage step.
    /// </summary>
    public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        // Runs over every tracked entry before the base save, so anything LateStage sets on them
        // is written in the same save.
        ChangeTracker.Entries().LateStage(loginUser);
        return base.SaveChangesAsync(cancellationToken);
    }
}

public class StaffService : Service<StaffContext, Staff>
{
    public StaffService(LoginUser loginUser, StaffContext context) : base(loginUser, context) { }

    /// <summary>
    /// Returns a completed task and touches none of the listed fields.
    /// </summary>
    protected override Task SetFields(IEnumerable<Staff> list, params string[] fields) => Task.CompletedTask;
}
