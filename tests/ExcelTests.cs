/*
 * Checks ExcelUtils against NPOI workbooks built in memory. Exports are read back with
 * XSSFWorkbook or imported again. The readers get sheets that the Workbook helper lays out cell by
 * cell, with gaps, missing cells and repeated headers. The nested classes set the column names
 * through DisplayName, Description or Required attributes.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using NPOI.XSSF.UserModel;
using RALNOZA.Utils;

namespace RALNOZA.Tests
{
    public class ExcelTests
    {
        public class Person
        {
            [DisplayName("姓名")]
            public string Name { get; set; }
            [DisplayName("年龄")]
            public int Age { get; set; }
            /// <summary>
            /// Card has no DisplayName, so its header is expected to be the property name itself.
            /// </summary>
            public long Card { get; set; }
            [DisplayName("工资")]
            public decimal Salary { get; set; }
            [DisplayName("在职")]
            public bool Active { get; set; }
            [DisplayName("入职")]
            public DateTime Joined { get; set; }
        }

        public class Labelled
        {
            [DisplayName("姓名")]
            public string Name { get; set; }
            [DisplayName("编号")]
            public string Code { get; set; }
        }

        /// <summary>
        /// Name is Required, so an imported row without it must fail; Age is a nullable int, so
        /// text in that column is the other failure the import test provokes.
        /// </summary>
        public class Checked
        {
            [Required, DisplayName("姓名")]
            public string Name { get; set; }
            [DisplayName("年龄")]
            public int? Age { get; set; }
        }

        public class Described
        {
            [Description("日期")]
            public DateTime Date { get; set; }
            [Description("数量")]
            public int Count { get; set; }
            [Description("金额")]
            public double Amount { get; set; }
            [Description("备注")]
            public string Remark { get; set; }
        }

        /// <summary>
        /// The first Card has 19 digits and the second row holds zero and false, so the round trip
        /// must keep a large long and default values exactly.
        /// </summary>
        private static readonly Person[] People =
        {
            new() { Name = "张三", Age = 28, Card = 6222021001123456789, Salary = 5200.5m, Active = true, Joined = new DateTime(2023, 4, 1) },
            new() { Name = "李四", Age = 35, Card = 1, Salary = 0m, Active = false, Joined = new DateTime(2020, 1, 15) }
        };

        /// <summary>
        /// A workbook of sheets given as rows of text cells, for the shapes the exports do not write.
        /// </summary>
        private static MemoryStream Workbook(params (string Name, string[][] Rows)[] sheets)
        {
            var workbook = new XSSFWorkbook();
            foreach (var (name, rows) in sheets)
            {
                var sheet = workbook.CreateSheet(name);
                for (int r = 0; r < rows.Length; r++)
                {
                    if (rows[r] == null) continue;
                    var row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        if (rows[r][c] != null) row.CreateCell(c).SetCellValue(rows[r][c]);
                    }
                }
            }
            var ms = new MemoryStream();
            // The true argument keeps the stream open after writing, and the position is rewound
            // so a reader starts from the first byte.
            workbook.Write(ms, true);
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void ExportThenImport_GivesRowsBack()
        {
            using var excel = ExcelUtils.ExportToExcel(People);
            var rows = ExcelUtils.ImportExcel<Person>(excel);

            Assert.Equal(2, rows.Count);
            // Equivalent compares property by property, so every value, including Card and the
            // decimal Salary, must come back unchanged.
            Assert.Equivalent(People[0], rows[0]);
            Assert.Equivalent(People[1], rows[1]);
        }

        [Fact]
        public void Export_HeadersFromDisplayNameAndChosenColumns()
        {
            using var all = ExcelUtils.ExportToExcel(People);
            var header = new XSSFWorkbook(all).GetSheetAt(0).GetRow(0);
            // With no column list every property appears in declaration order, under its
            // DisplayName when it has one.
            Assert.Equal(new[] { "姓名", "年龄", "Card", "工资", "在职", "入职" }, header.Cells.Select(c => c.StringCellValue));

            // The list sets both which columns appear and their order, so Age comes first; row 2
            // is the second person, whose age is written as a number.
            using var picked = ExcelUtils.ExportToExcel(People, new[] { "Age", "Name" });
            var sheet = new XSSFWorkbook(picked).GetSheetAt(0);
            Assert.Equal(new[] { "年龄", "姓名" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
            Assert.Equal(35, sheet.GetRow(2).GetCell(0).NumericCellValue);

            // With the last argument true the list names columns to drop, and the rest keep
            // declaration order.
            using var removed = ExcelUtils.ExportToExcel(People, new[] { "Card", "Salary", "Joined" }, true);
            Assert.Equal(new[] { "姓名", "年龄", "在职" }, new XSSFWorkbook(removed).GetSheetAt(0).GetRow(0).Cells.Select(c => c.StringCellValue));
        }

        [Fact]
        public void CreateExcel_WritesHeaderAndTextRows()
        {
            using var excel = ExcelUtils.CreateExcel(new[] { new Labelled { Name = "张三", Code = "A1" }, new Labelled { Name = "李四" } });
            var sheet = new XSSFWorkbook(excel).GetSheetAt(0);

            Assert.Equal(2, sheet.LastRowNum);
            Assert.Equal(new[] { "姓名", "编号" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
            Assert.Equal("A1", sheet.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("李四", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Null(sheet.GetRow(2).GetCell(1));
        }

        [Fact]
        public void Import_MatchesNameFirstThenDisplayName()
        {
            // Both the Name column and the 姓名 column could fill Name; the expected value is the
            // one under 姓名, while 编号 fills Code by its DisplayName alone.
            using var excel = Workbook(("s", new[] { new[] { "编号", "Name", "姓名" }, new[] { "A1", "by name", "by display" } }));
            var row = ExcelUtils.ImportExcel<Labelled>(excel).Single();
            Assert.Equal("A1", row.Code);
            Assert.Equal("by display", row.Name);

            // The null row leaves a gap in the sheet, and import skips it instead of yielding an
            // empty object.
            using var gap = Workbook(("s", new[] { new[] { "姓名" }, new[] { "张三" }, null, new[] { "李四" } }));
            Assert.Equal(new[] { "张三", "李四" }, ExcelUtils.ImportExcel<Labelled>(gap).Select(l => l.Name));
        }

        [Fact]
        public void Import_RequiredAndBadValuesThrowNamingTheRow()
        {
            // The missing name is on the second data row, reported as [2] because rows are counted
            // from the first row under the header.
            using var missing = Workbook(("s", new[] { new[] { "姓名", "年龄" }, new[] { "张三", "1" }, new[] { null, "2" } }));
            var ex = Assert.Throws<ALException>(() => ExcelUtils.ImportExcel<Checked>(missing));
            Assert.Equal("第[2]行，[姓名]列值不能为空！", ex.Message);

            using var bad = Workbook(("s", new[] { new[] { "姓名", "年龄" }, new[] { "张三", "x" } }));
            ex = Assert.Throws<ALException>(() => ExcelUtils.ImportExcel<Checked>(bad));
            Assert.StartsWith("第[1]行列名：年龄 值x", ex.Message);
        }

        [Fact]
        public void ExcelToDataSetAndReadExcels_WithAndWithoutHeader()
        {
            var rows = new[] { new[] { "姓名", "年龄" }, new[] { "张三", "28" } };
            // The workbook is kept as bytes, and one() wraps them in a new stream so every read
            // starts at position zero.
            var book = Workbook(("first", rows), ("second", new[] { new[] { "编号" }, new[] { "A1" } })).ToArray();
            MemoryStream one() => new(book);
            // By default each sheet becomes a table named after it, with the first row as column
            // names, so first holds one data row.
            var set = ExcelUtils.ExcelToDataSet(one());
            Assert.Equal(new[] { "first", "second" }, set.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal("张三", set.Tables["first"].Rows[0]["姓名"]);
            Assert.Single(set.Tables["first"].Rows);

            // Without the header row, columns get generated names such as Column0 and the header
            // text becomes the first data row.
            var raw = ExcelUtils.ExcelToDataSet(one(), false).Tables[0];
            Assert.Equal(2, raw.Rows.Count);
            Assert.Equal("姓名", raw.Rows[0]["Column0"]);

            // ReadExcels picks a sheet by name; when the name is not found, the index argument
            // chooses the sheet.
            Assert.Equal("A1", ExcelUtils.ReadExcels(one(), "second").Rows[0]["编号"]);
            Assert.Equal("张三", ExcelUtils.ReadExcels(one(), "none", 0).Rows[0]["姓名"]);
            Assert.Equal("编号", ExcelUtils.ReadExcels(one(), "second", useHeaderRow: false).Rows[0][0]);

            // ToDataTables keeps the header as an ordinary data row, giving two rows for this
            // sheet.
            var tables = new ExcelUtils().ToDataTables(one());
            Assert.Equal(2, tables[0].Rows.Count);
            Assert.Equal("姓名", tables[0].Rows[0][0]);
        }

        [Fact]
        public void DataTableToList_MapsByDescription()
        {
            using var excel = Workbook(("s", new[]
            {
                new[] { "日期", "数量", "金额", "备注", "其他" },
                new[] { "2024-03-05", "12", "3.5", "好", "x" },
                new[] { null, "1", "2", null, null }
            }));
            // The 其他 column matches no Description and is ignored; text cells are parsed into
            // DateTime, int and double.
            var list = ExcelUtils.DataTableToList<Described>(ExcelUtils.ExcelToDataSet(excel));

            Assert.Equal(new DateTime(2024, 3, 5), list[0].Date);
            Assert.Equal(12, list[0].Count);
            Assert.Equal(3.5, list[0].Amount);
            Assert.Equal("好", list[0].Remark);
            Assert.Equal(default, list[1].Date);
            Assert.Null(list[1].Remark);

            using var bad = Workbook(("s", new[] { new[] { "数量" }, new[] { "many" } }));
            var ex = Assert.Throws<ALException>(() => ExcelUtils.DataTableToList<Described>(ExcelUtils.ExcelToDataSet(bad)));
            Assert.Contains("列名：数量 值many", ex.Message);
        }

        [Fact]
        public void Read_LeavesOutFormattedEmptyRowsAtTheEnd()
        {
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("s");
            var style = workbook.CreateCellStyle();
            style.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
            var rows = new[] { new[] { "备注", "数量" }, new[] { "a", "1" }, null, new[] { "b", "2" }, null, null };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < 2; c++)
                {
                    var cell = row.CreateCell(c);
                    // A null row still gets cells, with a fill style and no value, so the row
                    // exists in the sheet without content.
                    if (rows[r] == null) cell.CellStyle = style; else cell.SetCellValue(rows[r][c]);
                }
            }
            var book = new MemoryStream();
            workbook.Write(book, true);
            MemoryStream one() => new(book.ToArray());

            // The blank row between a and b stays as an item with a null Remark, while the two
            // blank rows at the end are dropped.
            var list = ExcelUtils.DataTableToList<Described>(ExcelUtils.ExcelToDataSet(one()));
            Assert.Equal(new[] { "a", null, "b" }, list.Select(d => d.Remark));
            // ReadExcels gives a, the blank and b; ToDataTables also counts the header, giving 4,
            // and leaves out the trailing blanks too.
            Assert.Equal(3, ExcelUtils.ReadExcels(one()).Rows.Count);
            Assert.Equal(4, new ExcelUtils().ToDataTables(one())[0].Rows.Count);
        }

        [Fact]
        public void Read_RepeatedHeaderNamesGetSuffixes()
        {
            using var excel = Workbook(("s", new[] { new[] { "备注", "数量", "备注", "备注" }, new[] { "a", "1", "b", "c" } }));
            var table = ExcelUtils.ReadExcels(excel);
            // The first 备注 keeps its name and later repeats get _1 and _2 in order, so no two
            // columns clash.
            Assert.Equal(new[] { "备注", "数量", "备注_1", "备注_2" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("b", table.Rows[0]["备注_1"]);
        }

        [Fact]
        public void AttributeIsNull_NamesSpreadsheetRow()
        {
            var rows = new[] { new Described { Remark = "a" }, new Described() };
            ArrayUtils.AttributeIsNull(rows.Take(1), new[] { "备注" });
            var ex = Assert.Throws<ALException>(() => ArrayUtils.AttributeIsNull(rows, new[] { "备注" }));
            // The second item has index 1 and is reported as row 3: counting starts at 1 and the
            // header takes a row.
            Assert.Equal("第3行 备注不能为空", ex.Message);
        }
    }
}
