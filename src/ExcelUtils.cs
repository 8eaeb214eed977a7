/*
 * Converts between spreadsheet files and in-memory data, reading in two ways and writing in one.
 * The ExcelDataReader-based methods load every sheet of a stream into a DataSet, and
 * DataTableToList then maps those rows onto objects by Description attributes. ImportExcel instead
 * reads one sheet through NPOI, maps header text to properties by name or DisplayName, and parses
 * each cell according to the property's type. The export methods build an .xlsx workbook in memory
 * from an array of objects, one column per property, and return it as a MemoryStream positioned at
 * the start. No state is shared between calls, since each method opens its own reader or workbook.
 */
using ExcelDataReader;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using MoreLinq;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using NPOI.SS.UserModel;

namespace RALNOZA.Utils
{
    /// <summary>
    /// NPOI Excel 操作帮助类
    /// </summary>
    public class ExcelUtils
    {
        /// <summary>
        /// 把excel文件中的数据读取到DataTableCollection中
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public DataTableCollection ToDataTables(Stream stream)
        {
            // Registered before the reader is created so that the legacy code-page encodings used
            // by older .xls files are available, which ExcelDataReader needs on .NET Core.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            DataSet result;
            // CreateReader detects the binary or OpenXml format from the stream contents. The
            // whole workbook is copied into the DataSet before the reader is disposed, so the
            // returned tables do not depend on it.
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                // With no configuration, every sheet becomes one table and its first row is kept
                // as ordinary data rather than used for column names.
                result = reader.AsDataSet();
            }
            return result.Tables;
        }

