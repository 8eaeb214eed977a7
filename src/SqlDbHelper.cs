/*
 * Runs raw SQL Server commands and maps the returned rows onto objects by reflection.
 * ExecuteReadeAsync returns an open reader that owns its connection. ExecuteReadeToListAsync and
 * IDataReaderToList turn one result set into a List of T. ExecuteReadeToPageAsync reads a count
 * set followed by a row set. All of them match properties to columns by case-insensitive name,
 * skip empty values, and convert the remaining values with HackType.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;

namespace RALNOZA.Utils
{
    public class SqlDbHelper
    {

        #region Reader

        /// <summary>
        /// 获取字典集合
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="strSql"></param>
        /// <param name="cmdType"></param>
        /// <param name="sqlParameter"></param>
        /// <returns></returns>
        public async static Task<IDataReader> ExecuteReadeAsync(string connString, string strSql, CommandType cmdType = CommandType.Text, params SqlParameter[] sqlParameter)
        {
            // The connection is left to the reader: disposing the reader closes it.
            SqlConnection conn = new(connString);
            // This stays null only when an exception occurs, and the catch block rethrows it, so a
            // caller never receives null.
            SqlDataReader reader = null;
            try
            {
                using SqlCommand cmd = new();
                // A newly constructed connection is closed, so this line always opens it, and it
                // does so synchronously.
                if (conn.State != ConnectionState.Open) conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSql;
                // Every command here waits 180 seconds, instead of SqlCommand's default of 30.
                cmd.CommandTimeout = 180;
                cmd.CommandType = cmdType;
                // Parameters are attached only when the array has items. A SqlParameter can belong
                // to only one command at a time.
                if (!ArrayUtils.IsNullOrEmpty(sqlParameter))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(sqlParameter);
                }
                // CloseConnection ties the connection to the reader, so the caller must dispose
                // the returned reader, for example through IDataReaderToList. Otherwise the
                // connection stays open.
                reader = await cmd.ExecuteReaderAsync(CommandBehavior.CloseConnection);
            }
            catch
            {
                // The reader was never handed out, so the connection is released here before the
                // exception is rethrown.
                conn.Close();
                conn.Dispose();
                throw;
            }
            return reader;
        }

        /// <summary>
        /// 获取字典集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connString"></param>
        /// <param name="strSql"></param>
        /// <param name="cmdType"></param>
        /// <param name="sqlParameter"></param>
        /// <returns></returns>
        public async static Task<List<T>> ExecuteReadeToListAsync<T>(string connString, string strSql, CommandType cmdType = CommandType.Text, params SqlParameter[] sqlParameter)
        {
            using SqlConnection conn = new(connString);

            List<T> list = new();
            try
            {
                using SqlCommand cmd = new();

                if (conn.State != ConnectionState.Open) conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = strSql;
                cmd.CommandTimeout = 180;
                cmd.CommandType = cmdType;
                if (!ArrayUtils.IsNullOrEmpty(sqlParameter))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(sqlParameter);
                }

                using (SqlDataReader reader = await cmd.ExecuteReaderAsync())
                {
                    // Column names are lowercased once so that each property check ignores case.
                    // For example, a column named UserName fills a property named userName.
                    List<string> names = new(reader.FieldCount);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        names.Add(reader.GetName(i).ToLower());
                    }
                    while (reader.Read())
                    {
                        // T needs a public parameterless constructor, or this throws.
                        T info = Activator.CreateInstance<T>();
                        // Each new T is filled from these properties. A property with no matching
                        // column keeps its default value.
                        foreach (var item in ReflectionHelper.GetProperties(info.GetType(), null))
                        {
                            // Values that are null, DBNull, or whose ToString is empty are
                            // skipped. So an empty-string column leaves a string property null,
                            // not empty.
                            if (names.Contains(item.Name.ToLower()) && !IsNullOrDBNull(reader[item.Name]))
                            {
                                item.SetValue(info, HackType(reader[item.Name], item.PropertyType), null);
                            }
                        }
                        list.Add(info);
                    }
                    reader.Close();
                    reader.Dispose();
                }
                cmd.Dispose();
                conn.Close();
                conn.Dispose();

            }
            catch
            {
                conn.Close();
                conn.Dispose();
                throw;
            }
            return list;
        }

        /// <summary>
        /// 获取分页集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connString"></param>
        /// <param name="strSql"></param>
        /// <param name="page"></param>
        /// <param name="cmdType"></param>
        /// <param name="sqlParameter"></param>
        /// <returns></returns>
        public static async Task<PagedResultDto<T>> ExecuteReadeToPageAsync<T>(string connString, string strSql, IPage page, CommandType cmdType = CommandType.Text, params SqlParameter[] sqlParameter)
        {
            int count = 0;
            List<T> list = new();
            // This computes the zero-based page index from the skip, truncating any remainder. For
            // example, SkipCount 50 with MaxResultCount 20 gives 2. A MaxResultCount of 0 throws
            // DivideByZeroException before any query runs.
            int currpage = page.SkipCount / page.MaxResultCount;
            using SqlConnection conn = new(connString);
            try
            {
                using SqlCommand cmd = new();

                if (conn.State != ConnectionState.Open) conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = strSql;
                cmd.CommandTimeout = 180;
                cmd.CommandType = cmdType;
                if (!ArrayUtils.IsNullOrEmpty(sqlParameter))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(sqlParameter);
                }

                using (SqlDataReader reader = await cmd.ExecuteReaderAsync())
                {
                    // If the first result set has no row, the count stays 0, the list stays empty,
                    // and the row set is never read.
                    if (reader.Read())
                    {
                        // The total must be an int column; a bigint COUNT here throws.
                        count = reader.GetInt32(0);
                        // The page rows must come in the second result set. Without one, only the
                        // count is returned.
                        if (reader.NextResult())
                        {
                            List<string> names = new(reader.FieldCount);
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                names.Add(reader.GetName(i).ToLower());
                            }
                            while (reader.Read())
                            {
                                T info = Activator.CreateInstance<T>();
                                foreach (var item in ReflectionHelper.GetProperties(info.GetType(), null))
                                {
                                    if (names.Contains(item.Name.ToLower()) && !IsNullOrDBNull(reader[item.Name]))
                                    {
                                        item.SetValue(info, HackType(reader[item.Name], item.PropertyType), null);
                                    }
                                }
                                list.Add(info);
                            }
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                }
                cmd.Dispose();
                conn.Close();
                conn.Dispose();

            }
            catch
            {
                conn.Close();
                conn.Dispose();
                throw;
            }
            // Passes the rows, the total, the page size and the computed page index, in that
            // order.
            return new PagedResultDto<T>(list, count, page.MaxResultCount, currpage);
        }

        /// <summary>
        /// IDataReader转集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<T> IDataReaderToList<T>(IDataReader reader)
        {
            // The using block disposes the reader even on error. For a reader from
            // ExecuteReadeAsync, that also closes its connection.
            using (reader)
            {
                List<string> names = new(reader.FieldCount);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    names.Add(reader.GetName(i).ToLower());
                }
                List<T> list = new();
                // Only the reader's current result set is read; any later sets are ignored.
                while (reader.Read())
                {
                    T info = Activator.CreateInstance<T>();
                    foreach (var item in ReflectionHelper.GetProperties(info.GetType(), null))
                    {
                        if (names.Contains(item.Name.ToLower()) && !IsNullOrDBNull(reader[item.Name]))
                        {
                            item.SetValue(info, HackType(reader[item.Name], item.PropertyType), null);
                        }
                    }
                    list.Add(info);
                }
                reader.Close();
                reader.Dispose();
                return list;
            }
        }

        /// <summary>
        /// 判断是否为空
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsNullOrDBNull(object obj)
        {
            // Returns false only for a value that is not null, not DBNull, and has non-empty text.
            // So 0 and false count as present, while an empty string counts as missing.
            if (obj != null && !(obj is DBNull) && !string.IsNullOrEmpty(obj.ToString()))
                return false;
            return true;
        }

        /// <summary>
        /// 参数补丁
        /// </summary>
        /// <param name="value"></param>
        /// <param name="conversionType"></param>
        /// <returns></returns>
        public static object HackType(object value, Type conversionType)
        {
            // Nullable targets are unwrapped: a null value returns null, and anything else is
            // converted to the underlying type, so int? is treated as int.
            if (conversionType.IsGenericType && conversionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (value == null)
                    return null;
                NullableConverter nullableConverter = new(conversionType);
                conversionType = nullableConverter.UnderlyingType;
            }
            // This throws on values that do not implement IConvertible or cannot be converted.
            // Enum properties are converted from their numbers with Enum.ToObject.
            if (conversionType.IsEnum)
                return Enum.ToObject(conversionType, value);
            // ChangeType parses strings with the current culture. Narrowing follows Convert's
            // rules, so decimal 2.5 becomes int 2.
            return Convert.ChangeType(value, conversionType);
        }

        #endregion
    }
}
