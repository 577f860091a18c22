using System.Data;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// Reads a DataTable giving each column the type of its first non-null value over all rows, so a
    /// null in the first row does not turn a date or number column into text. Columns first met in a
    /// later row are added, and nulls are stored as DBNull. Writing stays the base converter's.
    /// </summary>
    public class TypeInferringDataTableConverter : DataTableConverter
    {
        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var table = existingValue as DataTable ?? (objectType == typeof(DataTable) ? new DataTable() : (DataTable)Activator.CreateInstance(objectType)!);

            // Inside a DataSet the table name comes first.
            if (reader.TokenType == JsonToken.PropertyName)
            {
                table.TableName = (string)reader.Value!;
                reader.ReadAndAssert();
                if (reader.TokenType == JsonToken.Null)
                {
                    return table;
                }
            }

            if (reader.TokenType != JsonToken.StartArray)
            {
                throw JsonSerializationExceptionHelper.Create(reader, "Unexpected JSON token when reading DataTable. Expected StartArray, got {0}.".FormatWith(CultureInfo.InvariantCulture, reader.TokenType));
            }

            var rows = new List<Dictionary<string, object?>>();
            var columnTypes = new Dictionary<string, Type?>();
            var columnOrder = new List<string>();

            reader.ReadAndAssert();
            while (reader.TokenType != JsonToken.EndArray)
            {
                if (reader.TokenType != JsonToken.StartObject)
                {
                    throw JsonSerializationExceptionHelper.Create(reader, "Unexpected JSON token when reading DataTable row. Expected StartObject, got {0}.".FormatWith(CultureInfo.InvariantCulture, reader.TokenType));
                }

                var row = new Dictionary<string, object?>();
                reader.ReadAndAssert();
                while (reader.TokenType == JsonToken.PropertyName)
                {
                    var name = (string)reader.Value!;
                    reader.ReadAndAssert();
                    var value = reader.TokenType is JsonToken.StartArray or JsonToken.StartObject
                        ? Newtonsoft.Json.Linq.JToken.ReadFrom(reader).ToString(Formatting.None)
                        : reader.Value;

                    if (!columnTypes.ContainsKey(name))
                    {
                        columnTypes[name] = null;
                        columnOrder.Add(name);
                    }

                    if (value != null && columnTypes[name] == null)
                    {
                        columnTypes[name] = value.GetType();
                    }

                    row[name] = value;
                    reader.ReadAndAssert();
                }

                rows.Add(row);
                reader.ReadAndAssert();
            }

            foreach (var name in columnOrder)
            {
                if (!table.Columns.Contains(name))
                {
                    table.Columns.Add(name, ColumnType(name, columnTypes[name], rows));
                }
            }

            table.BeginLoadData();
            foreach (var values in rows)
            {
                var dataRow = table.NewRow();
                foreach (var pair in values)
                {
                    dataRow[pair.Key] = pair.Value ?? DBNull.Value;
                }

                table.Rows.Add(dataRow);
            }

            table.EndLoadData();
            return table;
        }

        /// <summary>
        /// Whole numbers stay Int32, as the models' int properties are, unless a value needs Int64:
        /// a combo bound to the column is then selected with the int its callers pass.
        /// </summary>
        private static Type ColumnType(string name, Type? firstType, List<Dictionary<string, object?>> rows)
        {
            if (firstType != typeof(long))
            {
                return firstType ?? typeof(string);
            }

            return rows.All(r => !r.TryGetValue(name, out var v) || v is not long n || n is >= int.MinValue and <= int.MaxValue) ? typeof(int) : typeof(long);
        }
    }
}
