using System.Data;
using System.Globalization;
using System.IO.Compression;
using System.Text;
using Microsoft.Data.Sqlite;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// Helpers shared by the forms: grid look, table joins and indexes, payload decompression and the
    /// local SQLite copy of the loaded tables.
    /// </summary>
    public static class SubsFunctions
    {
        /// <summary>
        /// Rows keyed by the text of one column; a repeated key keeps the last row.
        /// </summary>
        public static Dictionary<string, DataRow> BuildIndex(DataTable table, int column)
        {
            var index = new Dictionary<string, DataRow>();
            foreach (DataRow row in table.Rows)
            {
                index[row[column].ToString()!] = row;
            }

            return index;
        }

        /// <summary>
        /// The look every grid shares. The totalsales column is shown only when showAmount is true.
        /// </summary>
        public static void DgvFormat(DataGridView dgv, bool showAmount)
        {
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                var type = column.ValueType;
                if (type == typeof(DateTime))
                {
                    // The general format of the culture: the text the forms' filters compare with.
                    column.DefaultCellStyle.Format = "G";
                }
                else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                {
                    column.DefaultCellStyle.Format = "N2";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (type == typeof(int) || type == typeof(long))
                {
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                // Mono's column lookup by name is case-sensitive, so the name is compared here.
                if (string.Equals(column.Name, "totalsales", StringComparison.OrdinalIgnoreCase))
                {
                    column.Visible = showAmount;
                }
            }
        }

        /// <summary>
        /// UTC and unspecified DateTime cells are shown in local time; local ones are left alone.
        /// </summary>
        public static void Dgv_UtcToLocalTime(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is not DateTime dataGridDate)
                return;

            switch (dataGridDate.Kind)
            {
                case DateTimeKind.Unspecified:
                    e.Value = DateTime.SpecifyKind(dataGridDate, DateTimeKind.Utc).ToLocalTime();
                    break;
                case DateTimeKind.Utc:
                    e.Value = dataGridDate.ToLocalTime();
                    break;
            }
        }

        /// <summary>
        /// The users left-joined with their session row on Id; each column appears once.
        /// </summary>
        public static DataTable JoinTwoTables(DataTable users, DataTable sessions)
        {
            var result = users.Clone();
            foreach (DataColumn column in sessions.Columns)
            {
                if (!result.Columns.Contains(column.ColumnName))
                {
                    result.Columns.Add(column.ColumnName, column.DataType);
                }
            }

            var sessionIndex = sessions.Columns.Contains("Id") ? BuildIndex(sessions, sessions.Columns["Id"]!.Ordinal) : new Dictionary<string, DataRow>();
            foreach (DataRow user in users.Rows)
            {
                var row = result.NewRow();
                foreach (DataColumn column in users.Columns)
                {
                    row[column.ColumnName] = user[column];
                }

                if (sessionIndex.TryGetValue(user["Id"].ToString()!, out var session))
                {
                    foreach (DataColumn column in sessions.Columns)
                    {
                        if (!users.Columns.Contains(column.ColumnName))
                        {
                            row[column.ColumnName] = session[column];
                        }
                    }
                }

                result.Rows.Add(row);
            }

            return result;
        }

        public static async Task<string> DecompressString(byte[] bytes)
        {
            using var input = new MemoryStream(bytes);
            using var gzip = new GZipStream(input, CompressionMode.Decompress);
            using var reader = new StreamReader(gzip, Encoding.UTF8);
            return await reader.ReadToEndAsync();
        }

        /// <summary>
        /// Replaces the table of that TableName in the local SQLite file with the table's columns and
        /// rows.
        /// </summary>
        public static async Task CreateSqLiteTableAsync(DataTable table)
        {
            using var connection = new SqliteConnection(VarGlobals.GlobalAppConnectionString);
            await connection.OpenAsync();
            using var transaction = connection.BeginTransaction();

            var columns = table.Columns.Cast<DataColumn>().ToList();
            var tableName = Quote(table.TableName);
            var definition = string.Join(", ", columns.Select(c => Quote(c.ColumnName) + " " + SqLiteType(c.DataType)));

            using (var command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = $"DROP TABLE IF EXISTS {tableName}; CREATE TABLE {tableName} ({definition});";
                await command.ExecuteNonQueryAsync();
            }

            if (columns.Count > 0)
            {
                using var insert = connection.CreateCommand();
                insert.Transaction = transaction;
                insert.CommandText = $"INSERT INTO {tableName} ({string.Join(", ", columns.Select(c => Quote(c.ColumnName)))}) " +
                                     $"VALUES ({string.Join(", ", columns.Select((_, i) => "$p" + i))});";
                var parameters = columns.Select((_, i) => insert.Parameters.Add(new SqliteParameter("$p" + i, null))).ToList();

                foreach (DataRow row in table.Rows)
                {
                    for (var i = 0; i < columns.Count; i++)
                    {
                        parameters[i].Value = row[i];
                    }

                    await insert.ExecuteNonQueryAsync();
                }
            }

            transaction.Commit();
        }

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        private static string SqLiteType(Type type)
        {
            if (type == typeof(int) || type == typeof(long) || type == typeof(bool)) return "INTEGER";
            if (type == typeof(double) || type == typeof(decimal) || type == typeof(float)) return "REAL";
            return "TEXT";
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC of a date text; a text without zone is taken as UTC.
        /// </summary>
        public static long DateToEpoch(this string date)
        {
            var utc = DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
