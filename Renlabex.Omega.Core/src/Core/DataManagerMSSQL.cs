/*
 * Implements the data-access interface for SQL Server through one shared SqlConnection, which
 * every method reaches via the DataConnection property so that a closed or broken connection is
 * reopened on demand. Connect builds a connection string from the settings manager, retries the
 * open, creates the catalogue when the server rejects it with a specific error, and sets the
 * session date format and ANSI warnings. Row methods turn DataRow values into literal SQL text
 * through ReturnFieldDataForQuery and ReturnValueAsString, and they check the module inventory XML
 * so that rows marked as static data are kept. Schema methods build CREATE and ALTER statements
 * from Table and Field objects. Backup and restore run through SMO, with the locked flag and the
 * progress fields reporting status to callers.
 */
using System;
using System.Collections;
using System.Data;

using System.Data.SqlClient;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.IO;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// The data access layer for SQL Server.
	/// </summary>
	public class DataManagerMSSQL : MarshalByRefObject, Renlabex.Omega.Core.Interfaces.IDataManager
	{
		/// <summary>
		/// The single connection shared by every command. It is null until Connect or
		/// ConnectByString runs, and Disconnect and ReConnect set it back to null, so the
		/// DataConnection property recreates it on next use.
		/// </summary>
		private SqlConnection	dataConnection;
		
		/// <summary>
		/// While s_host is null, Connect rereads host, username and password from the current
		/// settings. Once it is set, later Connect calls reuse the cached values. ReConnect and the
		/// Server setter can clear it to force a reread.
		/// </summary>
		private string	s_host = null;
		/// <summary>
		/// When both the username and the password are empty, Connect uses integrated
		/// authentication (Trusted_Connection) instead of SQL credentials.
		/// </summary>
		private string	s_username = "";
		private string	s_password = "";
		private string	s_database = "";

        /// <summary>
        /// Percentages written by the SMO PercentComplete handlers while a backup or restore runs,
        /// read back through BackupProgress and RestoreProgress.
        /// </summary>
        private int backupProgress = 0;
        private int restoreProgress = 0;
        /// <summary>
        /// Collects the exception messages from the last failed backup. BackupDatabase clears it
        /// each time it starts.
        /// </summary>
        private string backupErrors = "";

        /// <summary>
        /// Set to true for the duration of BackupDatabase and RestoreDatabase and cleared on their
        /// normal and handled-failure returns. It is exposed read-only through Locked.
        /// </summary>
        private bool locked = false;

        /// <summary>
        /// The default constructor.
        /// </summary>
		public DataManagerMSSQL() {}

        /// <summary>
        /// Reopens the database connection. 
        /// This should be used immediately after settings have been changed.
        /// </summary>
        public void ReConnect()
        {
            // Clearing both the connection and s_host makes Connect read fresh settings and build
            // a new SqlConnection instead of reusing the cached host and credentials.
            dataConnection = null;
            s_host = null;
            Connect();
        }
		
		/// <summary>
		/// Every query method goes through this property, so the connection is opened first if
		/// needed. If the field is null, a settings-based Connect runs; if the connection is closed
		/// or broken, it is reopened with its existing connection string.
		/// </summary>
		private SqlConnection DataConnection
		{
			get
			{
                if (dataConnection == null) Connect(); // Ensures this is never null.
				if ((dataConnection.State == ConnectionState.Closed) || (dataConnection.State == ConnectionState.Broken))
				{
					dataConnection.Open();
					try
					{
						// Pooling is off, so each reopen starts a new server session without its
						// earlier SET options. The day-month-year format is therefore restored
						// here so that date literals from ReturnValueAsString are read day first.
						SqlCommand	cmd = new SqlCommand("SET DATEFORMAT dmy",dataConnection);
						cmd.ExecuteNonQuery();
					}
					catch (SqlException)
					{
						throw new DataException("Could not connect to database host");
					}
				}
				return dataConnection;
			}
		}

        public int InsertID
        {
            get
            {
                SqlCommand command = new SqlCommand("SELECT @@IDENTITY",DataConnection);
                return Convert.ToInt32(command.ExecuteScalar().ToString());
            }
        }

        /// <summary>
        /// Connects as per the user settings
        /// </summary>
		public void Connect()
		{
			// Uses the database name from the current settings as the catalogue. Host and
			// credentials are read inside the overload.
			Connect(Managers.SettingManager.CurrentSettings.DbDatabase);
		}

		/// <summary>
		/// Connects the with an explicit connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		public void ConnectByString(string connectionString)
		{
			// Reuses the existing connection object when there is one. SqlConnection does not
			// allow changing the connection string while open, so this expects a fresh or closed
			// connection.
			if (dataConnection==null) {dataConnection=new SqlConnection();}
			dataConnection.ConnectionString = connectionString;
			dataConnection.Open();
			
			// Only the date format is set here, and s_host is left alone, so a later Connect or
			// ReConnect replaces this connection string with one built from the settings.
			SqlCommand	cmd = new SqlCommand("SET DATEFORMAT dmy",dataConnection);
			cmd.ExecuteNonQuery();
		
		}


        /// <summary>
        /// Connect to the database.
        /// </summary>
        /// <exception cref="ConnectionException">If the connection cannot be made.</exception>
		public void Connect(string InitialCatalogue)
		{
			// Settings are read once per null s_host. Any exception while reading them is rethrown
			// as a DataException.
			if (s_host == null)
			{
				try{
					s_host = Managers.SettingManager.CurrentSettings.DbHost;
					s_username = Managers.SettingManager.CurrentSettings.DbUsername;
					s_password = Managers.SettingManager.CurrentSettings.DbPassword;
					// Records the requested catalogue, which the Database property exposes and
					// BackupDatabase and RestoreDatabase use as their target.
					s_database = InitialCatalogue;
					
				}
				catch (Exception)
				{
					throw new DataException("dbHost, dbUsername or dbPassword settings are invalid.");
				}
			}
			
			string cn = "";
			// Both credentials empty selects integrated security. In either form, pooling is off
			// and the connect timeout is 3 seconds, so every Open makes a new physical session.
			if (s_username == "" && s_password == "")
			{
				cn = "data source=" + s_host + ";initial catalog=" + InitialCatalogue + ";Trusted_Connection=True;pooling=false;Connection Timeout=3";
			}
			else
			{
				// The SQL-authentication form fixes the packet size at 4096, sets persist security
				// info, and leaves the workstation id blank.
				cn = "data source="+s_host+";initial catalog="+InitialCatalogue+";password="+s_password+";persist security info=True;user id="+s_username+";workstation id=;packet size=4096;pooling=false;Connection Timeout=3";
			}
			
			if (dataConnection==null) {dataConnection=new SqlConnection();}
			dataConnection.ConnectionString = cn;
			// maxCounter 2 with the <= test allows up to three Open attempts: counter becomes 1,
			// 2, 3 and the loop ends when 3 > 2 or when the state is Open. Each failure other than
			// 4060 sleeps 5 seconds, so an unreachable host costs about three 3-second timeouts
			// plus 15 seconds of sleep before the ConnectionException below.
			int maxCounter = 2;
			int counter=0;
			while (counter <= maxCounter && dataConnection.State != System.Data.ConnectionState.Open )
			{
				counter++;
				try {
					dataConnection.Open();
				} 
				catch (SqlException e)
				{
					// On error 4060 the connection string switches to the master catalogue with
					// the same credentials. CREATE DATABASE is issued under the requested name,
					// the open connection moves to it, and the loop is left.
					if(e.Number == 4060)
					{
						// If the db doesn't exist then we're cool.
						if (s_username == "" && s_password == "")
							cn = "data source="+s_host+";initial catalog=master;Trusted_Connection=True;pooling=false;Connection Timeout=3";
						else
							cn = "data source="+s_host+";initial catalog=master;password="+s_password+";persist security info=True;user id="+s_username+";workstation id=;packet size=4096;pooling=false;Connection Timeout=3";

						dataConnection.ConnectionString = cn;
						// This Open is outside any handler, so a failure to reach master leaves
						// Connect as a SqlException rather than a ConnectionException.
						dataConnection.Open();
						// The connection was just opened, so the DataConnection property returns
						// it as is, without reopening or changing session options.
						SqlCommand command = new SqlCommand("CREATE DATABASE " + InitialCatalogue, DataConnection);
						try 
						{
							command.ExecuteNonQuery();
						}
						catch (SqlException)
						{
							throw new ConnectionException ("Omega could not gain permissions to create the Omega database on the server");
						}
						// ChangeDatabase needs the new catalogue to exist, which is why it follows
						// CREATE DATABASE. The break then skips further open attempts.
						dataConnection.ChangeDatabase(InitialCatalogue);
						break;
					} 
					else
					{
						// A fixed 5-second pause between attempts for any SQL error other than
						// 4060.
						System.Threading.Thread.Sleep(5000);
					}
				}
		
			}
			// Reached with a closed connection only when every attempt failed without taking the
			// 4060 path.
			if (dataConnection.State != System.Data.ConnectionState.Open)
			{
				throw new ConnectionException ("Could not connect to the database.");
			}
			
			try
			{
				// Dates are later sent as quoted text, so the day-month-year order decides how the
				// server reads them. ANSI_WARNINGS OFF is set only here and is not reapplied when
				// DataConnection reopens a connection.
				SqlCommand	cmd = new SqlCommand("SET DATEFORMAT dmy",dataConnection);
				cmd.ExecuteNonQuery();
				cmd.CommandText = "SET ANSI_WARNINGS OFF";
				cmd.ExecuteNonQuery();

			}
			catch (SqlException)
			{
				throw new DataException("Could not connect to database host");
			}
		}
        /// <summary>
        /// Disconnects from the database.
        /// </summary>
		public void Disconnect()
		{
			// Assumes a connection exists. Once the field is null, the next DataConnection access
			// calls the settings-based Connect, not the catalogue last passed to Connect(string).
			dataConnection.Close();

            dataConnection.Dispose();

            dataConnection = null;

		}

        /// <summary>
        /// Reconnects close to the database and reopens it.
        /// </summary>
        /// <param name="InitialCatalogue">The database to open for this connection.</param>
        public void Reconnect(string InitialCatalogue)
        {
            // Disconnect nulls the connection but keeps s_host and the cached credentials, so
            // Connect reuses them with the new catalogue. RestoreDatabase depends on this when it
            // moves between master and the target.
            Disconnect();
            Connect(InitialCatalogue);
        }
		/// <summary>
		/// Inject a table into the database, recreating it.
		/// </summary>
		/// <param name="table">The data to move</param>
		public void InjectTable(DataTable table)
		{
			// Drops and recreates a table named after the DataTable, with spaces and apostrophes
			// removed, then copies the rows in one INSERT each. For example, a source table named
			// "My Data" becomes MyData.
			Table tab = new Table();
			tab.TableName = table.TableName.Replace(" ", "").Replace("'", "");
			try
			{
				// Any failure while dropping is swallowed so the import carries on. CreateTable
				// also ignores its own CREATE errors.
				DeleteTable(tab.TableName);
			}
			catch (Exception)
			{}
			// priIndex is an autonumber primary key. InsertRow later leaves it out of each insert
			// so the server assigns its values.
			Field f = new Field();
			f.Name = "priIndex";
			f.AutoNumber = true;
			f.Primary = true;
			f.XMLType = "number";
			f.Parent = tab;
			tab.Fields.Add("priIndex", f);
			foreach(DataColumn col in table.Columns)
			{
				f = new Field();
				f.Name = col.ColumnName;
				// The mapping is by CLR type name. Unlisted types, such as Int64 or Decimal, fall
				// to the default branch and become 255-length string columns.
				switch (col.DataType.Name)
				{
					case "String":
						f.Type = DbType.String;
						f.SystemType = System.Type.GetType("System.String");
						// A size is set only for string columns, because TypeToSql requires one
						// for string and otherwise substitutes 50.
						f.Size = "255";
						f.XMLType = "string";
						break;
					case "Int32":
						f.Type = DbType.Int32;
						f.SystemType = System.Type.GetType("System.Int32");
						f.XMLType = "number";
						break;
					case "Double":
						f.Type = DbType.Double;
						f.SystemType = System.Type.GetType("System.Double");
						f.XMLType = "decimal";
						break;
					case "Boolean":
						f.Type = DbType.Boolean;
						f.SystemType = System.Type.GetType("System.Boolean");
						f.XMLType = "boolean";
						break;
					case "DateTime":
						// DbType.Date is recorded, but the column type actually generated comes
						// from XMLType "date", which TypeToSql turns into DateTime.
						f.Type = DbType.Date;
						f.SystemType = System.Type.GetType("System.DateTime");
						f.XMLType = "date";
						break;
					default:
						f.Type = DbType.String;
						f.SystemType = System.Type.GetType("System.String");
						f.XMLType = "string";
						f.Size = "255";
						break;
				}
				// Every imported column is nullable, so rows with missing values still insert.
				f.AllowNulls = true;
				tab.Fields.Add(col.ColumnName, f);
			}
			CreateTable(tab);
			// Filling from the just-created, empty table gives dest the server's column set,
			// including priIndex. Imported rows therefore carry priIndex as DBNull, and columns
			// are matched to the source by name.
			DataTable dest = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM "+tab.TableName, DataConnection);
			da.Fill(dest);
			dest.TableName = tab.TableName;
			// Iterating DefaultView means the source's current sort and row filter decide which
			// rows are copied and in what order.
			foreach (DataRowView row in table.DefaultView)
			{
				dest.ImportRow(row.Row);
			}
			foreach (DataRow row in dest.Rows)
			{
				// Naming priIndex as the key makes InsertRow skip it, because its column type is
				// not string, and read back the identity.
				InsertRow(row,"priIndex");
			}
		}
		/// <summary>
		/// Executes a query without returning the recordset.
		/// </summary>
		/// <param name="sql">The sql to execute.</param>
		public void Execute(string sql)
		{
			// Runs the caller's text unchanged, with no parameters, on the shared connection.
			SqlCommand	command = new SqlCommand(sql,DataConnection);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Executes sql returning a single value.
		/// </summary>
		/// <param name="sql">The sql to execute.</param>
		/// <returns>The value in the in (0,0) of the query or null if no results.</returns>
		public object ReturnValue(string sql)
		{
			SqlCommand	command = new SqlCommand(sql,DataConnection);
			// ExecuteScalar returns the first column of the first row, null when there are no
			// rows, and DBNull when that cell is NULL.
			return command.ExecuteScalar();
		}
        /// <summary>
        /// Formats the value of a field in a row for use in a query.
        /// </summary>
        /// <param name="Row">The row holding the value.</param>
        /// <param name="FieldName">The name of the field.</param>
        /// <returns>The formatted value, or NULL if the field holds no value.</returns>
        public string ReturnFieldDataForQuery(DataRow Row, string FieldName)
        {
            // Picks an SqlType from the column's CLR type name and lets ReturnValueAsString
            // produce the literal. For example, an Int32 value 42 takes the default branch and
            // gives "42", and a Double 2.5 takes the Decimal branch and gives "2.5".
            object Value = Row[FieldName];
            // DBNull returns the bare word NULL. InsertRow treats this as the signal to leave the
            // column out.
            if (Value == System.DBNull.Value) return "NULL";

            // Looks up the column by index. An unknown field name would already have thrown in the
            // Row indexer above.
            Type DataType = Row.Table.Columns[Row.Table.Columns.IndexOf(FieldName)].DataType;
            SqlType Type = SqlType.String;
            switch (DataType.Name)
            {
                case "Byte[]":
                    Type = SqlType.Binary;
                    break;
                case "Array":
                    Type = SqlType.Binary;
                    break;
                case "Int64":
                    Type = SqlType.BigNumber;
                    break;
                case "String":
                    Type = SqlType.String;
                    break;
                case "DateTime":
                    Type = SqlType.Date;
                    break;
                case "Boolean":
                    // Convert.ToBoolean parses "True" and "False" text. The fallback maps 0, 1,
                    // -1, Yes and No. A value matching none is left unchanged, and
                    // ReturnValueAsString then writes 0 for anything that is not "1" or "True".
                    try
                    {
                        Value = Convert.ToBoolean(Value.ToString());
                    }
                    catch (Exception)
                    {
                        if (Value.ToString() == "0") Value = false;
                        if (Value.ToString() == "1") Value = true;
                        if (Value.ToString() == "-1") Value = true;
                        if (Value.ToString() == "Yes") Value = true;
                        if (Value.ToString() == "No") Value = false;
                        if (Value.ToString() == "True") Value = true;
                        if (Value.ToString() == "False") Value = false;
                    }
                    Type = SqlType.Boolean;
                    break;
                case "Decimal":
                    Type = SqlType.Decimal;
                    break;
                case "Double":
                    // Double and Single share the Decimal path, which reparses the text and writes
                    // it with the invariant culture.
                    Type = SqlType.Decimal;
                    break;
                case "Single":
                    Type = SqlType.Decimal;
                    break;
                default:
                    // Anything unlisted, including Int32 and Int16, is formatted through
                    // Int32.Parse, with 0 written when parsing fails.
                    Type = SqlType.Number;
                    break;
            }
            string _return = ReturnValueAsString(Value,Type);
            return _return;
        }
		/// <summary>
		/// Deletes the row.
		/// </summary>
		/// <param name="Row">The row to delete (Uses the table name and primary key value).</param>
		public void DeleteRow(DataRow Row)
		{
			string TableName = Row.Table.TableName;
			// Requires the DataTable to declare a primary key, and uses only its first column.
			string PrimaryKeyName = Row.Table.PrimaryKey[0].ColumnName;
			string PrimaryKey = Row[PrimaryKeyName].ToString();
			
			// When the module inventory flags the table as StaticData, a row whose key text equals
			// a Primary property in the Rows node is kept: the method returns without deleting.
			// For example, key 7 matches Primary "7".
			XmlNode Nodes = Managers.ModuleInventory.Node.ReturnNode("Table",TableName);
			if ((Nodes != null) && (Nodes.Properties.ContainsKey("StaticData")) && (Nodes.Properties["StaticData"].ToString() == "1"))
			{
				// We're dealing with a static table, don't empty it.
				XmlNode SystemRows = Nodes.ReturnNodeByType("Rows");
				foreach(XmlNode Node in SystemRows.Nodes)
				{
					if (Node.Properties["Primary"].ToString() == PrimaryKey) 
						return; // System data - do not delete, it's assumed the system data is correct.
				}
			}

			// The key value travels as a parameter. The table and column names are joined into the
			// text.
			SqlCommand	command = new SqlCommand("DELETE FROM "+TableName+" WHERE "+PrimaryKeyName+" = @PrimaryKey",DataConnection);
			command.Parameters.AddWithValue("@PrimaryKey", Row[PrimaryKeyName]);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts a DataRow into a specified table.
		/// </summary>
		/// <param name="Row">The row to insert.</param>
		/// <param name="PrimaryKey">The name of the primary key.</param>
		/// <returns>-1 if there was nothing to insert, otherwise the primary key of the new row.</returns>
		public int InsertRow(DataRow Row, string PrimaryKey)
		{
			// Builds a literal-valued INSERT. It includes every column except updated_timestamp,
			// the primary key (unless the key is a string or the table is static), and columns
			// whose value formats as NULL.
			string TableName = Row.Table.TableName;
			bool StaticData = false;
			bool UseAutonumber = true;
			int StaticPrimary = 0;

			// Static-data tables get an explicit key of MAX+1. For example, an existing maximum of
			// 12 gives 13. On an empty table MAX is NULL, TryParse leaves 0, and the first key is
			// 1.
			XmlNode Nodes = Managers.ModuleInventory.Node.ReturnNode("Table",TableName);
			if (Nodes != null)
			{
				if ((Nodes.Properties.ContainsKey("StaticData")) && (Nodes.Properties["StaticData"].ToString() == "1"))
				{
					// We're inserting a static record so we have to fill out the primary.
					DataTable Dt = Query("SELECT MAX("+PrimaryKey+") AS TopAuto FROM "+TableName);
					int priString = 0;
					int.TryParse(Dt.Rows[0]["TopAuto"].ToString(), out priString);
					priString++;
					StaticPrimary = priString;
					StaticData = true;
					UseAutonumber = false;
				}
			}
			// A string key is sent with the row and no @@IDENTITY lookup follows. In that case the
			// method returns StaticPrimary, which stays 0 unless the table is static.
			if ((Row.Table.Columns[PrimaryKey] != null) && (Row.Table.Columns[PrimaryKey].DataType == typeof(string))) UseAutonumber = false;

			string FieldList = "";
			string ValueList = "";
			
			for (int i=0; i<Row.Table.Columns.Count;i++)
			{
				string ColumnName = Row.Table.Columns[i].ColumnName;
				// A column passes when it is not updated_timestamp and is either not the key or
				// the key is a string. The else branch adds the key only for static tables, using
				// the computed MAX+1 value.
				if ((ColumnName != "updated_timestamp") && ((ColumnName != PrimaryKey) || (Row.Table.Columns[PrimaryKey].DataType == typeof(string))))
				{
					// The value arrives as literal SQL text, such as a quoted string, a bare
					// number, 0 or 1, or NULL.
					string Value = General.Service.ReturnFieldDataForQuery(Row, ColumnName);
					if (Value == "NULL") continue; // Timestamp is added by engine anyway and NULL is not an insertable value.
						
					if (Value != "")
					{
						FieldList = FieldList + ColumnName + ", ";
						ValueList = ValueList + Value + ", ";
					}
				}
				else
				{
					if ((ColumnName == PrimaryKey) && (StaticData))
					{
						FieldList = FieldList + ColumnName + ", ";
						ValueList = ValueList + StaticPrimary.ToString() + ", ";
					}
				}
			}
			// Nothing to insert returns -1 before any SQL is sent.
			if (FieldList.Length == 0) return -1;
			// Removes the trailing ", " left by the loop. For example, "a, b, " becomes "a, b".
			FieldList = FieldList.Substring(0,FieldList.Length-2);
			ValueList = ValueList.Substring(0,ValueList.Length-2);

			// IDENTITY_INSERT is switched on whenever the key is supplied. Its error is ignored
			// because the server rejects the command for a table without an identity column, such
			// as one with a string key.
			if (!UseAutonumber)
			{
				// Insert statically.
				String command = "set identity_insert "+Row.Table.TableName+" on";
				SqlCommand cmd = new SqlCommand(command,DataConnection);
				try 
				{
					cmd.ExecuteNonQuery();
				} 
				catch (SqlException )
				{}
			}
			String InsertQuery = "INSERT INTO "+Row.Table.TableName+" ("+FieldList+") VALUES ("+ValueList+")";
			Console.WriteLine(InsertQuery);
			SqlCommand InsertCommand = new SqlCommand(InsertQuery, DataConnection);
			try 
			{
				InsertCommand.ExecuteNonQuery(); 
			} 
			catch (Exception er)
			{
                Console.WriteLine(er.Message);
				// Insert failures are rethrown as DataException, so the identity_insert off step
				// below does not run on that path.
				throw new DataException ("The insert failed and could not be executed.",er);
			}

			if (!UseAutonumber)
			{
				// Insert statically.
				String command = "set identity_insert "+Row.Table.TableName+" off";
				SqlCommand cmd = new SqlCommand(command,DataConnection);
				try 
				{
					cmd.ExecuteNonQuery();
				} 
				catch (SqlException )
				{}
			}

			if (!UseAutonumber)
			{
				return StaticPrimary;
			}

			// Reusing the command on the same connection makes @@IDENTITY report the value from
			// this insert, or from anything the insert itself triggered that generated an
			// identity.
			InsertCommand.CommandText = "SELECT @@IDENTITY";
			int Id = Convert.ToInt32(InsertCommand.ExecuteScalar().ToString());

			return Id;

		}


		/// <summary>
		/// Inserts a DataRow into a specified table.
		/// </summary>
		/// <param name="Row">The row to insert.</param>
		/// <returns>-1 if there was nothing to insert, otherwise the primary key of the new row.</returns>
		public int InsertRow(DataRow Row)
		{
			string PrimaryKey = "";
			// A table without a declared key passes an empty name. No column is then skipped as
			// the key, and the identity is still read back.
			if (Row.Table.PrimaryKey.Length > 0) PrimaryKey = Row.Table.PrimaryKey[0].ColumnName;
			
			return InsertRow(Row,PrimaryKey);
		}

		/// <summary>
		/// Builds UPDATE ... SET col = literal for every column except updated_timestamp and the
		/// key, and finds the row by the literal form of the key value. Rows found in the
		/// inventory's static data only update fields marked AllowOverride.
		/// </summary>
		public int SaveRow(DataRow Row, string TableName, string PrimaryKey)
		{
			string Table = TableName;
			bool Static = false;
			string FieldList = "";
			XmlNode StaticNode = null;

			// The key is formatted like any other value, so a string key becomes a quoted literal
			// and a DBNull key becomes NULL. The WHERE clause then matches no rows, since "= NULL"
			// is never true.
			string Primary = General.Service.ReturnFieldDataForQuery(Row,PrimaryKey);
			
			if (Table != "")
			{
				XmlNode Nodes = Managers.ModuleInventory.Node.ReturnNode("Table",Table);
				// A row counts as static when the table is flagged StaticData and a Rows child has
				// a Primary property equal to the formatted key text.
				if ((Nodes != null) && (Nodes.Properties.ContainsKey("StaticData")) && (Nodes.Properties["StaticData"].ToString() == "1"))
				{
					// We're dealing with a static table, don't save over static data.
					XmlNode SystemRows = Nodes.ReturnNodeByType("Rows");
					if (SystemRows != null) {
						foreach(XmlNode Node in SystemRows.Nodes)
						{
							if (Node.Properties["Primary"].ToString() == Primary) 
							{
								StaticNode = Node;
								Static = true; 
								break;
							}
						}
					}
				}
			}
			
			for (int i=0; i<Row.Table.Columns.Count;i++)
			{
				string ColumnName = Row.Table.Columns[i].ColumnName;
				XmlNode FieldNode = null;
				if (Static == true)
				{
					// The inventory Field node is looked up only for static rows. It decides per
					// column whether an override is allowed.
					FieldNode = StaticNode.ReturnNode("Field",ColumnName);
				}

				if (ColumnName == "updated_timestamp") continue;
				if (ColumnName != PrimaryKey)
				{
					if (Static == false)
					{
						FieldList = FieldList + ColumnName + " = " + General.Service.ReturnFieldDataForQuery(Row,ColumnName) + ", ";
					} else {
						// For a static row, a column is written only when its inventory node has
						// AllowOverride "1". Otherwise the stored value is kept.
						if ((FieldNode != null) && (FieldNode.Properties.ContainsKey("AllowOverride")) && (FieldNode.Properties["AllowOverride"].ToString() == "1"))
						{
							// This is a static record, but we're allowing data over-rides in this specific instance.
							FieldList = FieldList + ColumnName + " = " + General.Service.ReturnFieldDataForQuery(Row,ColumnName) + ", ";
						}
					}
				}
			}
			
			// If nothing's actually being done then exit.
			if (FieldList != "")
			{
				// Trims the trailing ", ". When no column qualifies, no statement is sent at all.
				FieldList = FieldList.Substring(0,FieldList.Length-2);
				string sql = "UPDATE "+Table+" SET "+FieldList+" WHERE "+PrimaryKey+" = "+Primary;
				Console.WriteLine(sql);
				SqlCommand	command = new SqlCommand(sql,DataConnection);
				try
				{
					command.ExecuteNonQuery();
				}
				catch (Exception er)
				{
					throw new DataException ("The update failed and could not be executed.",er);
				}
			}
			// -1 is returned whether or not an update ran.
			return -1;
		}

		/// <summary>
		/// Save an updated row into the database. The row must contain valid primary key data.
		/// Save will only save to the table and primary key specified by the row, if changes 
		/// need to be made to circumvent that then use the overloaded version of the method.
		/// </summary>
		/// <param name="Row">The row to save to the database.</param>
		/// <returns>Always -1.</returns>
		public int SaveRow(DataRow Row)
		{
			string Table = Row.Table.TableName;
			// Requires the DataTable to declare a primary key, and uses its first column.
			string PrimaryKey = Row.Table.PrimaryKey[0].ColumnName;

			return SaveRow(Row,Table,PrimaryKey);
		}

		/// <summary>
		/// Executes a command and returns a DataSet.
		/// </summary>
		/// <param name="queryString">The sql string.</param>
		/// <returns>The DataSet from the query.</returns>
		public DataSet QuerySet(string queryString) 
		{
			// Errors from Fill are printed instead of thrown, so callers get whatever was filled
			// before the failure.
			SqlDataAdapter da = new SqlDataAdapter(queryString, DataConnection);
			DataSet dataSet = new DataSet();

			Console.WriteLine(queryString);
			try 
			{
				da.Fill(dataSet);
			}
			catch (Exception e)
			{ 
				Console.WriteLine(e.Message);
			}
			Console.WriteLine(dataSet.Tables[0].Rows.Count + " rows returned.");
			return dataSet;
		}

		/// <summary>
		/// Executes a command and returns a DataTable.
		/// </summary>
		/// <param name="queryString">The sql string.</param>
		/// <returns>The DataTable from the query.</returns>
		public DataTable Query(string queryString) 
		{
			// Errors from Fill are printed and swallowed, so a failing query hands back an empty
			// table. ReconcileTableData treats an empty result as no existing row.
			SqlDataAdapter da = new SqlDataAdapter(queryString, DataConnection);
			DataTable dataTable = new DataTable();
			
			Console.WriteLine(queryString);
			try 
			{
				da.Fill(dataTable);
			}
			catch (Exception e)
			{ 
				Console.WriteLine(e.Message);
			}
			Console.WriteLine(dataTable.Rows.Count + " rows returned.");
			return dataTable;
		}

        /// <summary>
        /// Executes a command and returns a DataTable with schema information.
        /// </summary>
        /// <param name="queryString">The sql string.</param>
        /// <returns>The DataTable from the query.</returns>
        public DataTable Schema(string queryString)
        {
            // FillSchema with SchemaType.Source returns the columns, keys and constraints as the
            // server describes them, and no rows.
            SqlDataAdapter da = new SqlDataAdapter(queryString, DataConnection);
            DataTable dataTable = new DataTable();

            Console.WriteLine(queryString);
            try
            {
                da.FillSchema(dataTable, SchemaType.Source);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return dataTable;
        }
		
        /// <summary>
        /// Fills an existing DataTable
        /// </summary>
        /// <param name="queryString">The select statement.</param>
        /// <param name="destTable">The table to fill.</param>
		public void Fill(string queryString, DataTable destTable)
		{
			// Appends into the caller's table. Existing rows and columns are kept and matched by
			// name, and rows whose primary key matches, if destTable declares one, are refreshed
			// instead of added.
			SqlDataAdapter da = new SqlDataAdapter(queryString, DataConnection);

			Console.WriteLine(queryString);
			try
			{
				da.Fill(destTable);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			Console.WriteLine(destTable.Rows.Count + " rows returned.");
		}

		public void Update(DataRow row, ArrayList fieldMappings) 
		{
			DataTable table = row.Table;
			string fieldList = "";
			
			if (fieldMappings == null) return;

			SqlCommand command = new SqlCommand();
			foreach(DataColumn col in table.Columns)
			{
				if (fieldMappings.Contains(col.ColumnName))
				{
					string parameterName = "@p" + command.Parameters.Count;
					fieldList += col.ColumnName + " = " + parameterName + ",";
					// Values are passed as their ToString text, so DBNull becomes an empty string
					// and the server converts the text to each column's type.
					command.Parameters.AddWithValue(parameterName, row[col].ToString());
				}
			}

			if (fieldList.Length == 0) return;
			// Removes the single trailing comma.
			fieldList = fieldList.Substring(0, fieldList.Length - 1);

			fieldList = "UPDATE " + table.TableName + " SET " + fieldList 
				+ " WHERE id = @id";
			// Requires an id column on the row. The @id parameter keeps the value's own type
			// rather than its text.
			command.Parameters.AddWithValue("@id", row["id"]);
			Console.WriteLine(fieldList);
			command.CommandText = fieldList;
			command.Connection = DataConnection;
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Works like Update but for inserts, and returns the new identity. It returns 0 when the
		/// mappings are null or match no column.
		/// </summary>
		public int Insert(DataRow row, ArrayList fieldMappings)
		{
			DataTable table  = row.Table;
			string fieldList = "";
			string valueList = "";

			if (fieldMappings == null) return 0;
			
			SqlCommand command = new SqlCommand();
			foreach(DataColumn col in table.Columns)
			{
				if (fieldMappings.Contains(col.ColumnName))
				{
					string parameterName = "@p" + command.Parameters.Count;
					fieldList += col.ColumnName + ",";
					valueList += parameterName + ",";
					command.Parameters.AddWithValue(parameterName, row[col].ToString());
				}
			}

            if (fieldList.Length == 0) return 0;

            fieldList = fieldList.Substring(0, fieldList.Length - 1);
			valueList = valueList.Substring(0, valueList.Length - 1);
			
			String sql = "INSERT INTO "+table.TableName+" ("+fieldList+") VALUES ("+valueList+")";
			Console.WriteLine(sql);
			command.CommandText = sql;
			command.Connection = DataConnection;
			command.ExecuteNonQuery();

            sql = "SELECT @@IDENTITY";
            command.CommandText = sql;
            // The same command and connection run the identity query, so @@IDENTITY reflects the
            // insert just made.
            command.Parameters.Clear();
            return Convert.ToInt32(command.ExecuteScalar());
		}

        public void Insert(DataTable dataSet)
		{
		}

        /// <summary>
        /// Converts a value to a string for an SQL firendly format.
        /// </summary>
        /// <param name="Value">The value to convert.</param>
        /// <param name="Type">The type of conversion.</param>
		public string ReturnValueAsString(object Value, SqlType Type)
		{
            // Produces literal SQL text by type. Numeric parse failures fall back to 0, so "abc"
            // as Number yields "0".
            string ValueList = "";
			switch (Type)
			{
                case SqlType.Binary:
                    // Binary requires a byte[]. The hex text from DataManager.ByteArrayToHexString
                    // follows a 0x prefix.
                    ValueList = "0x" + DataManager.ByteArrayToHexString((byte[])Value);
                    break;
				case SqlType.String:
                    if (Value == null)
                    {
                        // A null string becomes an empty quoted literal ''.
                        ValueList = "''";
                    }
                    else
                    {
                        ValueList = "'" + General.Service.QuoteString(Value.ToString()) + "'";
                    }
					break;
                case SqlType.BigNumber:
                    // BigNumber parses to Int64, so values beyond the Int32 range, such as
                    // 12345678901, keep their digits.
                    long biVal = 0;
                    try
                    {
                        biVal = Int64.Parse(Value.ToString());
                    }
                    catch (Exception){}
                    ValueList = biVal.ToString();
                    break;
				case SqlType.Number:
                    int val = 0;
                    try
                    {
                        // Int32.Parse rejects "3.5" and values beyond the Int32 range, and those
                        // cases write 0.
                        val = Int32.Parse(Value.ToString());
                    }
                    catch (Exception){}
					ValueList = val.ToString();
					break;
                case SqlType.Decimal:
                    double dec = 0;
                    try
                    {
                        // NumberStyles.Any with the current culture accepts its separators and
                        // currency symbols. The output uses the invariant culture, so the decimal
                        // mark is a point; in a comma-decimal culture, "2,5" is written as 2.5.
                        dec = Double.Parse(Value.ToString(),System.Globalization.NumberStyles.Any);
                    }
                    catch (Exception){}
                    ValueList = dec.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
				case SqlType.Boolean:
                    // Null and DBNull become false. Only "1" and "True" give 1, so text such as
                    // "-1" or "Yes" passed directly gives 0; ReturnFieldDataForQuery converts
                    // those forms to bool first.
                    if (Value == null || Value == System.DBNull.Value) Value = false;
					bool Val = Value.ToString() == "1" || Value.ToString() == "True";
					ValueList = "1";
					if (!Val) ValueList = "0";
					break;
				case SqlType.Date:
					try 
					{
						// A value that parses equal to the current culture's reading of 01/01/1900
						// becomes NULL, and text that does not parse becomes Null. Any other value
						// is quoted from its own text with slashes turned into dashes, leaving the
						// day-first reading to SET DATEFORMAT dmy.
						DateTime dt = Convert.ToDateTime(Value.ToString());
						if(dt.CompareTo(DateTime.Parse("01/01/1900"))==0)
						{
                            ValueList = "NULL";
						}
						else
						{
                            ValueList = "'" + Value.ToString().Replace("/", "-") + "'";
						}
					}
					catch (Exception)
					{
                        ValueList = "Null";
					}
					// Compares the value's text form with "01/01/0001 00:00:00". This matches
					// DateTime.MinValue only where ToString produces exactly that text, and then
					// the literal is Null.
					if(Value.ToString() == "01/01/0001 00:00:00")
					{
						ValueList = "Null";
					}
					break;
			}
			return ValueList;
		}

		/// <summary>
		/// Builds a WHERE fragment. GreaterThan and LessThan produce the inclusive &gt;= and &lt;=.
		/// The LIKE cases ignore ValueStr and wrap the quoted raw text in % wildcards. For example,
		/// field Name with value "ab" under LikeB gives Name LIKE 'ab%'. An unlisted expression
		/// returns an empty string.
		/// </summary>
		public string ReturnExpressionAsString(string FieldName, object Value, SqlExpression exp,SqlType Type)
		{
			string Expression = "";
			string Sym = "";
			string ValueStr = ReturnValueAsString(Value,Type);
			
			switch (exp)
			{
				case SqlExpression.Equals:
					Sym = "=";
					Expression = FieldName + " " + Sym + " " + ValueStr;
					break;
				case SqlExpression.GreaterThan:
					Sym = ">=";
					Expression = FieldName + " " + Sym + " " + ValueStr;
					break;
				case SqlExpression.LessThan:
					Sym = "<=";
					Expression = FieldName + " " + Sym + " " + ValueStr;
					break;
				case SqlExpression.Like:
					Sym = "LIKE";
                    Expression = FieldName + " LIKE '%" + General.Service.QuoteString(Value.ToString()) + "%'";
					break;
                case SqlExpression.LikeB:
                    Sym = "LIKE";
                    Expression = FieldName + " LIKE '" + General.Service.QuoteString(Value.ToString()) + "%'";
                    break;
                case SqlExpression.LikeE:
                    Sym = "LIKE";
                    Expression = FieldName + " LIKE '%" + General.Service.QuoteString(Value.ToString()) + "'";
					break;
				case SqlExpression.NotEquals:
					Sym = "<>";
					Expression = FieldName + " " + Sym + " " + ValueStr;
					break;
			}
			return Expression;
		}

        /// <summary>
        /// Creates one index per column name, named Index_&lt;table&gt;_&lt;column&gt;; for
        /// example, tblA and Code give Index_tblA_Code ON tblA (Code). Each failure, such as an
        /// index that already exists, is ignored so the remaining indexes are still attempted.
        /// </summary>
        public void CreateIndices(string TableName, ArrayList RequiredIndices)
        {
            foreach (string Index in RequiredIndices)
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendFormat("CREATE INDEX Index_{0}_{1} ON {0} ({1})", TableName, Index);
                SqlCommand scIndex = new SqlCommand(Sql.ToString(), DataConnection);
                try
                {
                    scIndex.ExecuteNonQuery();
                }
                catch (Exception){}
            }
          }
        /// <summary>
        /// Creates a new table based upon the table object passed in.
        /// </summary>
        public void CreateTable(Table Table)
        {
			// Debug.Assert fires only in debug builds. The explicit check below throws in every
			// build.
			Debug.Assert((Table.Fields.Count > 0),"Table.Fields.Count > 0");
            if (!(Table.Fields.Count > 0)) throw new DataException("Can't create table " + Table.TableName + ". Contains no fields.");

            String tableName = Table.TableName;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("CREATE TABLE {0} (", tableName);

            // When the module inventory defines this table, columns follow the order of the
            // inventory's Field nodes and are looked up in Table.Fields by each node's name.
            // Otherwise the Fields dictionary is enumerated.
            XmlNode tables = Managers.ModuleInventory.Node.ReturnNode("Tables","Tables");
            XmlNode TableXml = tables.ReturnNode("Table", tableName);
            bool first = true;
            ArrayList IndexList = new ArrayList(8);
            if (TableXml != null)
            {
                foreach (XmlNode node in TableXml.Nodes)
                {
                    if (node.Type != "Field") continue;
                    Field fld = ((Field)Table.Fields[node.Name]);
                    if (fld.Index)
                    {
                        IndexList.Add(fld.Name);
                    }
                    // The first column gets no leading comma, and each later one is preceded by a
                    // comma.
                    sb.AppendFormat("{0}{1} {2}", first ? "" : ",", fld.Name, GenerateFieldType(fld));
                    first = false;
                }
            }
            else
            {
                IDictionaryEnumerator enumerator = Table.Fields.GetEnumerator();
			    while(enumerator.MoveNext())
			    {
				    Field fld = ((Field)enumerator.Value);
                    if (fld.Index)
                    {
                        IndexList.Add(fld.Name);
                    }
                    sb.AppendFormat("{0}{1} {2}", first ? "" : ",", fld.Name, GenerateFieldType(fld));
				    first = false;
			    }
            }
		    sb.Append(");");
            SqlCommand scCreate = new SqlCommand(sb.ToString(), DataConnection);
            try
            {
			    // CREATE TABLE errors are ignored, so an existing table is left as it is, and
			    // indexes are still attempted.
			    scCreate.ExecuteNonQuery();
            }
            catch (Exception){}

            // Create Indices
            CreateIndices(Table.TableName, IndexList);
        }

        /// <summary>
        /// Deletes a table.
        /// </summary>
        /// <param name="TableName">The table to delete.</param>
        public void DeleteTable(string TableName)
        {
            // Drops only when TableExists can select from the table. Errors from the DROP itself
            // are wrapped in a DataException naming the table.
            if (TableExists(TableName))
            {
                String sql = "DROP TABLE " + TableName;
                SqlCommand command = new SqlCommand(sql, DataConnection);
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new DataException("Unable to 'DROP TABLE " + TableName + "'",e);
                }
            }
        }

		public string GenerateFieldType(Field Field)
		{
            return GenerateFieldType(Field,false);
		}

        /// <summary>
        /// Produces column definition text: the type, an optional DEFAULT, IDENTITY, NULL or NOT
        /// NULL, and then an inline constraint named &lt;table&gt;_&lt;field&gt;_pk. For example,
        /// an autonumber, primary, non-nullable number field Id in table T gives "Int IDENTITY NOT
        /// NULL CONSTRAINT T_Id_pk PRIMARY KEY".
        /// </summary>
        public string GenerateFieldType(Field Field, bool separateDefaults)
        {
            StringBuilder sb = new StringBuilder();
            string type = TypeToSql(Field);
            string auto = Field.AutoNumber ? " IDENTITY" : "";
            string primary = Field.Primary ? " CONSTRAINT " + Field.Parent.TableName + "_" + Field.Name + "_pk PRIMARY KEY" : "";
            string nulls = Field.AllowNulls ? " NULL" : " NOT NULL";

            // Defaults on string and date fields are wrapped in single quotes, so default abc on a
            // string field gives DEFAULT 'abc'.
            bool quotes = (Field.XMLType == "string" || Field.XMLType == "date") ? true : false;
            string df = "";

            if (!separateDefaults && Field.Default != null && Field.Default != "")
            {
                df = " DEFAULT " + (quotes ? "'" : "") + Field.Default + (quotes ? "'" : "");
            }

            sb.AppendFormat("{0}{1}{2}{3}{4}", type, df, auto, nulls, primary);

            // With separateDefaults, the default is appended after a semicolon as its own ALTER
            // TABLE ... ADD CONSTRAINT <table>_<field>_default statement, without quotes.
            // AlterField uses this because ALTER COLUMN cannot carry a DEFAULT.
            if (separateDefaults && Field.Default != null && Field.Default != "")
            {
                sb.AppendFormat(";ALTER TABLE {0} ADD CONSTRAINT {0}_{1}_default DEFAULT {2} FOR {1}", 
                    Field.Parent.TableName, Field.Name, Field.Default);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Creates a new field.
        /// </summary>
        /// <param name="Field">The field to create.</param>
        public void CreateField(Field Field)
        {
            StringBuilder sb = new StringBuilder();
            // Adds the column. Errors, such as an existing column, are ignored, and an index is
            // then created if the field requests one.
            sb.AppendFormat("ALTER TABLE {0} ADD {1} {2}", Field.Parent.TableName, Field.Name, GenerateFieldType(Field));

            SqlCommand scCreate = new SqlCommand(sb.ToString(), DataConnection);
            try
            {
                scCreate.ExecuteNonQuery();
            }
            catch (Exception) { }

            // Create index
            if (Field.Index)
            {
                ArrayList Indices = new ArrayList(1);
                Indices.Add(Field.Name);
                CreateIndices(Field.Parent.TableName, Indices);
            }
        }
        /// <summary>
        /// Removes all indices from a field in preparation for updating it.
        /// </summary>
        /// <param name="Field">The field to remove indices from.</param>
        public void DropIndices(Field Field)
        {
            StringBuilder sb = new StringBuilder();
            // Looks up the names of the indexes that contain this column on a user table, using
            // the older system tables and excluding names that match the '_WA%' pattern.
            sb.AppendFormat(@"SELECT d.name AS TableName, a.name AS IndexName, b.name AS FieldName 
								FROM sysindexkeys c, sysindexes a, syscolumns b, sysobjects d 
								WHERE c.indid = a.indid AND c.colid=b.colid 
								AND a.id = d.id AND b.id = d.id AND d.xtype = 'U' 
								AND c.id = d.id AND a.name NOT LIKE '_WA%' 
								AND d.name = '{0}' AND b.Name = '{1}'"
                    ,Field.Parent.TableName, Field.Name);

            SqlCommand scFindIndices = new SqlCommand(sb.ToString(), DataConnection);
            ArrayList Indices = new ArrayList(4);
            try
            {
                // Lookup failures are ignored and give an empty list. The reader is closed before
                // the same command is reused for the DROP statements, because the connection
                // allows only one open reader.
                SqlDataReader reader = scFindIndices.ExecuteReader();
                while (reader.Read())
                {
                    Indices.Add(reader["IndexName"]);
                }
                reader.Close();
            }
            catch (Exception) { }

            foreach (string Index in Indices)
            {
                sb = new StringBuilder();
                // Uses the table.index form of DROP INDEX. Any failure is thrown together with the
                // SQL text.
                sb.AppendFormat("DROP INDEX {0}.{1}", Field.Parent.TableName, Index);
                scFindIndices.CommandText = sb.ToString();
                try
                {
                    scFindIndices.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new DataException("Could not drop index for " + Field.Name + ".\r\nSql = \r\n\r\n" + sb.ToString(), e);
                }
            }
        }

        /// <summary>
        /// Removes the constraints so a field can be updated.
        /// </summary>
        /// <param name="Field">The field to remove constraints on.</param>
        public void DropConstraints(Field Field)
        {
            StringBuilder sb = new StringBuilder();

            // Finds default constraints (xtype 'D') owned by the current user on this column.
            // AlterField calls this first so the column has no bound default when ALTER COLUMN
            // runs.
            sb.AppendFormat(@"SELECT c_obj.name AS CONSTRAINT_NAME
								FROM sysobjects c_obj INNER JOIN
								syscomments com ON c_obj.id = com.id INNER JOIN
								sysobjects t_obj ON c_obj.parent_obj = t_obj.id INNER JOIN
								sysconstraints con ON c_obj.id = con.constid INNER JOIN
								syscolumns col ON t_obj.id = col.id AND con.colid = col.colid
								WHERE (c_obj.uid = USER_ID()) AND (c_obj.xtype = 'D') AND t_obj.name = '{0}' AND col.name = '{1}'"
                    ,Field.Parent.TableName, Field.Name);

            SqlCommand scFindIndices = new SqlCommand(sb.ToString(), DataConnection);
            ArrayList Constraints = new ArrayList(4);
            try
            {
                SqlDataReader reader = scFindIndices.ExecuteReader();
                while (reader.Read())
                {
                    Constraints.Add(reader["CONSTRAINT_NAME"]);
                }
                reader.Close();
            }
            catch (Exception) { }

            foreach (string Index in Constraints)
            {
                sb = new StringBuilder();
                sb.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1}", Field.Parent.TableName, Index);
                scFindIndices.CommandText = sb.ToString();
                try
                {
                    scFindIndices.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    if (TableExists(Managers.LogManager.LogTable))
                    {
                    }
                    // A failed drop is thrown together with the SQL text, so later constraints in
                    // the list are not attempted.
                    throw new DataException("Could not drop constraint for " + Field.Name + ".\r\nSql = \r\n\r\n" + sb.ToString(), e);
                }
            }
        }

        /// <summary>
        /// Deletes a field.
        /// </summary>
        /// <param name="Field">The field to delete.</param>
        public void DeleteField(Field Field)
        {
        }

        public void AlterField(Field To)
        {
            StringBuilder sb = new StringBuilder();
            // The statement text is built before DropConstraints runs. With separateDefaults, a
            // trailing ALTER TABLE in the same batch re-adds the default. Errors are ignored, so a
            // rejected change leaves the column as it was.
            sb.AppendFormat("ALTER TABLE {0} ALTER COLUMN {1} {2}",To.Parent.TableName, To.Name, GenerateFieldType(To,true));

            DropConstraints(To);

            SqlCommand scCreate = new SqlCommand(sb.ToString(), DataConnection);
            try
            {
                scCreate.ExecuteNonQuery();
            }
            catch (Exception){}
        }

        /// <summary>
        /// Tests to see if an implicit type 
        /// conversion is allowed on the data.
        /// </summary>
        /// <param name="To">The field to test with.</param>
        /// <returns>True or False.</returns>
        public bool ImplicitConversionAllowed(Field To)
        {
            StringBuilder sb = new StringBuilder();
            // Casts every row's value of the column to the target type. A conversion error on any
            // row makes this return false.
            sb.AppendFormat("SELECT CAST( {0} AS {1} ) FROM {2}", To.Name, TypeToSql(To), To.Parent.TableName);

            SqlCommand scCreate = new SqlCommand(sb.ToString(), DataConnection);
            try
            {
                scCreate.ExecuteNonQuery();
                return true;
            }
            catch (Exception) { return false; }
        }
        /// <summary>
        /// Reconciles the generic tada in a table based upon the element handed in.
        /// </summary>
        /// <param name="Table">The table to manipulate.</param>
        /// <param name="Row">The row of data to consume.</param>
        public void ReconcileTableData(Table Table, XmlNode Row)
        {
            StringBuilder sb = new StringBuilder();
            // Inserts the inventory row only when no row with its Primary value exists; existing
            // rows are left untouched. The key is compared and inserted as quoted text, and the
            // server converts it to the key column's type.
            sb.AppendFormat("SELECT * FROM {0} WHERE {1} = '{2}'", Table.TableName, Table.PrimaryKey, Row.Properties["Primary"].ToString());

            DataTable dt = Query(sb.ToString());
            if (dt.Rows.Count == 0)
            {
                // Insert the fucker
                StringBuilder Fields = new StringBuilder();
                StringBuilder Values = new StringBuilder();

                Fields.Append(Table.PrimaryKey);
                Values.Append("'" + Row.Properties["Primary"].ToString() + "'");
                string Type;
                SqlType Val;
                string _Value;
                foreach (XmlNode Node in Row.Nodes)
                {
                    // Each field's SQL type comes from the Type property of the table's Field node
                    // in the inventory. Types not listed in the switch stay Number.
                    Type = Managers.ModuleInventory.Node.ReturnNode("Table",Table.TableName).ReturnNode("Field",Node.Properties["Name"].ToString()).Properties["Type"].ToString();
                    Val = SqlType.Number;
                    switch (Type)
                    {
                        case "string":
                            Val = SqlType.String;
                            break;
                        case "date":
                            Val = SqlType.Date;
                            break;
                        case "boolean":
                            Val = SqlType.Boolean;
                            break;
                        case "number":
                            Val = SqlType.Number;
                            break;
                        case "bignumber":
                            Val = SqlType.BigNumber;
                            break;
                        case "decimal":
                            Val = SqlType.Decimal;
                            break;
                    }
                    // Values are formatted from their text, so a boolean "1" becomes 1 and a date
                    // value follows the date rules of ReturnValueAsString.
                    _Value = ReturnValueAsString(Node.Properties["Value"].ToString(), Val);
                    Fields.AppendFormat(",{0}", Node.Properties["Name"].ToString());
                    Values.AppendFormat(",{0}", _Value);
                }
                sb = new StringBuilder();
                sb.AppendFormat("INSERT INTO {0} ({1}) VALUES({2})", Table.TableName, Fields.ToString(), Values.ToString());
                Execute(sb.ToString());
            }
        }

        /// <summary>
        /// Makes changes to the field in the database if the field that was found does not match 
        /// the field details that are known to exist.
        /// </summary>
        /// <param name="From">The old field.</param>
        /// <param name="To">The new field.</param>
        public void ReconcileField(Field From, Field To)
        {
            // A type change rebuilds the column when ClearOnConvert is set. Otherwise it alters
            // the column in place when every existing value casts, and leaves it alone if not.
            // With the same type, only a size difference, such as 50 to 100, triggers AlterField.
            // Sizes are compared as strings, so null and "" count as different.
            if (From.XMLType != To.XMLType)
            {
                // The type has changed, if we're allowed to change it programatically by just deleting the data then
                // do so, otherwise we need to see if an implicit conversion is allowed, if so change it in place, 
                // otherwise there's not much we can do.
                if (To.ClearOnConvert)
                {
                    DeleteField(To);
                    CreateField(To);
                }
                else if (ImplicitConversionAllowed(To))
                {
                    AlterField(To);
                }
            }
            else
            {
                if (From.Size != To.Size)
                {
                    AlterField(To);
                }
            }
        }

        /// <summary>
        /// Determines whether a field exists or not.
        /// </summary>
        /// <param name="Field">The Field to search for.</param>
        /// <returns>True if found otherwise false.</returns>
        public bool FieldExists(Field Field)
        {
            // Existence is inferred from whether selecting the column succeeds. Any error,
            // including a missing table or a connection failure, counts as absent.
            String sql = "SELECT TOP 1 " + Field.Name + " FROM " + Field.Parent.TableName;
            SqlCommand command = new SqlCommand(sql, DataConnection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether a field exists or not.
        /// </summary>
        /// <param name="Table">The table to search in.</param>
        /// <param name="Field">The Field to search for.</param>
        /// <returns>True if found otherwise false.</returns>
        public bool FieldExists(string Table, string Field)
        {
            // Same inference as the Field overload, taking the table and column names as plain
            // strings.
            String sql = "SELECT TOP 1 " + Field + " FROM " + Table;
            SqlCommand command = new SqlCommand(sql, DataConnection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether a table exists or not.
        /// </summary>
        /// <param name="TableName">The table to search for.</param>
        /// <returns>True if found otherwise false.</returns>
        public bool TableExists(string TableName)
        {
            // Any error from the select, not only a missing table, makes this return false.
            String sql = "SELECT TOP 1 * FROM " + TableName;
            SqlCommand command = new SqlCommand(sql, DataConnection);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a list of the tables.
        /// </summary>
        /// <returns>ArrayList containing the table names (strings).</returns>
        public ArrayList ReturnTableList()
        {
            // Lists the base tables from INFORMATION_SCHEMA and keeps only names that start with
            // "tbl"; StartsWith here is case-sensitive. Fill errors are printed and give an empty
            // list.
            String sql = "SELECT * FROM Information_Schema.Tables WHERE Table_Type = 'Base Table'";

            SqlDataAdapter ad = new SqlDataAdapter(sql, DataConnection);
            DataTable dtTables = new DataTable();
            ArrayList Tables = new ArrayList();
            
            try
            {
                ad.Fill(dtTables);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            foreach (DataRow row in dtTables.Rows)
            {
                string TableName = row["TABLE_NAME"].ToString();
                if (TableName.StartsWith("tbl"))
                {
                    Tables.Add(TableName);
                }
            }
            return Tables;
        }

        /// <summary>
        /// Returns the fields of a table with the infomation that's contained in the DB.
        /// Must not be called before table has been created.
        /// </summary>
        public ArrayList ReturnFieldList(Table Table)
        {
            // Builds Field objects from INFORMATION_SCHEMA.COLUMNS for comparison with the defined
            // fields. Only name, size and XMLType are filled in.
            String sql = "SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH FROM Information_Schema.Columns WHERE Table_Name = '" + Table.TableName + "'";
           
            SqlDataAdapter ad = new SqlDataAdapter(sql, DataConnection);
            DataTable dtTables = new DataTable();
            ArrayList Fields = new ArrayList();
            try
            {
                ad.Fill(dtTables);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            foreach (DataRow row in dtTables.Rows)
            {
                
                Field _field = new Field();
                _field.Parent = Table;
                _field.Name = row["COLUMN_NAME"].ToString();
                // CHARACTER_MAXIMUM_LENGTH is NULL for non-character types, so only character
                // columns get a size.
                if (row["CHARACTER_MAXIMUM_LENGTH"] != null && row["CHARACTER_MAXIMUM_LENGTH"] != System.DBNull.Value)
                {
                    _field.Size = row["CHARACTER_MAXIMUM_LENGTH"].ToString();
                    if (_field.Size == "1073741823") // Null or max length
                    {
                        _field.Size = null;
                    }
                }
                else // Null or max length
                {
                    _field.Size = null;
                }
                // Server types that SqlToType does not map give a null XMLType.
                _field.XMLType = this.SqlToType(row["DATA_TYPE"].ToString());
                Fields.Add(_field);
            }
            return Fields;
        }

        private string SqlToType(string dbType)
        {
            // The reverse of TypeToSql for the types this class creates. Both Decimal (18,4) and
            // Decimal (18,2) read back as "decimal", and image columns, which TypeToSql emits for
            // binary, fall through to null.
            dbType = dbType.ToLower();
            switch (dbType)
            {
                case "timestamp":
                    return "tstamp";
                case "binary":
                    return "binary";
                case "nvarchar":
                    return "string";
                case "int":
                    return "number";
                case "bigint":
                    return "bignumber";
                case "bit":
                    return "boolean";
                case "datetime":
                    return "date";
                case "decimal":
                    return "decimal";
                case "ntext":
                    return "memo";
            }
            return null;
        }

        /// <summary>
        /// Converts field type (in OmegaXML) to an SQL format type.
        /// </summary>
        /// <param name="Field">The Field to convert.</param>
        /// <returns>An SQL Format type.</returns>
		private string TypeToSql(Field Field)
		{
            // A string field without a size trips the assert in debug builds and is then given
            // size 50, which changes the Field passed in. For example, Size "255" gives
            // NVarChar(255). Unknown XMLTypes return empty text.
            Debug.Assert((Field.XMLType != "string") || (Field.Size != null && Field.Size != ""), 
                "(Field.XMLType != \"string\") || (Field.Size !=null && Field.Size!='')",
                "This field is a text type but it has no size");
			if ((Field.XMLType == "string") && ((Field.Size == null)||(Field.Size == "")))
			{
				Field.Size = "50";
			}

			switch(Field.XMLType)
			{
				case "tstamp":
					return "timestamp";
				case "binary":
					return "image";
				case "string": 
					return "NVarChar("+Field.Size+")"; 
				case "number": 
					return "Int"; 
                case "bignumber":
                    return "bigint"; 
				case "decimal":
					return "Decimal (18,4)";
				case "money":
					return "Decimal (18,2)"; 
				case "boolean":
					return "Bit"; 
				case "date": 
					return "DateTime"; 
				case "memo":
					return "ntext";
			}

			return "";
		}

        /// <summary>
        /// Converts an Boolean Type into an SQL representation (ie. AND)
        /// </summary>
        public string SqlBooleanTypeToString(SqlBooleanType Type)
        {
            // NOT is written as AND NOT so it can follow a preceding condition. Unlisted values
            // give an empty string.
            switch (Type)
            {
                case SqlBooleanType.AND:
                    return "AND";
                case SqlBooleanType.OR:
                    return "OR";
                case SqlBooleanType.NOT:
                    return "AND NOT";
            }
            return "";
        }

        /// <summary>
        /// Setting Server to null makes the next Connect reread every setting. Otherwise these
        /// setters change what the next Connect uses, without reconnecting.
        /// </summary>
        public string Server
        {
            get
            {
                return s_host;
            }
            set
            {
                s_host = value;
            }
        }

        public string Username
        {
            get
            {
                return s_username;
            }
            set
            {
                s_username = value;
            }
        }

        public string Password
        {
            get
            {
                return s_password;
            }
            set
            {
                s_password = value;
            }
        }

        /// <summary>
        /// Only the recorded catalogue name. BackupDatabase and RestoreDatabase use it as their
        /// target.
        /// </summary>
        public string Database
        {
            get
            {
                return s_database;
            }
            set
            {
                s_database = value;
            }
        }

        /// <summary>
        /// Registers a disk dump device under a fixed logical name, dropping any existing one
        /// first. Returns false on any error.
        /// </summary>
        private bool AddDevice(string FileName)
        {
            RemoveDevice();
            String sql = "EXEC sp_addumpdevice 'disk', 'OmegaBackup', '" + FileName + "'";

            SqlCommand command = new SqlCommand(sql, DataConnection);
            try
            {
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        private bool RemoveDevice()
        {
            // Drops the fixed-name dump device. Returns false when it is missing or the drop
            // fails.
            String sql = "EXEC sp_dropdevice 'OmegaBackup'";

            SqlCommand command = new SqlCommand(sql, DataConnection);
            try
            {
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Determines if there are existing threads open to 
        /// the database and kills them so a backup can be performed. 
        /// Requires that the connection is already set to the mater database.
        /// </summary>
        /// <param name="DatabaseName">The database to quiesce.</param>
        public void KillOmegaDBThreads(string DatabaseName)
        {
            // sp_who lists the server's sessions. Each one whose dbname equals the target,
            // ignoring case, is killed, and individual failures are printed. If sp_who itself
            // fails, nothing is killed.
            String sql = "EXEC sp_who";

            SqlDataAdapter ad = new SqlDataAdapter(sql, DataConnection);
            DataSet ds = new DataSet();
            try
            {
                ad.Fill(ds);
            }
            catch
            {
                return;
            }

            // RestoreDatabase moves this connection to master first, so its own session is not
            // listed against the target.
            foreach (DataRow Row in ds.Tables[0].Rows)
            {
                if (Row["dbname"].ToString().ToLower() == DatabaseName.ToLower())
                {
                    string Spid = "KILL " + Row["spid"].ToString();
                    SqlCommand command = new SqlCommand(Spid, DataConnection);
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception er)
                    {
                        Console.WriteLine(er.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the backup error if there any.
        /// </summary>
        public string BackupErrors
        {
            get
            {
                return backupErrors;
            }
        }

        /// <summary>
        /// Backs up the database to the file specified.
        /// </summary>
        /// <param name="BackupTo">Where to dump it.</param>
        /// <returns>True if successful otherwise false.</returns>
        public bool BackupDatabase(String BackupTo)
        {
            // Backs up to a fixed file under the common application data folder, or the temp
            // folder when that folder is absent, and then copies it to BackupTo, overwriting. The
            // path is interpreted by the server that writes the backup.
            backupErrors = "";
            locked = true;
            backupProgress = 0;
            
            string Location = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Omega.NET\";
            if (!Directory.Exists(Location))
            {
                Location = Path.GetTempPath();
            }

            string Source = Location + "OmegaBackup.bak";
            Microsoft.SqlServer.Management.Smo.BackupDeviceItem bi = new Microsoft.SqlServer.Management.Smo.BackupDeviceItem(Source, Microsoft.SqlServer.Management.Smo.DeviceType.File);
            
            Microsoft.SqlServer.Management.Smo.Backup bu = new Microsoft.SqlServer.Management.Smo.Backup();
            bu.Database = Database;
            bu.Devices.Add(bi);

            // Initialize overwrites existing backup sets in the file instead of appending to it.
            bu.Initialize = true;
            bu.PercentComplete += new Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler(bu_PercentComplete);
            bu.Complete += new Microsoft.SqlServer.Management.Common.ServerMessageEventHandler(bu_Complete);

            // SMO wraps the shared connection, so the backup runs through the same connection
            // DataConnection hands out.
            Microsoft.SqlServer.Management.Common.ServerConnection sc = new Microsoft.SqlServer.Management.Common.ServerConnection(dataConnection);
            Microsoft.SqlServer.Management.Smo.Server srv = new Microsoft.SqlServer.Management.Smo.Server(sc);
           
            try
            {
                bu.SqlBackup(srv);
                File.Copy(Source, BackupTo, true);
            }
            catch (Microsoft.SqlServer.Management.Smo.FailedOperationException ex)
            {
                // Messages from the exception and its inner exception go into BackupErrors and are
                // also written to backuplog.txt in the current working directory. Failures while
                // logging are ignored.
                backupErrors += ex.Message;
                if (ex.InnerException != null)
                {
                    backupErrors += "\r\n" + ex.InnerException.Message;
                }
                try
                {
                    TextWriter twLog = File.CreateText("backuplog.txt");
                    twLog.WriteLine(ex.Message);
                    twLog.WriteLine(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        twLog.WriteLine(ex.InnerException.Message);
                        twLog.WriteLine(ex.InnerException.StackTrace);
                    }
                    twLog.Close();
                }
                catch (Exception) {}
                locked = false;
                return false;
            }
            catch (Exception ex)
            {
                // Other failures, including errors from File.Copy, follow the same reporting path
                // and also clear locked.
                backupErrors += ex.Message;
                if (ex.InnerException != null)
                {
                    backupErrors += "\r\n" + ex.InnerException.Message;
                }
                try 
                {
                    TextWriter twLog = File.CreateText("backuplog.txt");
                    twLog.WriteLine(ex.Message);
                    twLog.WriteLine(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        twLog.WriteLine(ex.InnerException.Message);
                        twLog.WriteLine(ex.InnerException.StackTrace);
                    }
                    twLog.Close();
                } 
                catch (Exception){}
                locked = false;
                return false;
            }
            locked = false;
            return true;
        }

        /// <summary>
        /// Gets the restore progress.
        /// </summary>
        public int RestoreProgress
        {
            get
            {
                return restoreProgress;
            }
        }
        
        /// <summary>
        /// Gets the backup progress in percentage terms.
        /// </summary>
        public int BackupProgress
        {
            get
            {
                return backupProgress;
            }
        }

        private void bu_Complete(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs e)
        {
        }

        private void bu_PercentComplete(object sender, Microsoft.SqlServer.Management.Smo.PercentCompleteEventArgs e)
        {
            // Raised by SMO during the backup. Its value reaches callers only through
            // BackupProgress.
            backupProgress = e.Percent;
        }

        /// <summary>
        /// Gets a value indicating whether the client is locked.
        /// </summary>
        public bool Locked
        {
            get
            {
                return locked;
            }
        }
        /// <summary>
        /// Restores the client from the filename specified.
        /// </summary>
        /// <param name="RestoreFrom">The filename of the backup.</param>
        /// <returns>True if the restore succeeds.</returns>
        public bool RestoreDatabase(String RestoreFrom)
        {
            // Moves the shared connection to master, kills sessions on the target, copies the
            // backup to a fixed local file, and restores over the existing database. The handled
            // exits reconnect to the original catalogue and clear locked.
            locked = true;
            restoreProgress = 0;
            // Captured before any reconnect so the target name is kept while the connection sits
            // on master.
            string BackupData = Database;
            Reconnect("master");
           
            KillOmegaDBThreads(BackupData);

            Microsoft.SqlServer.Management.Common.ServerConnection sc = new Microsoft.SqlServer.Management.Common.ServerConnection(dataConnection);
            Microsoft.SqlServer.Management.Smo.Server srv = new Microsoft.SqlServer.Management.Smo.Server(sc);

            string Location = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Omega.NET";
            if (!Directory.Exists(Location))
            {
                Location = Path.GetTempPath();
            }

            // The folder path here has no trailing separator, so the file name supplies one.
            string Source = Location + @"\OmegaRestore.bak";
            try 
            {
                File.Copy(RestoreFrom, Source, true);
            }
            catch (Exception)
            {
                Reconnect(BackupData);
                locked = false;
                return false;
            }

            Microsoft.SqlServer.Management.Smo.Restore restorer = new Microsoft.SqlServer.Management.Smo.Restore();
            Microsoft.SqlServer.Management.Smo.BackupDeviceItem bi = new Microsoft.SqlServer.Management.Smo.BackupDeviceItem(Source, Microsoft.SqlServer.Management.Smo.DeviceType.File);
            
            restorer.Database = BackupData;
            restorer.Devices.Add(bi);    
            restorer.Action = Microsoft.SqlServer.Management.Smo.RestoreActionType.Database;
            restorer.PercentComplete += new Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler(restorer_PercentComplete);
            // ReplaceDatabase lets the restore overwrite an existing database of the same name.
            restorer.ReplaceDatabase = true;

            try
            {
                restorer.SqlRestore(srv);
				// The copied file is deleted only after a successful restore.
				File.Delete(Source);
            }
            catch (Microsoft.SqlServer.Management.Smo.FailedOperationException)
            {
				Reconnect(BackupData);
                locked = false;

                return false;
            }
            Reconnect(BackupData);
            locked = false;
            return true;
        }

        private void restorer_PercentComplete(object sender, Microsoft.SqlServer.Management.Smo.PercentCompleteEventArgs e)
        {
            // Raised by SMO during the restore. Its value reaches callers only through
            // RestoreProgress.
            restoreProgress = e.Percent;
        }
    }
}
