// Stand-in for System.Data.OleDb's OleDbDataAdapter over the Jet provider's Excel driver, which is
// Windows code that can't be had here (Mono's System.Data.OleDb is not implemented): only the members
// that Common's frmImports calls. It reads the workbook named by the connection string's Data Source
// (.xls or .xlsx, through the NuGet package ExcelDataReader), the worksheet named in the SELECT
// ("SELECT * FROM [Sheet1$]"), with the first row as column names when Extended Properties say HDR=Yes
// (otherwise the columns are F1, F2...) and every value as text when they say IMEX=1.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
	public class OleDbDataAdapter
	{
		readonly string selectCommandText, connectionString;

		public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
		{
			this.selectCommandText = selectCommandText;
			this.connectionString = selectConnectionString;
		}

		/// <summary>Adds the worksheet's rows to the table (and the columns it lacks); returns the number of rows added.</summary>
		public int Fill(DataTable dataTable)
		{
			DbConnectionStringBuilder connection = new DbConnectionStringBuilder { ConnectionString = connectionString };
			string extended = connection.ContainsKey("Extended Properties") ? (string)connection["Extended Properties"] : "";
			bool header = !Regex.IsMatch(extended, @"\bHDR\s*=\s*No\b", RegexOptions.IgnoreCase);
			bool text = Regex.IsMatch(extended, @"\bIMEX\s*=\s*1\b", RegexOptions.IgnoreCase);
			Match table = Regex.Match(selectCommandText, @"\bFROM\s+\[?([^\]$]+)\$\]?", RegexOptions.IgnoreCase);
			string sheet = table.Groups[1].Value;

			using (Stream stream = File.Open((string)connection["Data Source"], FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				while (!sheet.Equals(reader.Name, StringComparison.OrdinalIgnoreCase))
				{
					if (!reader.NextResult())
					{
						throw new InvalidDataException("The workbook holds no worksheet '" + sheet + "$' to read.");
					}
				}

				string[] names = new string[reader.FieldCount];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = "F" + (i + 1);
				}
				if (header && reader.Read())
				{
					for (int i = 0; i < names.Length; i++)
					{
						string name = Convert.ToString(reader.GetValue(i));
						names[i] = string.IsNullOrEmpty(name) ? names[i] : name;
					}
				}
				foreach (string name in names)
				{
					if (!dataTable.Columns.Contains(name))
					{
						dataTable.Columns.Add(name, text ? typeof(string) : typeof(object));
					}
				}

				int rows = 0;
				while (reader.Read())
				{
					DataRow row = dataTable.NewRow();
					for (int i = 0; i < names.Length; i++)
					{
						object value = reader.GetValue(i);
						row[names[i]] = value == null ? DBNull.Value : text ? Convert.ToString(value) : value;
					}
					dataTable.Rows.Add(row);
					rows++;
				}
				return rows;
			}
		}
	}
}
