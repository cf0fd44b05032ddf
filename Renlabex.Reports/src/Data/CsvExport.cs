#region Using

using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

using Renlabex.Controls;

#endregion

namespace Renlabex.Reports.Data
{
	/// <summary>
	/// Export data to a text file in Comma Separated format (CSV)
	/// </summary>
	public class CsvExport
	{
		#region Fields

		private DataSet				recordData;
		private StreamWriter		fileStream;
		private ArrayList			excludedFields;
		private ArrayList			fieldNames = new ArrayList();

		private string				filePath = "";

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Default CTor, initializes list of excluded fields
		/// </summary>
		public CsvExport()
		{
			excludedFields = new ArrayList();
		}
		#endregion

		#region Properties

		/// <summary>
		/// List of fields to be excluded fron export
		/// </summary>
		public string ExcludedField
		{
			set
			{
				// Each assignment adds another name. Names are compared with column names exactly.
				excludedFields.Add( value );
			}
		}

		/// <summary>
		/// Full path and filename of file to be created
		/// </summary>
		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Export a DataSet as CSV
		/// </summary>
		/// <param name="recordData">DataSet to export</param>
		/// <returns></returns>
		public bool Export( DataSet recordData )
		{
			return Export( recordData, null );
		}

		/// <summary>
		/// Export a DataSet with totals as CSV
		/// </summary>
		/// <param name="recordData">DataSet to export</param>
		/// <param name="totals">DataRow of totals</param>
		/// <returns></returns>
		public bool Export( DataSet recordData, DataRow totals )
		{
			this.recordData = recordData;

			// With no path set, a temp name with ".csv" appended is used, and FilePath keeps it
			// for the caller.
			if( filePath == "" )
				filePath = Path.GetTempFileName( ) + ".csv";

			// Create csv file
			Encoding ansi = Encoding.GetEncoding( 1252 );

			try
			{
				// The false argument overwrites an existing file. The file is written in code page
				// 1252.
				fileStream = new StreamWriter( filePath, false, ansi );
			}
			catch( UnauthorizedAccessException )
			{
				Prompt.Error( "Sorry, you do not have permission to write to this file. Export Failed.", "Export Failed" );
				return false;
			}
			catch( PathTooLongException )
			{
				Prompt.Error( "Sorry, the file path was too long for this operating system. Export Failed.", "Export Failed" );
				return false;
			}
			catch( DirectoryNotFoundException )
			{
				Prompt.Error( "Sorry, the folder containing the export file could not be found or does not exist. Export Failed.", "Export Failed" );
				return false;
			}
			catch( NotSupportedException )
			{
				Prompt.Error( "Sorry, the file path was invalid. Export Failed.", "Export Failed" );
				return false;
			}

			// Only the first table is the root. Every other table is reached through relations.
			DataTable _mainTable = recordData.Tables[ 0 ];

			// Filter to the top-level data
			_mainTable.DefaultView.RowFilter = "";

			// Generate an ordered list of all the column names
			MergeData( _mainTable.DefaultView, "", new ArrayList( ), true, null );	// Get the fields

			// Add field names to top of file
			foreach( string _fieldName in fieldNames )
				fileStream.Write( "\"" + _fieldName + "\"," );

			// Header names end with a trailing comma, as every data line does, so the column
			// counts line up.
			fileStream.WriteLine( "" );	// Line end

			// Write the actual data

			MergeData( _mainTable.DefaultView, "", new ArrayList( ), false, totals );	// Write the data rows

			fileStream.Close( );

			return true;
		}

