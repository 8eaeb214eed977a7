// Replacement for the ExcelDataReader.DataSet package, which the registry does not serve: the
// AsDataSet extension over the served ExcelDataReader and the two configuration classes that
// ExcelUtils sets.
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        /// <summary>
        /// When false every column is typed object; when true a column takes the type its values
        /// share, or object when they differ.
        /// </summary>
        public bool UseColumnDataType { get; set; } = true;

        /// <summary>
        /// Called once for each sheet.
        /// </summary>
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        /// <summary>
        /// The first row names the columns; otherwise they are Column0, Column1… and every row is
        /// data.
        /// </summary>
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// Reads every sheet into a DataTable named after the sheet.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader self, ExcelDataSetConfiguration configuration = null)
        {
            configuration ??= new ExcelDataSetConfiguration();
            var result = new DataSet();
            do
            {
                var tableConfiguration = configuration.ConfigureDataTable?.Invoke(self) ?? new ExcelDataTableConfiguration();
                var rows = new List<object[]>();
                while (self.Read())
                {
                    var values = new object[self.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = self.GetValue(i);
                    }
                    rows.Add(values);
                }
                result.Tables.Add(ToTable(self.Name, self.FieldCount, rows, tableConfiguration.UseHeaderRow, configuration.UseColumnDataType));
            }
            while (self.NextResult());
            return result;
        }

        private static DataTable ToTable(string name, int fieldCount, List<object[]> rows, bool useHeaderRow, bool useColumnDataType)
        {
            var table = new DataTable(name);
            var header = useHeaderRow && rows.Count > 0 ? rows[0] : null;
            var data = header == null ? rows : rows.Skip(1).ToList();
            // Empty rows at the end of a sheet are left out; an empty row between data rows stays.
            while (data.Count > 0 && data[^1].All(v => v == null))
            {
                data.RemoveAt(data.Count - 1);
            }
            for (int i = 0; i < fieldCount; i++)
            {
                var columnName = Convert.ToString(header?[i]);
                var types = data.Select(r => r[i]).Where(v => v != null).Select(v => v.GetType()).Distinct().ToList();
                var columnType = useColumnDataType && types.Count == 1 ? types[0] : typeof(object);
                columnName = string.IsNullOrEmpty(columnName) ? $"Column{i}" : columnName;
                // A repeated name gets a suffix of its own: 备注, 备注_1, 备注_2…
                var uniqueName = columnName;
                for (int n = 1; table.Columns.Contains(uniqueName); n++)
                {
                    uniqueName = $"{columnName}_{n}";
                }
                table.Columns.Add(uniqueName, columnType);
            }
            foreach (var values in data)
            {
                table.Rows.Add(values.Select(v => v ?? DBNull.Value).ToArray());
            }
            return table;
        }
    }
}
