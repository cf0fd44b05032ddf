// Stand-in for SQL Server CE (System.Data.SqlServerCe), which can't be had here: the same class
// names with only the members Omega calls, handing on to SQLite through Mono.Data.Sqlite. The
// database is a real SQLite file at the connection string's Data Source; passwords and encryption
// are ignored. The few forms of SQL that SQL Server CE reads and SQLite reads otherwise are
// rewritten in one place (class Dialect). Bit columns come back as Boolean, Int as Int32,
// Numeric as Decimal and DateTime as DateTime (computed columns likewise, see GetValue; a SUM of a
// column has that column's type, see Summed); SQLite's errors surface as SqlCeException.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// Carries only a message and an inner exception; SQL Server CE's exception also has an Errors
	/// collection and NativeError, which this stub lacks.
	/// </summary>
	public class SqlCeException : DbException
	{
		public SqlCeException(string message, Exception inner = null) : base(message, inner) { }
	}

	/// <summary>
	/// Implements only IDisposable, whereas SQL Server CE's connection is a DbConnection. This stub
	/// has no constructor taking a connection string and no BeginTransaction.
	/// </summary>
	public class SqlCeConnection : IDisposable
	{
		internal SqliteConnection Inner;
		internal string DateOrder = "mdy";
		public string ConnectionString { get; set; }

		public ConnectionState State => Inner == null ? ConnectionState.Closed : Inner.State;

		public void Open()
		{
			string path = PathOf(ConnectionString);
			if (!File.Exists(path))
				throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
			var keys = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
			string order = CultureInfo.GetCultureInfo(keys.ContainsKey("LCID") ? int.Parse(keys["LCID"].ToString()) : 1033).DateTimeFormat.ShortDatePattern.ToLowerInvariant();
			DateOrder = order.IndexOf('y') < order.IndexOf('m') ? "ymd" : order.IndexOf('d') < order.IndexOf('m') ? "dmy" : "mdy";
			Close();
			Inner = Sqlite(path);
			try { Inner.Open(); }
			catch (SqliteException e) { Inner = null; throw new SqlCeException(e.Message, e); }
		}

		public void Close()
		{
			if (Inner != null) Inner.Dispose();
			Inner = null;
		}

		public void Dispose() { Close(); }

		internal static string PathOf(string connectionString)
		{
			var keys = new DbConnectionStringBuilder { ConnectionString = connectionString };
			return keys.ContainsKey("Data Source") ? keys["Data Source"].ToString() : "";
		}

		internal static SqliteConnection Sqlite(string path)
		{
			return new SqliteConnection(new DbConnectionStringBuilder { { "Data Source", path }, { "Version", "3" } }.ConnectionString);
		}
	}

	/// <summary>
	/// Holds bare name and value pairs, with no SqlCeParameter objects, types, sizes or indexer.
	/// AddWithValue returns nothing here, where SQL Server CE's returns the new parameter.
	/// </summary>
	public class SqlCeParameterCollection
	{
		internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();
		public void AddWithValue(string parameterName, object value) { Items.Add(new KeyValuePair<string, object>(parameterName, value)); }
		public void Clear() { Items.Clear(); }
	}

	/// <summary>
	/// Not a DbCommand, unlike SQL Server CE's command, and it has no CommandType, Transaction or
	/// Prepare.
	/// </summary>
	public class SqlCeCommand : IDisposable
	{
		public SqlCeCommand() { }
		public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }

		public string CommandText { get; set; }
		public SqlCeConnection Connection { get; set; }
		public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

		public int ExecuteNonQuery() { return Convert.ToInt32(Run(c => c.ExecuteNonQuery())); }
		public object ExecuteScalar()
		{
			return Run(c => { using (var r = new SqlCeDataReader(c, c.ExecuteReader())) return r.Read() ? r.GetValue(0) : null; });
		}
		public SqlCeDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

		/// <summary>
		/// Internal in this stub; SQL Server CE's ExecuteReader(CommandBehavior) is public.
		/// </summary>
		internal SqlCeDataReader ExecuteReader(CommandBehavior behavior)
		{
			return (SqlCeDataReader)Run(c => new SqlCeDataReader(c, c.ExecuteReader(behavior)));
		}

		/// <summary>Runs each statement of the text (SQLite's reading of it) and returns what the last gives.</summary>
		private object Run(Func<SqliteCommand, object> last)
		{
			if (Connection == null || Connection.Inner == null || Connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The connection is not open.");
			// Splits the text at semicolons and runs every statement in turn, whereas SQL Server
			// CE accepts only one statement per command.
			List<string> statements = Dialect.Statements(CommandText ?? "");
			object result = 0;
			try
			{
				for (int i = 0; i < statements.Count; i++)
				{
					string sql = Dialect.Rewrite(statements[i], Connection);
					if (sql.Length == 0) { result = -1; continue; }
					var command = new SqliteCommand(sql, Connection.Inner);
					Dictionary<string, string> types = Parameters.Items.Count == 0 ? null : Dialect.ParameterTypes(sql, Connection.Inner);
					foreach (var p in Parameters.Items)
						if (sql.IndexOf(p.Key, StringComparison.OrdinalIgnoreCase) >= 0)
							command.Parameters.AddWithValue(p.Key, Dialect.Value(p.Value, types.TryGetValue(p.Key, out string type) ? type : "", Connection));
					result = i == statements.Count - 1 ? last(command) : command.ExecuteNonQuery();
					if (!(result is SqlCeDataReader)) command.Dispose();
				}
			}
			catch (Exception e) when (e is SqliteException || e is FormatException) { throw new SqlCeException(e.Message, e); }
			return result;
		}

		/// <summary>
		/// An empty body: this Dispose releases nothing, unlike SQL Server CE's command. The SQLite
		/// commands are disposed in Run instead, or by the reader's Close when a reader is
		/// returned.
		/// </summary>
		public void Dispose() { }
	}

	public class SqlCeDataReader : DbDataReader
	{
		private readonly SqliteCommand command;
		private readonly SqliteDataReader r;

		internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader) { this.command = command; r = reader; }

		/// <summary>The type SQL Server CE gives a column of the declared type, null to keep SQLite's own.</summary>
		private static Type Kind(string declared)
		{
			switch (Regex.Match(declared ?? "", @"^\s*(\w+)").Groups[1].Value.ToLowerInvariant())
			{
				case "int": case "integer": return typeof(int);
				case "bigint": return typeof(long);
				case "bit": return typeof(bool);
				case "numeric": case "decimal": case "money": return typeof(decimal);
				case "float": return typeof(double);
				case "datetime": return typeof(DateTime);
				case "nvarchar": case "nchar": case "ntext": return typeof(string);
				case "image": return typeof(byte[]);
				default: return null;
			}
		}

		private static T Wrap<T>(Func<T> f)
		{
			try { return f(); }
			catch (Exception e) when (e is SqliteException || e is FormatException) { throw new SqlCeException(e.Message, e); }
		}

		/// <summary>
		/// A computed column (no declared type) has SQL Server CE's type for what the schema holds:
		/// whole numbers as Int32, other numbers as Decimal, stored dates as DateTime.
		/// </summary>
		public override object GetValue(int i)
		{
			object v = Wrap(() => r.GetValue(i));
			Type t = Kind(r.GetDataTypeName(i));
			if (t == null && v is double) return Convert.ToDecimal(v);
			if (t == null && v is long && (long)v == (int)(long)v) return (int)(long)v;
			if (t == null && v is string && Regex.IsMatch((string)v, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$")) return DateTime.Parse((string)v, CultureInfo.InvariantCulture);
			return t == null || v is DBNull || t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		public override Type GetFieldType(int i)
		{
			Type t = Kind(r.GetDataTypeName(i)) ?? Kind(Summed(i)) ?? r.GetFieldType(i);
			return t == typeof(double) ? typeof(decimal) : t == typeof(long) && Kind(r.GetDataTypeName(i)) == null ? typeof(int) : t;
		}

		/// <summary>
		/// The declared type of the column that result column i sums (SUM(column) in the statement's first select list, the column
		/// in a table of the statement), which SQL Server CE gives the sum, where SQLite's follows the first row's value; else null.
		/// </summary>
		private string Summed(int i)
		{
			string sql = command.CommandText, item = "";
			var items = new List<string>();
			int depth = 0;
			bool quoted = false;
			Match select = Regex.Match(sql, @"^\s*SELECT\s+(?:DISTINCT\s+)?", RegexOptions.IgnoreCase);
			for (int p = select.Length; select.Success && p < sql.Length; p++)
			{
				char ch = sql[p];
				if (ch == '\'') quoted = !quoted;
				if (!quoted) depth += ch == '(' ? 1 : ch == ')' ? -1 : 0;
				if (!quoted && depth == 0 && char.IsWhiteSpace(ch) && Regex.IsMatch(sql.Substring(p), @"^\s+FROM\b", RegexOptions.IgnoreCase)) break;
				if (!quoted && depth == 0 && ch == ',') { items.Add(item); item = ""; }
				else item += ch;
			}
			items.Add(item);
			Match sum = items.Count == FieldCount ? Regex.Match(items[i], @"\bSUM\s*\(\s*(?:\w+\.)?(\w+)\s*\)", RegexOptions.IgnoreCase) : Match.Empty;
			return sum.Success ? Dialect.DeclaredType(sql, sum.Groups[1].Value, command.Connection) : null;
		}

		public override DataTable GetSchemaTable()
		{
			DataTable schema = r.GetSchemaTable();
			foreach (DataRow row in schema.Rows)
			{
				Type t = Kind(row["DataTypeName"].ToString());
				if (t != null) row["DataType"] = t;
			}
			return schema;
		}

		public override bool Read() { return Wrap(() => r.Read()); }
		public override bool NextResult() { return Wrap(() => r.NextResult()); }
		public override void Close() { r.Close(); command.Dispose(); }
		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++) values[i] = GetValue(i);
			return n;
		}
		public override object this[int i] => GetValue(i);
		public override object this[string name] => GetValue(GetOrdinal(name));
		public override int Depth => r.Depth;
		public override int FieldCount => r.FieldCount;
		public override int VisibleFieldCount => r.VisibleFieldCount;
		public override bool HasRows => r.HasRows;
		public override bool IsClosed => r.IsClosed;
		public override int RecordsAffected => r.RecordsAffected;
		public override string GetName(int i) { return r.GetName(i); }
		public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
		public override string GetDataTypeName(int i) { return r.GetDataTypeName(i); }
		public override bool IsDBNull(int i) { return r.IsDBNull(i); }
		public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
		public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
		public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
		public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
		public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
		public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
		public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
		public override Guid GetGuid(int i) { return r.GetGuid(i); }
		public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
		public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
		public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
		public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
		public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) { return r.GetBytes(i, offset, buffer, bufferOffset, length); }
		public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) { return r.GetChars(i, offset, buffer, bufferOffset, length); }
		public override Collections.IEnumerator GetEnumerator() { return new DbEnumerator(this); }
	}

	/// <summary>
	/// Only fills tables and schemas. It derives from DataAdapter, not DbDataAdapter as SQL Server
	/// CE's adapter does, and has no SelectCommand property, no insert, update or delete commands,
	/// and no Update.
	/// </summary>
	public class SqlCeDataAdapter : DataAdapter
	{
		private readonly SqlCeCommand command;

		public SqlCeDataAdapter(SqlCeCommand selectCommand) { command = selectCommand; }
		public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) : this(new SqlCeCommand(selectCommandText, connection)) { }

		public override int Fill(DataSet dataSet)
		{
			using (SqlCeDataReader reader = command.ExecuteReader()) return Fill(dataSet, "Table", reader, 0, 0);
		}

		public int Fill(DataTable dataTable)
		{
			using (SqlCeDataReader reader = command.ExecuteReader()) return Fill(dataTable, reader);
		}

		public DataTable FillSchema(DataTable dataTable, SchemaType schemaType)
		{
			using (SqlCeDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
				return FillSchema(dataTable, schemaType, reader);
		}
	}

	public class SqlCeEngine
	{
		private readonly string connectionString;

		public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }

		/// <summary>Makes a new, empty database file at the Data Source path.</summary>
		public void CreateDatabase()
		{
			string path = SqlCeConnection.PathOf(connectionString);
			if (File.Exists(path)) throw new SqlCeException("The file already exists. [ Data Source = " + path + " ]");
			Run(path, "PRAGMA user_version = 1"); // writes the file's header
		}

		/// <summary>Rewrites the file in the current library's format.</summary>
		public void Upgrade() { Run(SqlCeConnection.PathOf(connectionString), "VACUUM"); }

		/// <summary>Writes a compacted copy of the database to the destination's Data Source (in place if none).</summary>
		public void Compact(string destConnectionString)
		{
			string path = SqlCeConnection.PathOf(connectionString);
			if (!File.Exists(path)) throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
			string dest = destConnectionString == null ? "" : SqlCeConnection.PathOf(destConnectionString);
			Run(path, dest == "" ? "VACUUM" : "VACUUM INTO '" + dest.Replace("'", "''") + "'");
		}

		private static void Run(string path, string sql)
		{
			try
			{
				using (SqliteConnection c = SqlCeConnection.Sqlite(path))
				{
					c.Open();
					using (var command = new SqliteCommand(sql, c)) command.ExecuteNonQuery();
				}
			}
			catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
		}
	}

	/// <summary>
	/// The one place where SQL Server CE's SQL is read into SQLite's: string literals are kept apart,
	/// the code between them is rewritten, and statements SQLite has no form for are carried out here.
	/// </summary>
	internal static class Dialect
	{
		private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		private static readonly Regex Literal = new Regex("('(?:[^']|'')*')");
		private static readonly Regex DateText = new Regex(@"^(\d{1,4})[-/.](\d{1,2})[-/.](\d{1,4})(?:[ T](\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?\s*([AP]M)?)?$", RegexOptions.IgnoreCase);
		private const string SqlTypes = @"n?(?:var)?char|n?text|int|integer|bigint|smallint|tinyint|bit|money|numeric|decimal|float|real|datetime|image";
		private const string ColumnsView = "(SELECT m.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION, "
			+ "CASE lower(rtrim(substr(c.type, 1, instr(c.type || '(', '(') - 1))) WHEN 'integer' THEN 'int' ELSE lower(rtrim(substr(c.type, 1, instr(c.type || '(', '(') - 1))) END AS DATA_TYPE, "
			+ "CASE WHEN c.type LIKE '%char%(%' THEN CAST(substr(c.type, instr(c.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH "
			+ "FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%')";

		/// <summary>Splits a batch at the semicolons outside string literals.</summary>
		internal static List<string> Statements(string sql)
		{
			var list = new List<string>();
			var sb = new StringBuilder();
			bool quoted = false;
			foreach (char ch in sql + ";")
			{
				if (ch == '\'') quoted = !quoted;
				if (ch != ';' || quoted) { sb.Append(ch); continue; }
				if (sb.ToString().Trim().Length > 0) list.Add(sb.ToString());
				sb.Clear();
			}
			return list;
		}

		/// <summary>Returns one statement in SQLite's form; "" when it was carried out here or means nothing to SQLite.</summary>
		internal static string Rewrite(string sql, SqlCeConnection connection)
		{
			Match m;
			if ((m = Regex.Match(sql, @"^\s*SET\s+DATEFORMAT\s+(\w+)\s*$", I)).Success) { connection.DateOrder = m.Groups[1].Value.ToLowerInvariant(); return ""; }
			// Identity values may always be given in SQLite; ANSI warnings don't exist.
			if (Regex.IsMatch(sql, @"^\s*SET\s+(IDENTITY_INSERT|ANSI_WARNINGS)\b", I)) return "";
			if ((m = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ALTER\s+COLUMN\s+(\w+)\s+(.*?)\s*$", I)).Success)
			{
				Rebuild(connection, m.Groups[1].Value, m.Groups[2].Value, d => m.Groups[2].Value + " " + Columns(m.Groups[3].Value));
				return "";
			}
			if ((m = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+CONSTRAINT\s+(\w+)\s+DEFAULT\s+(.+?)\s+FOR\s+(\w+)\s*$", I)).Success)
			{
				Rebuild(connection, m.Groups[1].Value, m.Groups[4].Value, d => d + " CONSTRAINT " + m.Groups[2].Value + " DEFAULT " + m.Groups[3].Value);
				return "";
			}
			if ((m = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+DROP\s+CONSTRAINT\s+(\w+)\s*$", I)).Success)
			{
				Regex constraint = new Regex(@"\s+CONSTRAINT\s+" + m.Groups[2].Value + @"\s+DEFAULT\s+('(?:[^']|'')*'|\([^)]*\)|[^\s,]+)", RegexOptions.IgnoreCase);
				bool found = false;
				Rebuild(connection, m.Groups[1].Value, null, d => { found |= constraint.IsMatch(d); return constraint.Replace(d, ""); });
				if (!found) throw new SqlCeException("The constraint specified does not exist. [ " + m.Groups[2].Value + " ]");
				return "";
			}
			// The catalogue look-ups of DropIndices and DropConstraints, answered from SQLite's own catalogue.
			if (Regex.IsMatch(sql, @"\bsysindexkeys\b", I))
				return "SELECT m.tbl_name AS TableName, m.name AS IndexName, k.name AS FieldName FROM sqlite_master m, pragma_index_info(m.name) k "
					+ "WHERE m.type = 'index' AND m.sql IS NOT NULL AND m.tbl_name = @tableName AND k.name = @fieldName";
			if (Regex.IsMatch(sql, @"\bsysconstraints\b", I))
				return "SELECT @tableName || '_' || @fieldName || '_default' AS CONSTRAINT_NAME FROM sqlite_master WHERE type = 'table' AND name = @tableName "
					+ "AND instr(lower(sql), lower(' CONSTRAINT ' || @tableName || '_' || @fieldName || '_default ')) > 0";

			bool definitions = Regex.IsMatch(sql, @"^\s*(CREATE|ALTER)\s+TABLE\b", I);
			string[] parts = Literal.Split(sql);
			for (int i = 0; i < parts.Length; i++)
			{
				if (i % 2 == 1) { parts[i] = BitLiteral(sql, parts[i - 1], parts[i], connection) ?? DateLiteral(parts[i], connection); continue; }
				string s = parts[i];
				// '+' beside a string literal joins strings
				if (i > 0) s = Regex.Replace(s, @"^\s*\+", " ||");
				if (i < parts.Length - 1) s = Regex.Replace(s, @"\+\s*$", "|| ");
				s = Regex.Replace(s, @"@@IDENTITY\b", "last_insert_rowid()", I);
				s = Regex.Replace(s, @"([<>!])\s+=", "$1=");
				s = Regex.Replace(s, @"\b0x([0-9A-F]*)\b", "X'$1'", I);
				s = Regex.Replace(s, @"\bCONVERT\s*\(\s*(" + SqlTypes + @")\s*(?:\(\s*\d+\s*(?:,\s*\d+\s*)?\))?\s*,\s*([^()]+?)\s*\)", mt => "CAST(" + mt.Groups[2].Value + " AS " + Affinity(mt.Groups[1].Value) + ")", I);
				s = Regex.Replace(s, @"\bAS\s+(" + SqlTypes + @")\s*(?:\(\s*\d+\s*(?:,\s*\d+\s*)?\))?\s*\)", mt => "AS " + Affinity(mt.Groups[1].Value) + ")", I);
				s = Regex.Replace(s, @"\bDROP\s+INDEX\s+\w+\.(\w+)", "DROP INDEX $1", I);
				if (definitions) s = Columns(s);
				s = Regex.Replace(s, @"\bINFORMATION_SCHEMA\.TABLES\b", "(SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')", I);
				s = Regex.Replace(s, @"\bINFORMATION_SCHEMA\.COLUMNS\b", ColumnsView, I);
				parts[i] = s;
			}
			sql = string.Concat(parts);
			if ((m = Regex.Match(sql, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s", I)).Success)
				sql = m.Groups[1].Value + sql.Substring(m.Length) + " LIMIT " + m.Groups[2].Value;
			return sql;
		}

		/// <summary>Column definitions: IDENTITY keys become SQLite's autoincrement keys, text compares without case as in SQL Server CE.</summary>
		private static string Columns(string s)
		{
			s = Regex.Replace(s, @"\b(?:Int|bigint|integer)(?:\s+DEFAULT\s+[-\w.]+)?\s+IDENTITY(?:\s*\(\s*\d+\s*,\s*\d+\s*\))?(?:\s+NOT\s+NULL|\s+NULL)?(\s+CONSTRAINT\s+\w+)?\s+PRIMARY\s+KEY", "INTEGER$1 PRIMARY KEY AUTOINCREMENT", I);
			s = Regex.Replace(s, @"\s+IDENTITY(?:\s*\(\s*\d+\s*,\s*\d+\s*\))?", "", I);
			return Regex.Replace(s, @"\b(NVarChar|NChar|ntext)(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", I);
		}

		/// <summary>
		/// SQLite can't alter a column or drop a named default: the table is made anew from its
		/// definition with the column's definition (each one's if none named) passed through edit, and its rows and indexes carried over.
		/// </summary>
		private static void Rebuild(SqlCeConnection connection, string table, string column, Func<string, string> edit)
		{
			SqliteConnection c = connection.Inner;
			var find = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = @type AND tbl_name = @table COLLATE NOCASE AND sql IS NOT NULL", c);
			find.Parameters.AddWithValue("@type", "table");
			find.Parameters.AddWithValue("@table", table);
			string create = find.ExecuteScalar() as string;
			if (create == null) throw new SqlCeException("The specified table does not exist. [ " + table + " ]");
			var columns = new List<string>();
			int depth = 0, start = create.IndexOf('(') + 1, end = create.LastIndexOf(')');
			bool quoted = false, found = false;
			for (int i = start; i <= end; i++)
			{
				char ch = create[i];
				if (ch == '\'') quoted = !quoted;
				if (quoted) continue;
				if (ch == '(') depth++;
				if (ch == ')') depth--;
				if ((ch != ',' || depth != 0) && i != end) continue;
				string definition = create.Substring(start, i - start).Trim();
				start = i + 1;
				bool named = column == null || Regex.IsMatch(definition, "^\"?" + Regex.Escape(column) + "\"?\\s", RegexOptions.IgnoreCase);
				found |= named;
				columns.Add(named ? edit(definition) : definition);
			}
			if (!found) throw new SqlCeException("The column name is not valid. [ Column name = " + column + " ]");
			string temp = table + "_rebuilt";
			var steps = new List<string> { "CREATE TABLE " + temp + " (" + string.Join(", ", columns) + ")", "INSERT INTO " + temp + " SELECT * FROM " + table, "DROP TABLE " + table, "ALTER TABLE " + temp + " RENAME TO " + table };
			find.Parameters[0].Value = "index";
			using (SqliteDataReader indexes = find.ExecuteReader())
				while (indexes.Read()) steps.Add(indexes.GetString(0));
			find.Dispose();
			using (SqliteTransaction transaction = c.BeginTransaction())
			{
				foreach (string step in steps) new SqliteCommand(step, c, transaction).ExecuteNonQuery();
				transaction.Commit();
			}
		}

		private static string Affinity(string type)
		{
			type = type.ToLowerInvariant();
			if (type.Contains("char") || type.Contains("text") || type == "datetime") return "TEXT";
			if (type.Contains("int") || type == "bit") return "INTEGER";
			return type == "image" ? "BLOB" : "REAL";
		}

		/// <summary>
		/// 'True' or 'False' compared with (or set to) a column that a table of the statement declares bit becomes 1 or 0,
		/// as SQL Server CE converts it; null for any other literal.
		/// </summary>
		private static string BitLiteral(string sql, string before, string literal, SqlCeConnection connection)
		{
			Match column = Regex.Match(before, @"(\w+)\s*(?:=|<>|!=)\s*$");
			if (!column.Success || !Regex.IsMatch(literal, "^'(true|false)'$", RegexOptions.IgnoreCase)) return null;
			if (!string.Equals(DeclaredType(sql, column.Groups[1].Value, connection.Inner), "bit", StringComparison.OrdinalIgnoreCase)) return null;
			return literal.Equals("'true'", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
		}

		/// <summary>The declared type of the column in the first table of the statement (FROM, JOIN or UPDATE) that has it; else null.</summary>
		internal static string DeclaredType(string sql, string column, SqliteConnection c)
		{
			foreach (Match table in Regex.Matches(sql, @"\b(?:FROM|JOIN|UPDATE)\s+\(*\s*(\w+)", I))
				using (var info = new SqliteCommand("SELECT type FROM pragma_table_info(@table) WHERE name = @column COLLATE NOCASE", c))
				{
					info.Parameters.AddWithValue("@table", table.Groups[1].Value);
					info.Parameters.AddWithValue("@column", column);
					if (info.ExecuteScalar() is string type) return type;
				}
			return null;
		}

		/// <summary>A quoted date, read in the session's date order, becomes SQLite's sortable form.</summary>
		private static string DateLiteral(string literal, SqlCeConnection connection)
		{
			string text = literal.Substring(1, literal.Length - 2);
			DateTime? date = ParseDate(text, connection);
			return date == null ? literal : "'" + Format(date.Value) + "'";
		}

		private static DateTime? ParseDate(string text, SqlCeConnection connection)
		{
			Match m = DateText.Match(text.Trim());
			if (!m.Success) return null;
			string a = m.Groups[1].Value, b = m.Groups[2].Value, c = m.Groups[3].Value;
			string order = a.Length == 4 ? "ymd" : connection.DateOrder;
			int y = int.Parse(order == "ymd" ? a : c), mo = int.Parse(order == "ymd" ? b : order == "dmy" ? b : a), d = int.Parse(order == "ymd" ? c : order == "dmy" ? a : b);
			if (y < 100) y += y < 50 ? 2000 : 1900;
			int h = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0;
			if (m.Groups[8].Success) h = h % 12 + (m.Groups[8].Value.ToUpperInvariant() == "PM" ? 12 : 0);
			try
			{
				return new DateTime(y, mo, d, h, m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0, m.Groups[6].Success ? int.Parse(m.Groups[6].Value) : 0)
					.AddTicks(m.Groups[7].Success ? long.Parse(m.Groups[7].Value.PadRight(7, '0')) : 0);
			}
			catch (ArgumentOutOfRangeException) { return null; }
		}

		private static string Format(DateTime date) { return date.ToString("yyyy-MM-dd HH:mm:ss.FFF", CultureInfo.InvariantCulture); }

		/// <summary>The declared type of the column that each parameter is set to or compared with.</summary>
		internal static Dictionary<string, string> ParameterTypes(string sql, SqliteConnection c)
		{
			var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Match table = Regex.Match(sql, @"^\s*(?:INSERT\s+INTO|UPDATE|DELETE\s+FROM|SELECT\b.*?\bFROM)\s+(\w+)", I);
			if (!table.Success) return types;
			var declared = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			using (var info = new SqliteCommand("SELECT name, type FROM pragma_table_info(@table)", c))
			{
				info.Parameters.AddWithValue("@table", table.Groups[1].Value);
				using (SqliteDataReader r = info.ExecuteReader()) while (r.Read()) declared[r.GetString(0)] = r.GetString(1);
			}
			var pairs = new List<string[]>();
			foreach (Match m in Regex.Matches(sql, @"(\w+)\s*(?:[<>!]?=|<>|<|>|\bLIKE\b)\s*(@\w+)", I)) pairs.Add(new[] { m.Groups[1].Value, m.Groups[2].Value });
			Match insert = Regex.Match(sql, @"\(([^()]*)\)\s*VALUES\s*\(([^()]*)\)", I);
			if (insert.Success)
			{
				string[] columns = insert.Groups[1].Value.Split(','), values = insert.Groups[2].Value.Split(',');
				for (int i = 0; i < Math.Min(columns.Length, values.Length); i++) pairs.Add(new[] { columns[i].Trim(), values[i].Trim() });
			}
			foreach (string[] pair in pairs)
				if (pair[1].StartsWith("@") && declared.TryGetValue(pair[0], out string type)) types[pair[1]] = type;
			return types;
		}

		/// <summary>A parameter's value as SQLite stores what SQL Server CE would convert it to for a column of the declared type.</summary>
		internal static object Value(object value, string declared, SqlCeConnection connection)
		{
			if (value is DateTime) return Format((DateTime)value);
			string text = value as string, type = Regex.Match(declared, @"^\s*(\w+)").Groups[1].Value.ToLowerInvariant();
			if (text == null || type == "" || type.Contains("char") || type.Contains("text")) return value ?? DBNull.Value;
			if (text.Trim() == "") return DBNull.Value;
			if (type == "bit") return bool.TryParse(text, out bool b) ? (b ? 1 : 0) : (object)text;
			if (type != "datetime") return text;
			DateTime? date = ParseDate(text, connection);
			if (date == null && DateTime.TryParse(text, out DateTime parsed)) date = parsed;
			return date == null ? text : (object)Format(date.Value);
		}
	}
}