		/// <summary>
		/// Recursive walk over the rows of a view. A pass with onlyFields set visits rows at each level
		/// until one with child rows is found and builds the ordered header list. A data pass writes one line per
		/// leaf row, prefixed with the values of every ancestor row.
		/// </summary>
		private void	MergeData( DataView data, string priorFields, ArrayList priorFieldNames, bool onlyFields, DataRow extraRow )
		{
			// Go through each row of the table being merged
			foreach( DataRowView _workingDataRowView in data )
			{
				/* If the item hasn't already been seen in another column, add it's names to the field list.
				 * If the onlyFields variable isn't set then also add it's data to the export. */
				ArrayList	_addedColNames = ( ArrayList )priorFieldNames.Clone( );
				// Each line starts from the parent's quoted values. For example, parent values
				// "1","Acme", plus child value "Pen", gives the line "1","Acme","Pen",
				string		_tempFields = priorFields;

				foreach( DataColumn _workingColumn in data.Table.Columns )
				{
					// A column name already emitted by an ancestor, such as a key shared with the
					// child, is skipped so it appears only once per line.
					if( !_addedColNames.Contains( _workingColumn.ColumnName ) )
					{
						if( excludedFields.Contains( _workingColumn.ColumnName ) )
							continue;

						if( !fieldNames.Contains( _workingColumn.ColumnName ) )
							fieldNames.Add( _workingColumn.ColumnName );

						if( !onlyFields )
							_tempFields += "\"" + _workingDataRowView[ _workingColumn.ColumnName ].ToString( ).Replace( "\"", "\"\"" ) + "\",";

						_addedColNames.Add( _workingColumn.ColumnName );
					}
				}
				
				bool found = false;
				bool hasChildRows = false;

				// Look for relationships that apply to the table being merged
				foreach( DataRelation _workingRelation in recordData.Relations )
				{
					if( _workingRelation.ParentTable.TableName != data.Table.TableName )
						continue;

					// Merge each row of the child, recursive call will merge any subordinate children as well
					DataTable	_childTable = _workingRelation.ChildTable;
					DataView	_childView = _childTable.DefaultView;

					// Only the first column pair of the relation is matched. For example, with a
					// parent key of 42 the filter is "OrderId = 42".
					string _filter = _workingRelation.ChildColumns[ 0 ].ColumnName + " = " + FilterLiteral( _workingDataRowView[ _workingRelation.ParentColumns[ 0 ].ColumnName ] );

					// This changes the child table's shared DefaultView, so the filter is reset
					// for each parent row in turn.
					_childView.RowFilter = _filter;
					hasChildRows = _childView.Count > 0;

					MergeData( _childView, _tempFields, _addedColNames, onlyFields, null );

					// A parent row whose filtered child view is empty writes no line at all.
					found = true;
					break;	// One to many or more relationship only
				}

				// No relation so either write out the row or merge the row
				if( !found )
				{
					if( !onlyFields )
					{
						fileStream.WriteLine( _tempFields );
						_tempFields = "";
					}
				}

				// Only get fields, done with this dataset
				if( onlyFields && ( !found || hasChildRows ) )
					break;
			}

			// Add any extra field that aren't linked to the dataset
			if( extraRow != null )
			{
				string _tempFields = "";

				foreach( DataColumn _workingColumn in data.Table.Columns )
				{
					if( !fieldNames.Contains( _workingColumn.ColumnName ) )
						fieldNames.Add( _workingColumn.ColumnName );

					if( !onlyFields )
						_tempFields += "\"" + extraRow[ _workingColumn.ColumnName ].ToString( ).Replace( "\"", "\"\"" ) + "\",";
				}

				if( !onlyFields )
					fileStream.WriteLine( _tempFields );
			}
		}

		/// <summary>
		/// Formats a key value as a literal for a row filter expression
		/// </summary>
		private static string FilterLiteral( object value )
		{
			if( value is DateTime )
				return "#" + ( ( DateTime )value ).ToString( "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture ) + "#";
			if( value is string || value is Guid || value is char )
				return "'" + value.ToString( ).Replace( "'", "''" ) + "'";
			return Convert.ToString( value, CultureInfo.InvariantCulture );
		}
		#endregion
	}
}
