/*
 * Stand-in for the SYSTEMINDEX of Windows Search, as its OLE DB provider answers SQL. Each query
 * indexes the real files of the folders its DIRECTORY terms name: path, url, extension, dates,
 * size, and what the file tells of itself (an MP4's encoded date, duration and frame size from
 * its mvhd/tkhd boxes; keywords from an embedded XMP dc:subject list). It understands the
 * dialect the library builds: SELECT columns FROM SYSTEMINDEX WHERE ..., with AND, OR, brackets,
 * = < <= > >= <>, IS [NOT] NULL, = SOME ARRAY[...], CONTAINS(*, '"word*" AND ...') and
 * DIRECTORY='...'; and GROUP ON column OVER (SELECT ...), which gives one row per value of the
 * column (one per keyword for multi-valued keywords) with a nested reader in the "Chapter"
 * column. Dates are UTC; quoted dates are read as yyyy/MM/dd HH:mm:ss.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Search.Interop
{
    public sealed class SearchIndexCommand : DbCommand
    {
        public SearchIndexCommand(string sql)
        {
            CommandText = sql;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        /// <summary>
        /// Parameters is null here, while a provider command gives an empty collection;
        /// CreateDbParameter throws as well, so a query can take no parameters.
        /// </summary>
        protected override DbParameterCollection DbParameterCollection => null;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override int ExecuteNonQuery() => throw new NotSupportedException();

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => throw new NotSupportedException();

        /// <summary>
        /// Runs without any Connection and ignores behavior, so flags such as CloseConnection
        /// change nothing; a command of the OLE DB provider throws InvalidOperationException when
        /// its Connection is not set.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var parser = new SqlParser(CommandText);
            return parser.ParseQuery();
        }
    }

    /// <summary>
    /// Rows over named columns; a "Chapter" value is itself a reader.
    /// </summary>
    internal sealed class SearchIndexReader : DbDataReader
    {
        private readonly string[] _columns;
        private readonly List<object[]> _rows;
        private int _current = -1;
        private bool _closed;

        public SearchIndexReader(string[] columns, List<object[]> rows)
        {
            _columns = columns;
            _rows = rows;
        }

        private object Value(int ordinal) => _rows[_current][ordinal];

        public override bool Read() => ++_current < _rows.Count;
        public override Task<bool> ReadAsync(CancellationToken cancellationToken) => Task.FromResult(Read());
        public override bool NextResult() => false;
        public override int FieldCount => _columns.Length;
        public override bool HasRows => _rows.Count > 0;
        public override bool IsClosed => _closed;
        public override int RecordsAffected => -1;
        public override int Depth => 0;
        /// <summary>
        /// Close only marks the reader; Read and the getters still work afterwards, where a
        /// provider reader throws InvalidOperationException once closed.
        /// </summary>
        public override void Close() => _closed = true;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override string GetName(int ordinal) => _columns[ordinal];

        public override int GetOrdinal(string name)
        {
            int ordinal = Array.FindIndex(_columns, column => column.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0) throw new IndexOutOfRangeException(name);
            return ordinal;
        }

        public override object GetValue(int ordinal) => Value(ordinal) ?? DBNull.Value;
        public override bool IsDBNull(int ordinal) => Value(ordinal) == null;
        public override string GetString(int ordinal) => (string)Value(ordinal);
        public override DateTime GetDateTime(int ordinal) => (DateTime)Value(ordinal);
        /// <summary>
        /// The typed getters convert with Convert, so GetInt64 on the decimal size works here,
        /// where a provider reader throws InvalidCastException for a value of another type.
        /// </summary>
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(Value(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(Value(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(Value(ordinal));
        public override short GetInt16(int ordinal) => Convert.ToInt16(Value(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(Value(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(Value(ordinal));
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(Value(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(Value(ordinal));
        public override char GetChar(int ordinal) => Convert.ToChar(Value(ordinal));
        public override Guid GetGuid(int ordinal) => (Guid)Value(ordinal);
        /// <summary>
        /// The type comes from the current row's value, so it needs Read first and gives object for
        /// a null value, where a provider reader reports the column's type at any time.
        /// </summary>
        public override Type GetFieldType(int ordinal) => Value(ordinal)?.GetType() ?? typeof(object);
        public override string GetDataTypeName(int ordinal) => GetFieldType(ordinal).Name;
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        protected override DbDataReader GetDbDataReader(int ordinal) => (DbDataReader)Value(ordinal);

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, _columns.Length);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override System.Collections.IEnumerator GetEnumerator() => new DbEnumerator(this);
    }

    /// <summary>
    /// The properties of one file, by column name.
    /// </summary>
    internal static class FileProperties
    {
        public static Dictionary<string, object> Read(FileInfo file)
        {
            string url = file.FullName.StartsWith("/") ? "file://" + file.FullName : "file:" + file.FullName.Replace('\\', '/');
            var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                ["SYSTEM.ITEMURL"] = url,
                ["SYSTEM.ITEMPATHDISPLAY"] = file.FullName,
                ["SYSTEM.FILENAME"] = file.Name,
                ["SYSTEM.FILEEXTENSION"] = file.Extension,
                ["SYSTEM.DATECREATED"] = file.CreationTimeUtc,
                ["SYSTEM.DATEMODIFIED"] = file.LastWriteTimeUtc,
                ["SYSTEM.SIZE"] = (decimal)file.Length,
                ["DIRECTORY"] = file.DirectoryName,
            };

            byte[] content = File.ReadAllBytes(file.FullName);
            if (file.Extension.Equals(".mp4", StringComparison.OrdinalIgnoreCase))
            {
                ReadMp4(content, properties);
            }

            string[] keywords = ReadXmpKeywords(content);
            if (keywords.Length > 0)
            {
                properties["SYSTEM.KEYWORDS"] = keywords;
            }
            return properties;
        }

        private static uint UInt32At(byte[] data, int offset) =>
            (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);

        /// <summary>
        /// Walks the boxes: moov holds mvhd (creation time in seconds from 1904, time scale,
        /// duration) and trak boxes whose tkhd ends with the frame width and height (16.16).
        /// </summary>
        private static void ReadMp4(byte[] data, Dictionary<string, object> properties, int start = 0, int end = -1)
        {
            end = end < 0 ? data.Length : end;
            for (int offset = start; offset + 8 <= end;)
            {
                int size = (int)UInt32At(data, offset);
                string type = Encoding.ASCII.GetString(data, offset + 4, 4);
                if (size < 8 || offset + size > end) return;

                if (type == "moov" || type == "trak")
                {
                    ReadMp4(data, properties, offset + 8, offset + size);
                }
                else if (type == "mvhd" && data[offset + 8] == 0)
                {
                    uint created = UInt32At(data, offset + 12);
                    uint timeScale = UInt32At(data, offset + 20);
                    uint duration = UInt32At(data, offset + 24);
                    if (created != 0)
                    {
                        properties["SYSTEM.MEDIA.DATEENCODED"] = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(created);
                    }
                    if (timeScale != 0)
                    {
                        properties["SYSTEM.MEDIA.DURATION"] = (decimal)duration * 10000000 / timeScale;
                    }
                }
                else if (type == "tkhd" && size >= 92)
                {
                    int width = (int)(UInt32At(data, offset + size - 8) >> 16);
                    int height = (int)(UInt32At(data, offset + size - 4) >> 16);
                    if (width > 0 && height > 0)
                    {
                        properties["SYSTEM.VIDEO.FRAMEWIDTH"] = width;
                        properties["SYSTEM.VIDEO.FRAMEHEIGHT"] = height;
                    }
                }
                offset += size;
            }
        }

        private static string[] ReadXmpKeywords(byte[] data)
        {
            string text = Encoding.UTF8.GetString(data);
            Match subject = Regex.Match(text, "<dc:subject>(.*?)</dc:subject>", RegexOptions.Singleline);
            if (!subject.Success) return new string[0];

            return Regex.Matches(subject.Groups[1].Value, "<rdf:li[^>]*>(.*?)</rdf:li>", RegexOptions.Singleline)
                .Cast<Match>()
                .Select(item => System.Net.WebUtility.HtmlDecode(item.Groups[1].Value))
                .ToArray();
        }
    }

    /// <summary>
    /// Reads one query and runs it on the files of the folders it names.
    /// </summary>
    internal sealed class SqlParser
    {
        private readonly List<string> _tokens = new List<string>();
        private int _position;

        public SqlParser(string sql)
        {
            foreach (Match token in Regex.Matches(sql, @"'(?:[^']|'')*'|>=|<=|<>|[(),*\[\]=<>]|[^\s(),*\[\]=<>']+"))
            {
                _tokens.Add(token.Value);
            }
        }

        private string Peek => _position < _tokens.Count ? _tokens[_position] : "";

        private bool Accept(string token)
        {
            if (!Peek.Equals(token, StringComparison.OrdinalIgnoreCase)) return false;
            _position++;
            return true;
        }

        private string Next() => _tokens[_position++];

        private void Expect(string token)
        {
            if (!Accept(token)) throw new InvalidOperationException($"Expected {token} at '{Peek}'");
        }

        private static string Literal(string token) =>
            token.Substring(1, token.Length - 2).Replace("''", "'").Replace("[#]", "#");

        public DbDataReader ParseQuery()
        {
            if (Accept("GROUP"))
            {
                Expect("ON");
                string key = Next();
                Expect("OVER");
                Expect("(");
                var (columns, rows) = ParseSelect();
                Expect(")");
                return Group(key, columns, rows);
            }
            // Outside GROUP ON, tokens after the WHERE clause, such as ORDER BY, are not read, so
            // rows come in folder enumeration order rather than sorted as Windows Search would
            // sort them.
            var select = ParseSelect();
            return new SearchIndexReader(select.columns, select.rows.Select(row => select.columns.Select(column => Get(row, column)).ToArray()).ToList());
        }

        private (string[] columns, List<Dictionary<string, object>> rows) ParseSelect()
        {
            Expect("SELECT");
            var columns = new List<string> { Next() };
            while (Accept(",")) columns.Add(Next());
            Expect("FROM");
            Next();
            Func<Dictionary<string, object>, bool> where = row => true;
            var directories = new List<string>();
            if (Accept("WHERE"))
            {
                where = ParseOr(directories);
            }

            // Only files directly in folders named by DIRECTORY terms are read, whichever OR
            // branch holds those terms; SCOPE, recursive in Windows Search, adds no folders here,
            // so it finds nothing alone.
            var rows = directories.Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(Directory.Exists)
                .SelectMany(directory => new DirectoryInfo(directory).EnumerateFiles())
                .Select(FileProperties.Read)
                .Where(where)
                .ToList();
            return (columns.ToArray(), rows);
        }

        private static object Get(Dictionary<string, object> row, string column) =>
            row.TryGetValue(column, out object value) ? value : null;

        private static SearchIndexReader Group(string key, string[] columns, List<Dictionary<string, object>> rows)
        {
            var groups = new List<(object value, List<Dictionary<string, object>> rows)>();
            foreach (var row in rows)
            {
                object value = Get(row, key);
                foreach (object member in value is string[] values ? values : new[] { value })
                {
                    int index = groups.FindIndex(group => Equals(group.value is string s ? s.ToLowerInvariant() : group.value, member is string m ? m.ToLowerInvariant() : member));
                    if (index < 0)
                    {
                        groups.Add((member, new List<Dictionary<string, object>>()));
                        index = groups.Count - 1;
                    }
                    groups[index].rows.Add(row);
                }
            }

            return new SearchIndexReader(new[] { key, "Chapter" }, groups.Select(group => new object[]
            {
                group.value,
                new SearchIndexReader(columns, group.rows.Select(row => columns.Select(column => Get(row, column)).ToArray()).ToList())
            }).ToList());
        }

        private Func<Dictionary<string, object>, bool> ParseOr(List<string> directories)
        {
            var left = ParseAnd(directories);
            while (Accept("OR"))
            {
                var first = left;
                var right = ParseAnd(directories);
                left = row => first(row) || right(row);
            }
            return left;
        }

        private Func<Dictionary<string, object>, bool> ParseAnd(List<string> directories)
        {
            var left = ParseTerm(directories);
            while (Accept("AND"))
            {
                var first = left;
                var right = ParseTerm(directories);
                left = row => first(row) && right(row);
            }
            return left;
        }

        private Func<Dictionary<string, object>, bool> ParseTerm(List<string> directories)
        {
            if (Accept("NOT"))
            {
                var term = ParseTerm(directories);
                return row => !term(row);
            }
            if (Accept("("))
            {
                var inner = ParseOr(directories);
                Expect(")");
                return inner;
            }
            if (Accept("CONTAINS"))
            {
                Expect("(");
                Expect("*");
                Expect(",");
                // Every quoted word must match as a prefix, starred or not, and OR or NOT inside
                // the string are not read, so all words are required; Windows Search matches whole
                // words unless starred and honours OR and NOT.
                string[] words = Regex.Matches(Literal(Next()), "\"([^\"*]*)\\*?\"").Cast<Match>().Select(m => m.Groups[1].Value.ToLowerInvariant()).ToArray();
                Expect(")");
                return row => words.All(word => Words(row).Any(content => content.StartsWith(word)));
            }

            string column = Next();
            if (Accept("IS"))
            {
                bool not = Accept("NOT");
                Expect("NULL");
                return row => (Get(row, column) == null) != not;
            }

            // An operator other than those listed, such as LIKE, which Windows Search accepts,
            // falls to the >= case below.
            string op = Next();
            if (Accept("SOME"))
            {
                Expect("ARRAY");
                Expect("[");
                var values = new List<string> { Literal(Next()) };
                while (Accept(",")) values.Add(Literal(Next()));
                Expect("]");
                return row => (Get(row, column) as string[] ?? new string[0]).Any(value => values.Any(v => Compare(value, v) == 0));
            }

            // The value is always read as a quoted literal by cutting off its outer characters, so
            // unquoted numbers and functions such as DATEADD, both accepted by Windows Search, are
            // not understood.
            string literal = Literal(Next());
            if (column.Equals("DIRECTORY", StringComparison.OrdinalIgnoreCase))
            {
                directories.Add(literal);
            }
            return row =>
            {
                object value = Get(row, column);
                if (value == null) return false;
                int order = Compare(value, literal);
                switch (op)
                {
                    case "=": return order == 0;
                    case "<>": return order != 0;
                    case "<": return order < 0;
                    case "<=": return order <= 0;
                    case ">": return order > 0;
                    default: return order >= 0;
                }
            };
        }

        private static int Compare(object value, string literal)
        {
            switch (value)
            {
                case DateTime date:
                    return date.CompareTo(DateTime.SpecifyKind(DateTime.ParseExact(literal, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc));
                case decimal number:
                    return number.CompareTo(decimal.Parse(literal, CultureInfo.InvariantCulture));
                case int number:
                    return number.CompareTo(int.Parse(literal, CultureInfo.InvariantCulture));
                case string text when Path.IsPathRooted(literal):
                    return string.Compare(text.TrimEnd('\\', '/'), literal.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase);
                default:
                    return string.Compare(value.ToString(), literal, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The words CONTAINS looks at: those of the file name and of the keywords.
        /// </summary>
        private static IEnumerable<string> Words(Dictionary<string, object> row) =>
            new[] { (string)Get(row, "SYSTEM.FILENAME") }
                .Concat(Get(row, "SYSTEM.KEYWORDS") as string[] ?? new string[0])
                .SelectMany(text => Regex.Split(text.ToLowerInvariant(), @"[^\p{L}\p{N}]+"))
                .Where(word => word.Length > 0);
    }
}