        /// <summary>
        /// Loads every sheet into one DataSet. When useHeaderRow is true, the first row of each
        /// sheet supplies the column names that DataTableToList later matches against Description
        /// attributes.
        /// </summary>
        public static DataSet ExcelToDataSet(Stream stream, bool useHeaderRow = true)
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            DataSet result;
            using (var excelReader = ExcelReaderFactory.CreateReader(stream))
            {
                // UseColumnDataType false leaves every column typed as object, so each cell keeps
                // whatever .NET type the reader produced and conversion is left to the caller.
                result = excelReader.AsDataSet(new ExcelDataSetConfiguration
                {
                    UseColumnDataType = false,
                    ConfigureDataTable = (tableReader) => new ExcelDataTableConfiguration
                    {
                        UseHeaderRow = useHeaderRow
                    }
                });
            }
            return result;
        }

        /// <summary>
        /// Builds one T per row across all tables in the set, so rows from several sheets end up in
        /// one list. A property is filled only when it carries a Description whose text equals a
        /// column name. Properties without one, or whose column is missing, stay at their default.
        /// </summary>
        public static List<T> DataTableToList<T>(DataSet ds) where T : class, new()
        {
            List<T> lists = new();
            string strDisplayName = string.Empty;
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataRow row in dt.Rows)
                {
                    T t = new();
                    // Properties are looked up again for each row, and the set is the same every
                    // time because new T() always has exactly type T.
                    PropertyInfo[] proinfo = t.GetType().GetProperties();
                    foreach (var pro in proinfo)
                    {
                        strDisplayName = (Attribute.GetCustomAttribute(pro, typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description;
                        if (!string.IsNullOrEmpty(strDisplayName) && dt.Columns.Contains(strDisplayName))
                        {
                            var val = row[strDisplayName];
                            // DBNull cells are skipped, leaving the property at its default
                            // instead of being passed to a conversion.
                            if (val != DBNull.Value)
                            {
                                // Matching is by the short type name, so only DateTime, Int32,
                                // Double and String properties are written. A nullable property
                                // has the short name Nullable`1 and falls to the default branch,
                                // as does any other type.
                                switch (pro.PropertyType.Name)
                                {
                                    case "DateTime":
                                        try
                                        {
                                            pro.SetValue(t, Convert.ToDateTime(val), null);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Conversion failures surface as ALException with a
                                            // message naming the column and the raw value.
                                            throw new ALException($"列名：{strDisplayName} 值{val} 转换时间格式有误");
                                        }
                                        break;
                                    case "Int32":
                                        try
                                        {
                                            pro.SetValue(t, Convert.ToInt32(val), null);
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new ALException($"列名：{strDisplayName} 值{val} 转换整数格式有误");
                                        }
                                        break;
                                    case "Double":
                                        try
                                        {
                                            pro.SetValue(t, Convert.ToDouble(val), null);
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new ALException($"列名：{strDisplayName} 值{val} 转换小数格式有误");
                                        }
                                        break;
                                    case "String":
                                        // String properties take the value's text form from
                                        // ToString, e.g. a numeric cell holding 12.5 becomes
                                        // "12.5" under a culture that uses a dot.
                                        pro.SetValue(t, val?.ToString() ?? "", null);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    // Every row yields an object even when no column matched, so the list has one
                    // entry per row of every table.
                    lists.Add(t);
                }
            }
            return lists;
        }

        /// <summary>
        /// 把excel文件中指定的Sheet转换成DataTable
        /// </summary>
        /// <param name="stream">excel文件流</param>
        ///<param name="sheetname">sheet名字</param> 
        ///<param name="sheetindex">sheet序号</param>  
        /// <returns></returns>
        public static DataTable ReadExcels(Stream stream, string sheetname = null, int sheetindex = 0, bool useHeaderRow = true)
        {
            // Same reader setup as ExcelToDataSet, so the first row becomes column names when
            // useHeaderRow is true.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            DataSet result;
            using (var excelReader = ExcelReaderFactory.CreateReader(stream))
            {
                result = excelReader.AsDataSet(new ExcelDataSetConfiguration
                {
                    UseColumnDataType = false,
                    ConfigureDataTable = (tableReader) => new ExcelDataTableConfiguration
                    {
                        UseHeaderRow = useHeaderRow
                    }
                });
            }
            // The name is tried first. A null or unmatched name makes the DataTableCollection
            // indexer return null, and sheetindex is used instead, e.g. sheetname "Orders" absent
            // with sheetindex 0 returns the first sheet.
            if (result.Tables[sheetname] == null)
            {
                return result.Tables[sheetindex];
            }
            return result.Tables[sheetname];
        }

        /// <summary>
        /// 把excel文件中的数据转换 List 传入泛型T对象中
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileStream"></param>
        /// <returns></returns>
        public static List<T> ImportExcel<T>(Stream fileStream, int sheetAt = 0) where T : class, new()
        {
            // WorkbookFactory picks the .xls or .xlsx model from the stream content, so either
            // format is accepted.
            var workbook = WorkbookFactory.Create(fileStream);
            List<T> tList = new List<T>();

            var sheet = workbook.GetSheetAt(sheetAt);
            // Row 0 is taken as the header regardless of FirstRowNum. The column positions found
            // here are reused for every data row.
            var headerRow = sheet.GetRow(0);

            // Maps a zero-based column index to the property that column fills. Columns whose
            // header text matches no property are left out, and their cells are ignored.
            Dictionary<int, PropertyInfo> keys = new Dictionary<int, PropertyInfo>();

            // 获取header数据存储起来，以后通过这些PropertyInfo来塞数据。
            for (int j = 0; j < headerRow.LastCellNum; j++)
            {
                var cell = headerRow.GetCell(j);
                var property = MapPropertyInfo<T>(cell.ObjectToString());
                if (property != null)
                {
                    // Each j is visited once, so Add never sees a duplicate key. Two headers
                    // naming the same property map two columns to it, and the rightmost one is
                    // written last.
                    keys.Add(j, property);
                }
            }

            //填充内容
            for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
            {
                var dataRow = sheet.GetRow(i);
                // Rows never created in the sheet model come back null and are skipped, so they
                // add no object.
                if (dataRow == null) continue;
                T newT = new T();
                for (int j = 0; j < headerRow.LastCellNum; j++)
                {
                    if (keys.ContainsKey(j))
                    {
                        PropertyInfo propertyInfo = keys[j];
                        // DisplayName is read only for error messages and is null when the
                        // property has no DisplayName attribute.
                        string strDisplayName = (Attribute.GetCustomAttribute(propertyInfo, typeof(DisplayNameAttribute)) as DisplayNameAttribute)?.DisplayName;
                        var val = dataRow.GetCell(j).ObjectToString();
                        if (!val.IsEmpty())
                        {
                            // PropertyType.ToString gives the full name, e.g.
                            // System.Nullable`1[System.Int32] for int?, which is why each value
                            // type is listed together with its nullable form. Types not listed,
                            // such as enums or Guid, are skipped.
                            switch (propertyInfo.PropertyType.ToString())
                            {
                                case "System.DateTime":
                                case "System.Nullable`1[System.DateTime]":
                                    try
                                    {
                                        // Parse uses the current culture, so date and number text
                                        // must follow its format, e.g. decimal.Parse("3.5") fails
                                        // under a culture with comma decimals.
                                        keys[j].SetValue(newT, DateTime.Parse(val));
                                    }
                                    catch
                                    {
                                        // i is the zero-based sheet row index, so when the sheet
                                        // starts at row 0 the first data row under the header is
                                        // reported as row 1.
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 转换时间格式有误");
                                    }
                                    break;
                                case "System.Boolean":
                                case "System.Nullable`1[System.Boolean]":
                                    try
                                    {
                                        keys[j].SetValue(newT, bool.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 转换时间格式有误");
                                    }
                                    break;
                                case "System.Byte":
                                case "System.Nullable`1[System.Byte]":
                                    try
                                    {
                                        keys[j].SetValue(newT, byte.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                case "System.Int16":
                                case "System.Nullable`1[System.Int16]":
                                    try
                                    {
                                        keys[j].SetValue(newT, short.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                case "System.Int32":
                                case "System.Nullable`1[System.Int32]":
                                    try
                                    {
                                        keys[j].SetValue(newT, int.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 转换整数格式有误");
                                    }
                                    break;
                                case "System.Int64":
                                case "System.Nullable`1[System.Int64]":
                                    try
                                    {
                                        keys[j].SetValue(newT, long.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                case "System.Double":
                                case "System.Nullable`1[System.Double]":
                                    try
                                    {
                                        keys[j].SetValue(newT, double.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                case "System.Single":
                                case "System.Nullable`1[System.Single]":
                                    try
                                    {
                                        keys[j].SetValue(newT, float.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                case "System.Decimal":
                                case "System.Nullable`1[System.Decimal]":
                                    try
                                    {
                                        keys[j].SetValue(newT, decimal.Parse(val));
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                case "System.String":
                                    try
                                    {
                                        keys[j].SetValue(newT, val);
                                    }
                                    catch
                                    {
                                        throw new ALException($"第[{i}]行列名：{strDisplayName} 值{dataRow.GetCell(j)} 数据格式有误");
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // The Required check runs only for an empty cell in a mapped column. A
                            // property whose column is absent from the header is never checked,
                            // and an empty optional cell leaves the property at its default.
                            if (propertyInfo.IsDefined(typeof(RequiredAttribute), false))//判断某个类的的属性是否定义了某个特性
                            {
                                throw new ALException($"第[{i}]行，[{strDisplayName}]列值不能为空！");
                            }
                        }
                    }
                }
                // Each non-null row adds an object, including rows whose mapped cells were all
                // empty.
                tList.Add(newT);
            }
            return tList;
        }

        /// <summary>
        /// Resolves header text to a property. An exact, case-sensitive match on the property name
        /// wins; otherwise the first property whose DisplayName equals the text is used. Returns
        /// null when neither matches, which makes ImportExcel ignore that column.
        /// </summary>
        private static PropertyInfo MapPropertyInfo<T>(string columnName)
        {
            var properties = ReflectionHelper.GetProperties(typeof(T));

            var find = properties.Where(p => p.Name == columnName).FirstOrDefault();
            if (find != null)
            {
                return find;
            }

            foreach (var prop in properties)
            {

                // GetCustomAttributes with a type argument returns an array of that attribute
                // type, so the cast yields an empty array rather than null when the attribute is
                // absent.
                var attribute = prop.GetCustomAttributes(typeof(DisplayNameAttribute), false) as DisplayNameAttribute[];
                if (attribute.Length != 0 && attribute[0].DisplayName == columnName)
                {
                    return prop;
                }
            }

            return null;
        }

        /// <summary>
        /// 自定义导出Excel数字方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        public static MemoryStream CreateExcel<T>(T[] data) where T : class
        {
            // Writes a single sheet named Sheet1. Row 0 holds each property's DisplayName, and
            // each following row holds one element, with one column per property in reflection
            // order.
            var workbook = new XSSFWorkbook();

            ISheet sheet = workbook.CreateSheet("Sheet1");
            IRow HeaderRow = sheet.CreateRow(0);
            // Headers come from the first element's runtime type, and each of its properties needs
            // a DisplayName attribute, since the attribute is read directly.
            var properties = data.FirstOrDefault().GetType().GetProperties();
            int columnCount = 0;
            foreach (var property in properties)
            {
                HeaderRow.CreateCell(columnCount).SetCellValue(property.GetCustomAttribute<DisplayNameAttribute>().DisplayName);
                columnCount++;
            }
            int rowCount = 1;
            foreach (var row in data)
            {
                IRow datarow = sheet.CreateRow(rowCount);
                int valueCount = 0;
                // Properties are read from each element's own runtime type, so columns line up
                // with the header when every element has the same type as the first.
                var properties_row = row.GetType().GetProperties();
                foreach (var val in properties_row)
                {
                    // A null value creates no cell but still advances valueCount, so later values
                    // stay under their own header.
                    if (val.GetValue(row, null) != null)
                    {
                        // Every value is written as text, so numbers and dates arrive as string
                        // cells rather than numeric ones.
                        datarow.CreateCell(valueCount).SetCellValue(val.GetValue(row, null).ToString());
                    }
                    valueCount++;
                }
                rowCount++;
            }
            MemoryStream ms = new MemoryStream();
            // leaveOpen true keeps the MemoryStream usable after the workbook writes to it. The
            // stream is then rewound so the caller reads from the beginning.
            workbook.Write(ms, true);
            ms.Seek(0, SeekOrigin.Begin);

            return ms;
        }





        /// <summary> 将数据列表转换为Excel文件流 </summary>
        public static MemoryStream ExportToExcel<T>(
            T[] list,
            string[]? columns = null,
            bool isRemove = false) where T : class
        {
            //创建新Excel工作簿
            var workbook = new XSSFWorkbook();
            //转换类型
            var type = typeof(T);
            // isRemove chooses whether columns goes to GetRemoveProperties or GetProperties. The
            // resulting property sequence fixes both the column order and the index j used for
            // cells and widths.
            var properties = isRemove ? ReflectionHelper.GetRemoveProperties(type, columns) : ReflectionHelper.GetProperties(type, columns);

            //创建一个格式
            ICellStyle dateStyle = workbook.CreateCellStyle();
            //创建一个日期格式
            IDataFormat format = workbook.CreateDataFormat();
            //新建日期格式
            dateStyle.DataFormat = format.GetFormat("yyyy-MM-dd HH:mm:ss");
            //水平居左
            dateStyle.Alignment = HorizontalAlignment.Left;
            dateStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            dateStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            dateStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            dateStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

            // Each style is created once and shared by every cell, because each CreateCellStyle
            // call adds a new entry to the workbook's limited style table.
            ICellStyle contentStyle = workbook.CreateCellStyle();
            contentStyle.Alignment = HorizontalAlignment.Left;
            contentStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            contentStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            contentStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            contentStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

            ICellStyle headStyle = workbook.CreateCellStyle();
            //水平居中
            headStyle.Alignment = HorizontalAlignment.Center;
            //填充单元格
            headStyle.FillPattern = FillPattern.SolidForeground;
            //淡蓝色
            headStyle.FillForegroundColor = IndexedColors.PaleBlue.Index;
            headStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            headStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            headStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            headStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;

            //字体
            var headFont = workbook.CreateFont();
            // The 11-point font applies only to header cells through headStyle, while data cells
            // keep the default font.
            headFont.FontHeightInPoints = 11;
            //头部样式加载字体
            headStyle.SetFont(headFont);

            // sheet and headerRow are assigned inside the loop on the first item of each sheet, so
            // they stay null when list is empty and no sheet is created.
            ISheet? sheet = null;
            IRow? headerRow = null;
            // sheetIndex counts the data rows on the current sheet, and data row k goes to sheet
            // row k + 1, below the header.
            int sheetIndex = 0;

            list.ForEach(it =>
            {
                //每1048575行新建一个sheet，表头占第一行
                if (sheetIndex % SpreadsheetVersion.EXCEL2007.LastRowIndex == 0)
                {
                    // The count resets when it reaches LastRowIndex, 1048575 for .xlsx, which is
                    // the moment the current sheet is full. Rows 1 to 1048575 hold data, so the
                    // 1048576th item starts a new sheet with its own header.
                    sheetIndex = 0;
                    sheet = workbook.CreateSheet();
                    headerRow = sheet.CreateRow(0);
                }
                //创建excel的行
                IRow dataRow = sheet.CreateRow(sheetIndex + 1);
                //创建正文
                properties.ForEach((property, j) =>
                {
                    //创建表头
                    if (sheetIndex == 0)
                    {
                        // The header is written while the first data row of each sheet is
                        // processed, so every sheet repeats it. DisplayName is used when present,
                        // otherwise the property name.
                        var type_attr = (System.ComponentModel.DisplayNameAttribute)Attribute
                            .GetCustomAttribute(property, typeof(System.ComponentModel.DisplayNameAttribute));
                        var str = property.Name;
                        if (type_attr != null) str = type_attr.DisplayName;
                        headerRow.CreateCell(j).SetCellValue(str);
                        headerRow.GetCell(j).CellStyle = headStyle;
                        // The starting width fits the header text plus six characters, in units of
                        // 1/256 character. For example, a 4-character header gets (4+6)*256 =
                        // 2560.
                        sheet.SetColumnWidth(j, (str.Length + 6) * 256);
                    }

                    var cell = dataRow.CreateCell(j);
                    cell.CellStyle = contentStyle;

                    var val = property.GetValue(it, null);
                    var valStr = val.ObjectToString();
                    // The width estimate uses the UTF-8 byte count plus one, so a CJK character,
                    // at three bytes, counts as three characters. For example, "abc" gives
                    // (3+1)*256 = 1024, and two CJK characters give (6+1)*256 = 1792.
                    int cellWidth = (Encoding.UTF8.GetBytes(valStr).Length + 1) * 256;
                    // Types are matched by full name as in ImportExcel. Int64 values are written
                    // as text, while the smaller integer types become numeric cells.
                    switch (property.PropertyType.ToString())
                    {
                        case "System.DBNull":
                            cell.SetCellValue(string.Empty);
                            break;
                        case "System.String":
                        case "System.Int64":
                        case "System.Nullable`1[System.Int64]":
                            cell.SetCellValue(valStr);
                            break;
                        case "System.DateTime":
                        case "System.Nullable`1[System.DateTime]":
                            cell.SetCellValue(val.ObjectToDate());
                            // Dates replace the content style with the date style and get 512
                            // extra width units, two characters, for the formatted time.
                            cell.CellStyle = dateStyle;
                            cellWidth += 512;
                            break;
                        case "System.Boolean":
                        case "System.Nullable`1[System.Boolean]":
                            cell.SetCellValue(val.ObjectToBool());
                            break;
                        case "System.Int32":
                        case "System.Int16":
                        case "System.Nullable`1[System.Int16]":
                        case "System.Nullable`1[System.Int32]":
                        case "System.Byte":
                        case "System.Nullable`1[System.Byte]":
                            cell.SetCellValue(val.ObjectToInt());
                            break;
                        case "System.Double":
                        case "System.Single":
                        case "System.Decimal":
                        case "System.Nullable`1[System.Decimal]":
                        case "System.Nullable`1[System.Double]":
                        case "System.Nullable`1[System.Single]":
                            cell.SetCellValue(val.ObjectToDouble());
                            break;
                        default:
                            // Any other type is written as its text form, or as an empty string
                            // when the value is empty.
                            cell.SetCellValue(val.IsEmpty() ? string.Empty : valStr);
                            break;
                    }
                    //根据填充内容设置单元格宽度
                    if (sheet.GetColumnWidth(j) < cellWidth && !val.IsEmpty())
                    {
                        //设置列宽
                        cellWidth = cellWidth > 65200 ? 65200 : cellWidth;//出现 a different maximum column width was already set 错误！单元格最大允许65280
                        sheet.SetColumnWidth(j, cellWidth);
                    }
                });
                // Counted after every item, so the modulo test above sees how many rows the
                // current sheet already holds.
                sheetIndex++;
            });

            var ms = new MemoryStream();
            workbook.Write(ms, true);
            // The workbook is closed only after writing, and the MemoryStream stays open because
            // Write was told to leave it open.
            workbook.Close();

            // Rewound so the caller reads the file from its first byte.
            ms.Position = 0;
            ms.Flush();
            return ms;
        }
    }
}
