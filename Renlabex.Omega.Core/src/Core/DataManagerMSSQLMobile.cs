using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlServerCe;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core.General;

namespace Renlabex.Omega.Core
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Summary description for DataManagerMSSQLMobile.
    /// </summary>
    public class DataManagerMSSQLMobile : MarshalByRefObject, IDataManager
    {
        private SqlCeConnection dataConnection = null;

        private string s_dbPath = "";
        private BackupProgressChangedHandler backupProgressChangedHandler;
        
        private bool pathFixed = false;

        public DataManagerMSSQLMobile() { }

        public DataManagerMSSQLMobile(string path)
        {
            this.s_dbPath = path;
            this.pathFixed = true;
        }

        public event BackupProgressChangedHandler BackupProgressChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { backupProgressChangedHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { backupProgressChangedHandler -= value; }
        }

        public void ReConnect()
        {
            dataConnection.Close();
            dataConnection.Dispose();
            dataConnection = null;
            if (!this.pathFixed) s_dbPath = null;
            Connect();
        }

        #region Data Interface Members

        /// <summary>
        /// Returns the database connection.
        /// </summary>
        private SqlCeConnection DataConnection
        {
            get
            {
                if (this.dataConnection == null) { this.Connect(); }
                if (dataConnection.State == ConnectionState.Closed || dataConnection.State == ConnectionState.Broken) { this.dataConnection.Open(); }
                return this.dataConnection;
            }
        }

        public int InsertID
        {
            get
            {
                SqlCeCommand mySelectIdentityCommand = new SqlCeCommand("SELECT @@IDENTITY", this.DataConnection);
                return Convert.ToInt32(mySelectIdentityCommand.ExecuteScalar().ToString());
            }
        }

        public int RestoreProgress
        {
            get { return 100; }          
        }

        public int BackupProgress
        {
            get { return 100; }           
        }

        public void Connect()
        {
            this.Connect("");
        }

        private bool locked = false;
        public bool Locked
        {
            get { return locked; }
        }

        /// <summary>
        /// Connects to the database, or creates the file if it doesn''t exist at the database path.
        /// </summary>
        /// <returns>Nothing.</returns>
        public void Connect(string InitialCatalogue)
        {
            if (!this.pathFixed)
            {
                s_dbPath = Managers.SettingManager.CurrentSettings.DbPath;
            }

            string connectionString = "Data Source='" + s_dbPath + "'; LCID=1033; Password=\"<db-password>\"; Encrypt = TRUE;";
            
            dataConnection = new SqlCeConnection();
            dataConnection.ConnectionString = connectionString;
         
            if (!File.Exists(s_dbPath))
            {
                // We need to create the file. First the container must exist.
                if (!Directory.Exists(Path.GetDirectoryName(s_dbPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(s_dbPath));

                }
    
                try
                {
                    SqlCeEngine engine = new SqlCeEngine(connectionString);
                    engine.CreateDatabase();
                }
                catch (Exception)
                { 
                    // Couldn't create the database, we need to exit
                    throw new ConnectionException("Could not create the the database at " + s_dbPath);
                }
            }

            try
            {
                this.dataConnection.Open();
            }
            catch (SqlCeException e)
            {
                if (e.Message.Contains("The database file has been"))
                {
                    SqlCeEngine engine = new SqlCeEngine(connectionString);
                    engine.Upgrade();
                    this.dataConnection.Open();
                }
                else
                {
                    throw;
                }
            }

            if (this.dataConnection.State != ConnectionState.Open)
            {
                // We couldn't connect, we need to exit
                throw new ConnectionException("Could not connect to the database at " + s_dbPath);
            }
        }
               
        /// <summary>
        /// Disconnects from the database
        /// </summary>
        public void Disconnect()
        {            
            this.dataConnection.Close();
            this.dataConnection.Dispose();
            this.dataConnection = null;
        }

        /// <summary>
        /// Reconnects to the database using the <code>InitialCatalogue</code> provided. Use this for connecting to the master database.
        /// </summary>
        /// <param name="InitialCatalogue">The SQL server database catalogue to reconnect to.</param>        
        public void Reconnect(string InitialCatalogue)
        {
            this.Disconnect();
            this.Connect(InitialCatalogue);
        }

        /// <summary>
        /// Takes a <code>System.Data.DataTable</code> and imports it into the differatial datamanager.
        /// </summary>
        /// <param name="table">The table you wish to import.</param>
        /// <returns>Nothing.</returns>
        public void InjectTable(DataTable table)
        {
            Table tbl = new Table();
            tbl.TableName = table.TableName.Replace(" ", "").Replace("'", "");

            try
            {
                // Drop the table, just in case it exists already.
                this.DeleteTable(tbl.TableName);
            }
            catch (Exception)
            {                
                // Table didn't exist, who cares? :)
            }

            // First create a pri index field
            Field pri = new Field();
            pri.Name = "priIndex";
            pri.AutoNumber = true;
            pri.Primary = true;
            pri.XMLType = "number";
            pri.Parent = tbl;
            tbl.Fields.Add("priIndex", pri);

            foreach (DataColumn dColumn in table.Columns)
            {
                // Now create a field
                Field currentCol = new Field();
                currentCol.Name = dColumn.ColumnName;

                switch (dColumn.DataType.Name)
                {
                    case "String":
                        currentCol.Type = DbType.String;
                        currentCol.SystemType = Type.GetType("System.String");
                        currentCol.Size = "255";
                        currentCol.XMLType = "string";
                        break;
                    case "Int32":
                        currentCol.Type = DbType.Int32;
                        currentCol.SystemType = Type.GetType("System.Int32");
                        currentCol.XMLType = "number";
                        break;
                    case "Double":
                        currentCol.Type = DbType.Double;
                        currentCol.SystemType = Type.GetType("System.Double");
                        currentCol.XMLType = "decimal";
                        break;
                    case "Boolean":
                        currentCol.Type = DbType.Boolean;
                        currentCol.SystemType = Type.GetType("System.Boolean");
                        currentCol.XMLType = "boolean";
                        break;
                    case "DateTime":
                        currentCol.Type = DbType.Date;
                        currentCol.SystemType = Type.GetType("System.DateTime");
                        currentCol.XMLType = "date";
                        break;
                    default:
                        currentCol.Type = DbType.String;
                        currentCol.SystemType = Type.GetType("System.String");
                        currentCol.XMLType = "string";
                        currentCol.Size = "255";
                        break;
                }

                currentCol.AllowNulls = true;

                // Add the field to the table
                tbl.Fields.Add(dColumn.ColumnName, currentCol);
            }

            // Table should now be defined, create it
            this.CreateTable(tbl);

            DataTable orderedData = new DataTable();

            // Get the empty table from the database
            SqlCeDataAdapter sda = new SqlCeDataAdapter("SELECT * FROM " + tbl.TableName, this.DataConnection);            
            sda.Fill(orderedData);
            orderedData.TableName = tbl.TableName;

            // Now we need to import the data but we need to order it too.
            foreach (DataRowView viewRow in table.DefaultView)
            {
                orderedData.ImportRow(viewRow.Row);
            }

            // And now import the data
            foreach (DataRow importRow in orderedData.Rows)
            {
                this.InsertRow(importRow, "priIndex");
            }
        }
        
        /// <summary>
        /// Executes sql statements provided that do not return data.
        /// </summary>
        /// <param name="sql">The sql statement to execute.</param> 
        public void Execute(string sql)
        {
            // Convert from British dates to American
            sql = ConvertBritishToAmericanDates(sql);

            SqlCeCommand myCommand = new SqlCeCommand(sql, DataConnection);
            myCommand.ExecuteNonQuery();
        }

        public object ReturnValue(string sql)
        {
            // Convert from British dates to American
            sql = ConvertBritishToAmericanDates(sql);

            SqlCeCommand myCommand = new SqlCeCommand(sql, DataConnection);
            return myCommand.ExecuteScalar();
        }

        /// <summary>
        /// Takes a data field and translates it properly for a database query based on the data type.
        /// </summary>
        /// <param name="Row">The <code>System.Data.DataRow</code> to grab the <code>FieldName</code> from.</param>
        /// <param name="FieldName">The name of the database field to translate.</param>
        /// <returns>The translated string.</returns>
        public string ReturnFieldDataForQuery(System.Data.DataRow Row, string FieldName)
        {
            object fieldData = Row[FieldName];

            System.Type dataType = Row.Table.Columns[Row.Table.Columns.IndexOf(FieldName)].DataType;
            SqlType type = SqlType.String;

            switch (dataType.Name)
            {
                case "Byte[]":
                    type = SqlType.Binary;
                    break;
                case "Array":
                    type = SqlType.Binary;
                    break;
                case "Int64":
                    type = SqlType.BigNumber;
                    break;
                case "String":
                    type = SqlType.String;
                    break;
                case "DateTime":
                    type = SqlType.Date;
                    break;
                case "Boolean":
                    try
                    {
                        fieldData = Convert.ToBoolean(fieldData.ToString());
                    }
                    catch (Exception)
                    {
                        if (fieldData.ToString() == "0") fieldData = false;
                        if (fieldData.ToString() == "1") fieldData = true;
                        if (fieldData.ToString() == "-1") fieldData = true;

                        if (fieldData.ToString() == "Yes") fieldData = true;
                        if (fieldData.ToString() == "No") fieldData = false;

                        if (fieldData.ToString() == "True") fieldData = true;
                        if (fieldData.ToString() == "False") fieldData = false;
                    }
                    type = SqlType.Boolean;
                    break;
                case "Decimal":
                    type = SqlType.Decimal;
                    break;
                case "Double":
                    type = SqlType.Decimal;
                    break;
                case "Single":
                    type = SqlType.Decimal;
                    break;
                default:
                    type = SqlType.Number;
                    break;
            }

            return this.ReturnValueAsString(fieldData, type);
        }

        public void DeleteRow(DataRow Row)
        {
            string tableName = Row.Table.TableName;
            string primary = Row.Table.PrimaryKey[0].ColumnName;
            string data = Row[primary].ToString();

            XmlNode node = Managers.ModuleInventory.Node.ReturnNode("Table", tableName);

            // Check to see if we are a static data table, if we are, we don't delete
            if (node != null && node.Properties.ContainsKey("StaticData") && node.Properties["StaticData"].ToString() == "1")
            {
                XmlNode data_sheet = node.ReturnNodeByType("Rows");
                foreach (XmlNode n in data_sheet.Nodes)
                {
                    if (n.Properties["Primary"].ToString() == data) return;
                }
            }

            SqlCeCommand myCommand = new SqlCeCommand("DELETE FROM " + tableName + " WHERE " + primary + " = @primary", this.DataConnection);
            myCommand.Parameters.AddWithValue("@primary", Row[primary]);
            myCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts the row into the database, and spits out the last inserted entry. If the insert failed it throws a DataException. You MUST pass it 
        /// the primary column name. 
        /// </summary>
        /// <param name="Row">The <code>DataRow</code> to insert into the database.</param>
        /// <param name="PrimaryKey">The column name of the primary key.</param>
        /// <returns>The new row index / primary key (1..n) of the last inserted row, -1 on failure.</returns>
        private int InsertRow(DataRow Row, string PrimaryKey)
        {
            string tableName = Row.Table.TableName;
            bool staticData = false;

            // Ensure, that insertion identity turned off
            bool identity = true;

            int staticInc = 0;

            // Check to see if we are a static data table, if we are, we need to do a query to find our child
            XmlNode node = Managers.ModuleInventory.Node.ReturnNode("Table", tableName);
            if (node != null)
            {
                if (node.Properties.ContainsKey("StaticData") && node.Properties["StaticData"].ToString() == "1")
                {
                    // Get the primary key value before the insert                
                    DataTable idt = this.Query("SELECT MAX(" + PrimaryKey + ") AS TopAuto FROM " + tableName);
                    int inc = 0;
                    int.TryParse(idt.Rows[0]["TopAuto"].ToString(), out inc);
                    inc++;
                    staticInc = inc;
                    staticData = true;
                    identity = false;
                }
            }

            // Build up the insert strings
            string columns = "";
            string values = "";

            if (Row.Table.Columns[PrimaryKey] != null && Row.Table.Columns[PrimaryKey].DataType == typeof(string)) identity = false;

            for (int i = 0; i < Row.Table.Columns.Count; i++)
            {
                string columnName = Row.Table.Columns[i].ColumnName;

                if (columnName != PrimaryKey || Row.Table.Columns[PrimaryKey].DataType == typeof(string)) // This logic could possibly be flawed, we want to insert every value but the primarykey unless it uses normal increments
                {
                    // Don't want to insert the primary key
                    string resultString = Renlabex.Omega.Core.General.Service.ReturnFieldDataForQuery(Row, columnName);

                    // We don't want any nulls in our insert statements, they fail on the SQL server.

                    if (resultString != "")
                    {
                        columns += columnName + ", ";
                        values += resultString + ", ";
                    }
                }
                else if (staticData)
                {
                    columns += columnName + ", ";
                    values += staticInc.ToString() + ", ";
                }
            }

            if (columns.Length == 0)
            {
                // Found no columns or values to build into an insert query.
                return -1;
            }

            // Now we need to clean off the ', ' from the end of the insert strings
            columns = columns.Substring(0, columns.Length - 2);
            values = values.Substring(0, values.Length - 2);

            if (!identity)
            {
                string sql = "set identity_insert " + Row.Table.TableName + " on";
                SqlCeCommand cmd = new SqlCeCommand(sql, this.DataConnection);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Eat the exception, identity was set already.
                }
            }

            string sqlInsert = "INSERT INTO " + Row.Table.TableName + " (" + columns + ") VALUES (" + values + ")";
            SqlCeCommand sc = new SqlCeCommand(sqlInsert, this.DataConnection);
            try
            {
                sc.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new DataException("The insert failed and could not be executed.", e);
            }

            if (!identity)
            {
                string sql = "set identity_insert " + Row.Table.TableName + " off";
                SqlCeCommand cmd = new SqlCeCommand(sql, this.DataConnection);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Eat the exception, identity was set already.
                }
            }


            if (!identity)
            {
                return staticInc;
            }

            // Now use the existing command to get the last inserted value
            sc.CommandText = "SELECT MAX(" + PrimaryKey + ") FROM " + Row.Table.TableName;
            int lastIndex = Convert.ToInt32(sc.ExecuteScalar().ToString());
            return lastIndex;
        }

        /// <summary>
        /// Inserts the row into the database, and spits out the last inserted entry. If the insert failed it throws a DataException.
        /// </summary>
        /// <param name="Row">The <code>DataRow</code> to insert into the database.</param>
        /// <returns>The new row index / primary key (1..n) of the last inserted row, -1 on failure.</returns>
        public int InsertRow(DataRow Row)
        {
            string primaryKeyField = "";
            if (Row.Table.PrimaryKey.Length > 0) primaryKeyField = Row.Table.PrimaryKey[0].ColumnName;

            return this.InsertRow(Row, primaryKeyField);
        }

        /// <summary>
        /// Saves an existing row that needs to be updated. Not static data friendly.
        /// </summary>
        /// <param name="Row">The <code>DataRow</code> to insert into the database.</param>
        /// <param name="TableName">The table we are going to save to</param>
        /// <param name="PrimaryKey">The column name of the primary key.</param>
        /// <returns>Always -1.</returns>
        public int SaveRow(DataRow Row, string TableName, string PrimaryKey)
        {
            string table = TableName;
            bool staticData = false;

            string sql = "";

            // Get the where information before we try to save
            string whereString = Renlabex.Omega.Core.General.Service.ReturnFieldDataForQuery(Row, PrimaryKey);

            // Check to see if we are a static data table, if we are, we do not allow all columns to be modified
            XmlNode dataNode = null;

            if (table != "")
            {
                XmlNode node = Managers.ModuleInventory.Node.ReturnNode("Table", table);
                if (node != null && node.Properties.ContainsKey("StaticData") && node.Properties["StaticData"].ToString() == "1")
                {
                    XmlNode data_sheet = node.ReturnNodeByType("Rows");
                    if (data_sheet != null)
                    {
                        foreach (XmlNode n in data_sheet.Nodes)
                        {
                            if (n.Properties["Primary"].ToString() == whereString)
                            {
                                dataNode = n;
                                staticData = true;
                                break;
                            }

                        }
                    }
                }
            }

            // Loop the column list and build the columns and values into a string
            for (int i = 0; i < Row.Table.Columns.Count; i++)
            {
                string columnName = Row.Table.Columns[i].ColumnName;

                XmlNode fieldNode = null;
                if (staticData)
                {                    
                    fieldNode = dataNode.ReturnNode("Field", columnName);
                }

                if (columnName != PrimaryKey
                    && (
                       !staticData
                       || (staticData && fieldNode != null	&& fieldNode.Properties.ContainsKey("AllowOverride") && fieldNode.Properties["AllowOverride"].ToString() == "1")
                ))
                {
                    // Don't want to save the primary key
                    sql += columnName + " = " + Renlabex.Omega.Core.General.Service.ReturnFieldDataForQuery(Row, columnName) + ", ";
                }
            }

            if (sql != "")
            {
                sql = sql.Substring(0, sql.Length - 2);

                sql = "UPDATE " + table + " SET " + sql + " WHERE " + PrimaryKey + " = " + whereString;
                Console.WriteLine(sql);

                SqlCeCommand cmd = new SqlCeCommand(sql, this.DataConnection);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new DataException("The update failed and could not be executed.", e);
                }                
            }

            return -1;
        }

        /// <summary>
        /// Saves an existing row that needs to be updated. Not static data friendly.
        /// </summary>
        /// <param name="Row">The <code>DataRow</code> to insert into the database.</param>
        /// <returns>Always -1.</returns>
        public int SaveRow(DataRow Row)
        {
            string tableName = Row.Table.TableName;
            string primaryKeyField = Row.Table.PrimaryKey[0].ColumnName;

            return this.SaveRow(Row, tableName, primaryKeyField);
        }

        /// <summary>
        /// Executes the query against this data manager. Must be an SQL select statement. Returns an empty dataset if no records were found.
        /// </summary>
        /// <param name="queryString">The SQL query to execute.</param> 
        /// <returns>The results of the query, an empty <code>System.Data.DataSet</code> if no results.</returns> 
        public DataSet QuerySet(string queryString)
        {
            // We need to rebuild any dates being inserted, there is a conflict between local and how MSSQL handles them
            queryString = ConvertBritishToAmericanDates(queryString);

            SqlCeDataAdapter sda = new SqlCeDataAdapter(queryString, this.DataConnection);
            DataSet traceSet = new DataSet();
            System.Console.WriteLine(queryString);
            try
            {
                sda.Fill(traceSet);
            }
            catch (Exception e) {

                System.Console.WriteLine(e.Message);
            }

            if (traceSet.Tables.Count > 0) System.Console.WriteLine(traceSet.Tables[0].Rows.Count + " rows returned.");

            return traceSet;
        }

        /// <summary>
        /// Executes the query against this data manager. Must be an SQL select statement. Returns an empty datatable if no records were found.
        /// </summary>
        /// <param name="queryString">The SQL query to execute.</param> 
        /// <returns>The results of the query, a <code>System.Data.DataTable</code> if no results.</returns> 
        public DataTable Query(string queryString)
        {
            // We need to rebuild any dates being inserted, there is a conflict between local and how MSSQL handles them
            queryString = ConvertBritishToAmericanDates(queryString);

            SqlCeDataAdapter sda = new SqlCeDataAdapter(queryString, this.DataConnection);
            DataTable traceTable = new DataTable();
            System.Console.WriteLine(queryString);
            try
            {
                sda.Fill(traceTable);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            System.Console.WriteLine(traceTable.Rows.Count + " rows returned.");
            return traceTable;
        }

        /// <summary>
        /// Executes the query against this data manager and returns the schema of its result.
        /// </summary>
        /// <param name="queryString">The SQL query to execute.</param> 
        /// <returns>An empty <code>System.Data.DataTable</code> holding the schema of the results.</returns> 
        public DataTable Schema(string queryString)
        {

            SqlCeDataAdapter sda = new SqlCeDataAdapter(queryString, this.DataConnection);
            DataTable traceTable = new DataTable();
            System.Console.WriteLine(queryString);
            try
            {
                sda.FillSchema(traceTable, SchemaType.Source);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return traceTable;
        }

        /// <summary>
        /// Executes the query against this data manager. Must be an SQL select statement.
        /// </summary>
        /// <param name="queryString">The SQL query to execute.</param> 
        /// <param name="destTable">The <code>System.Data.DataTable</code> to store the results in.</param> 
        public void Fill(string queryString, DataTable destTable)
        {
            SqlCeDataAdapter sda = new SqlCeDataAdapter(queryString, this.DataConnection);
            System.Console.WriteLine(queryString);
            try
            {
                sda.Fill(destTable);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            System.Console.WriteLine(destTable.Rows.Count + " rows returned.");
        }

        /// <summary>
        /// Updates a database row with new values based on the datarow provided. Must contain field mappings obviously.
        /// </summary>
        /// <param name="row">The <code>System.Data.DataRow</code> containing the new values.</param> 
        /// <param name="fieldMappings">An array of database fields to use, all other fields will be ignored.</param> 
        public void Update(DataRow row, ArrayList fieldMappings)
        {
            DataTable dataSet = row.Table;

            string s = "";

            if (object.Equals(fieldMappings, null)) return;

            SqlCeCommand sqlComm = new SqlCeCommand();
            int paramIndex = 0;

            foreach (DataColumn column in dataSet.Columns)
            {
                if (fieldMappings.Contains(column.ColumnName))
                {
                    string paramName = "@p" + paramIndex++;
                    s += column.ColumnName + " = " + paramName + ",";
                    sqlComm.Parameters.AddWithValue(paramName, row[column].ToString());
                }
            }

            if (s.Length == 0) return;

            s = s.Substring(0, s.Length - 1);

            s = "UPDATE " + dataSet.TableName + " SET " + s + " WHERE id = @id";
            sqlComm.Parameters.AddWithValue("@id", row["id"]);
            Console.WriteLine(s);

            sqlComm.CommandText = s;
            sqlComm.Connection = this.DataConnection;
            sqlComm.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a database row and returns the new row id based on the datarow provided. Must contain field mappings obviously.
        /// Use the new InsertRow instead.
        /// </summary>
        /// <param name="row">The <code>System.Data.DataRow</code> containing the new values.</param> 
        /// <param name="fieldMappings">An array of database fields to use, all other fields will be ignored.</param> 
        public int Insert(DataRow row, ArrayList fieldMappings)
        {
            DataTable dataSet = row.Table;

            string insertCols = "";
            string insertVals = "";

            if (object.Equals(fieldMappings, null)) return 0;

            SqlCeCommand sqlComm = new SqlCeCommand();
            int paramIndex = 0;

            foreach (DataColumn column in dataSet.Columns)
            {
                if (fieldMappings.Contains(column.ColumnName))
                {
                    string paramName = "@p" + paramIndex++;
                    insertCols += column.ColumnName + ",";
                    insertVals += paramName + ",";
                    sqlComm.Parameters.AddWithValue(paramName, row[column].ToString());
                }
            }

            if (insertCols.Length == 0) return 0;

            insertCols = insertCols.Substring(0, insertCols.Length - 1);
            insertVals = insertVals.Substring(0, insertVals.Length - 1);

            string s = "INSERT INTO " + dataSet.TableName + " (" + insertCols + ") VALUES (" + insertVals + ")";

            Console.WriteLine(s);
            sqlComm.CommandText = s;
            sqlComm.Connection = this.DataConnection;
            sqlComm.ExecuteNonQuery();

            s = "SELECT @@IDENTITY";

            sqlComm.Parameters.Clear();
            sqlComm.CommandText = s;
            return Convert.ToInt32(sqlComm.ExecuteScalar());

        }

        /// <summary>
        /// Does nothing for this data manager.
        /// </summary>
        /// <param name="dataSet">The <code>System.Data.DataTable</code> to save to the database.</param>
        public void Insert(DataTable dataSet)
        {
        }

        /// <summary>
        /// Converts a give object Value into a string and formats it to SQL specifications.
        /// </summary>
        /// <param name="Value">A <code>System.Object</code> containing the raw value to be converted.</param>
        /// <param name="Type">Specifies the <code>SqlType</code> of Value for proper conversion.</param>
        public string ReturnValueAsString(object Value, SqlType Type)
        {
            string sqlValue = "";

            switch (Type)
            {
                case SqlType.Binary:

                    string hexOutput = "";
                    byte[] bytes = (byte[])Value;

                    for (int j = 0; j < bytes.Length; j++)
                    {
                        hexOutput += bytes[j].ToString("X2");

                    }
                    sqlValue = "0x" + hexOutput;

                    break;
                case SqlType.String:
                    if (Value == null)
                        sqlValue = "''";
                    else
                        sqlValue = "'" + Renlabex.Omega.Core.General.Service.QuoteString(Value.ToString()) + "'";
                    break;
                case SqlType.BigNumber:
                    Int64 L = 0;
                    try
                    {
                        L = Int64.Parse(Value.ToString());
                    }
                    catch (Exception) { }
                    sqlValue = L.ToString();
                    break;
                case SqlType.Number:
                    int i = 0;
                    try
                    {
                        i = int.Parse(Value.ToString());
                    }
                    catch (Exception) { }
                    sqlValue = i.ToString();
                    break;
                case SqlType.Decimal:
                    double d = 0.00;
                    try
                    {
                        d = double.Parse(Value.ToString(), System.Globalization.NumberStyles.Any);
                    }
                    catch (Exception) { }

                    sqlValue = d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case SqlType.Boolean:
                    if (Value == null || System.DBNull.Value == Value) Value = false;
                    string boolString = Value.ToString();
                    bool bValue = (boolString == "1" || boolString == "True") ? true : false;
                    sqlValue = "1";
                    if (bValue == false) sqlValue = "0";
                    break;
                case SqlType.Date:
                    try
                    {
                        DateTime dt = Convert.ToDateTime(Value.ToString());
                        if (dt.CompareTo(DateTime.Parse("01/01/1900")) == 0)
                        {
                            sqlValue = "NULL";
                        }
                        else
                        {
                            sqlValue = "'" + dt.ToString("MM-dd-yyyy HH:mm:ss") + "'";
                        }
                    }
                    catch (Exception)
                    {
                        sqlValue = "Null";
                    }

                    if (Value.ToString() == "01/01/0001 00:00:00")
                    {
                        sqlValue = "Null";
                    }

                    break;
            }

            return sqlValue;
        }

        /// <summary>
        /// Turns a field name, an expression, and a value into a database query field name.
        /// </summary>
        /// <param name="FieldName">The name of the database column.</param>
        /// <param name="Value">The value to check against in the query.</param>
        /// <param name="exp"><code>SqlExpression</code> of how to perform the check.</param>
        /// <param name="Type"><code>SqlType</code>  of Value.</param>        
        public string ReturnExpressionAsString(string FieldName, object Value, SqlExpression exp, SqlType Type)
        {
            string exprString = "";

            string exprType = "";
            string exprValue = ReturnValueAsString(Value, Type);

            switch (exp)
            {
                case SqlExpression.Equals:
                    exprType = "=";
                    exprString = FieldName + " " + exprType + " " + exprValue;
                    break;
                case SqlExpression.GreaterThan:
                    exprType = ">=";
                    exprString = FieldName + " " + exprType + " " + exprValue;
                    break;
                case SqlExpression.LessThan:
                    exprType = "<=";
                    exprString = FieldName + " " + exprType + " " + exprValue;
                    break;
                case SqlExpression.Like:
                    exprType = "LIKE";
                    exprString = FieldName + " LIKE '%" + Renlabex.Omega.Core.General.Service.QuoteString(Value.ToString()) + "%'";
                    break;
                case SqlExpression.LikeB:
                    exprType = "LIKE";
                    exprString = FieldName + " LIKE '" + Renlabex.Omega.Core.General.Service.QuoteString(Value.ToString()) + "%'";
                    break;
                case SqlExpression.LikeE:
                    exprType = "LIKE";
                    exprString = FieldName + " LIKE '%" + Renlabex.Omega.Core.General.Service.QuoteString(Value.ToString()) + "'";
                    break;
                case SqlExpression.NotEquals:
                    exprType = "<>";
                    exprString = FieldName + " " + exprType + " " + exprValue;
                    break;
            }

            return exprString;

        }

        public void CreateIndices(string TableName, ArrayList RequiredIndices)
        {
            foreach (string RequiredIndex in RequiredIndices)
            {
                StringBuilder SB = new StringBuilder();
                SB.AppendFormat("CREATE INDEX Index_{0}_{1} ON {0} ({1})",
                    TableName, RequiredIndex);

                SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);
                try
                {
                    Command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
            }
        }

        public void CreateTable(Table Table)
        {
            Debug.Assert(Table.Fields.Count > 0, "Table.Fields.Count > 0");

            if (!(Table.Fields.Count > 0))
                throw new DataException("Can't create table " + Table.TableName + ". Contains no fields.");

            string TableName = Table.TableName;
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("CREATE TABLE {0} (", TableName);
            XmlNode Tables = Managers.ModuleInventory.Node.ReturnNode("Tables", "Tables");
            XmlNode TableDefinition = Tables.ReturnNode("Table", TableName);

            bool FirstRun = true;

            //This will hold all the indices we need to create.. since they need to be created after the field defs
            ArrayList RequiredIndices = new ArrayList(8);

            if (TableDefinition != null)
            {
                // Create the table in the order specified by the XML
                foreach (XmlNode node in TableDefinition.Nodes)
                {
                    if (node.Type != "Field") continue;

                    Field CurrentField = Table.Fields[node.Name] as Field;

                    if (CurrentField.Index)
                    {
                        RequiredIndices.Add(CurrentField.Name);
                    }

                    SB.AppendFormat("{0}{1} {2}",
                        (!FirstRun) ? "," : "", CurrentField.Name, this.GenerateFieldType(CurrentField));
                    FirstRun = false;
                }
            }
            else
            {
                // If no xml definition is available, just create any
                IDictionaryEnumerator FieldEnumerator = Table.Fields.GetEnumerator();
                Field CurrentField;
                while (FieldEnumerator.MoveNext())
                {
                    CurrentField = FieldEnumerator.Value as Field;

                    if (CurrentField.Index)
                    {
                        RequiredIndices.Add(CurrentField.Name);
                    }

                    SB.AppendFormat("{0}{1} {2}",
                        (!FirstRun) ? "," : "", CurrentField.Name, this.GenerateFieldType(CurrentField));
                    FirstRun = false;
                }
            }

            SB.Append(");");
            SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();

            }
            catch (Exception)
            {
            }

            // Create indices -specified by XML definition-
            this.CreateIndices(Table.TableName, RequiredIndices);
        }

        public void DeleteTable(string TableName)
        {
            if (this.TableExists(TableName))
            {
                string SQL = "DROP TABLE " + TableName;
                SqlCeCommand Command = new SqlCeCommand(SQL, this.DataConnection);

                try
                {
                    Command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new DataException("Unable to 'DROP TABLE " + TableName + "'", e);
                }
            }
        }

        public string GenerateFieldType(Field Field)
        {
            return this.GenerateFieldType(Field, false);
        }

        public string GenerateFieldType(Field Field, bool separateDefaults)
        {
            StringBuilder SB = new StringBuilder();
            string type = this.TypeToSql(Field);

            // expecting: [Name] [Type] [nullable] [ordinal on update only] [datatype] [default only on create]
            string autoNumber = (Field.AutoNumber) ? " IDENTITY" : "";

            string primaryKey = (!Field.Primary) ? "" : " CONSTRAINT " + Field.Parent.TableName + "_" + Field.Name + "_pk PRIMARY KEY";

            string nullable = (Field.AllowNulls) ? " NULL" : " NOT NULL";

            bool escapeDefault = (Field.XMLType == "string" || Field.XMLType == "date");
            string defaultValue = "";
            if (!separateDefaults && Field.Default != null && Field.Default != "")
            {
                defaultValue = " DEFAULT " + ((escapeDefault) ? "'" + Renlabex.Omega.Core.General.Service.QuoteString(Field.Default) + "'" : Field.Default);
            }

            SB.AppendFormat("{0}{1}{2}{3}{4}",
                type, defaultValue, autoNumber, nullable, primaryKey);

            if (separateDefaults && Field.Default != null && Field.Default != "")
            {
                SB.AppendFormat(";ALTER TABLE {0} ADD CONSTRAINT {0}_{1}_default DEFAULT {2} FOR {1}",
                    Field.Parent.TableName, Field.Name, Field.Default);
            }

            return SB.ToString();
        }

        public void CreateField(Field Field)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("ALTER TABLE {0} ADD {1} {2}",
                Field.Parent.TableName, Field.Name, this.GenerateFieldType(Field));

            SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }

            if (Field.Index)
            {
                ArrayList IndicesToCreate = new ArrayList(1);
                IndicesToCreate.Add(Field.Name);
                this.CreateIndices(Field.Parent.TableName, IndicesToCreate);
            }
        }

        public void DropIndices(Field Field)
        {
            StringBuilder SB = new StringBuilder();
            //Find indices names
            SB.AppendFormat(
                @"SELECT d.name AS TableName, a.name AS IndexName, b.name AS FieldName 
								FROM sysindexkeys c, sysindexes a, syscolumns b, sysobjects d 
								WHERE c.indid = a.indid AND c.colid=b.colid 
								AND a.id = d.id AND b.id = d.id AND d.xtype = 'U' 
								AND c.id = d.id AND a.name NOT LIKE '_WA%' 
								AND d.name = @tableName AND b.Name = @fieldName");

            SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);
            Command.Parameters.AddWithValue("@tableName", Field.Parent.TableName);
            Command.Parameters.AddWithValue("@fieldName", Field.Name);
            ArrayList Indices = new ArrayList(4);

            try
            {
                SqlCeDataReader Reader = Command.ExecuteReader();

                while (Reader.Read())
                {
                    Indices.Add(Reader["IndexName"]);
                }
                Reader.Close();
            }
            catch (Exception)
            {
            }

            Command.Parameters.Clear();

            //Drop indices
            foreach (string IndexName in Indices)
            {
                SB = new StringBuilder();
                SB.AppendFormat("DROP INDEX {0}.{1}",
                    Field.Parent.TableName, IndexName);
                Command.CommandText = SB.ToString();

                try
                {
                    Command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new DataException("Could not drop index for " + Field.Name + ".\r\nSql = \r\n\r\n" + SB.ToString(), e);
                }
            }
        }

        public void DropConstraints(Field Field)
        {
            StringBuilder SB = new StringBuilder();
            //Find distraints to drop
            SB.AppendFormat(
                @"SELECT c_obj.name AS CONSTRAINT_NAME
								FROM sysobjects c_obj INNER JOIN
								syscomments com ON c_obj.id = com.id INNER JOIN
								sysobjects t_obj ON c_obj.parent_obj = t_obj.id INNER JOIN
								sysconstraints con ON c_obj.id = con.constid INNER JOIN
								syscolumns col ON t_obj.id = col.id AND con.colid = col.colid
								WHERE (c_obj.uid = USER_ID()) AND (c_obj.xtype = 'D') AND t_obj.name = @tableName AND col.name = @fieldName");

            SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);
            Command.Parameters.AddWithValue("@tableName", Field.Parent.TableName);
            Command.Parameters.AddWithValue("@fieldName", Field.Name);
            ArrayList Contraints = new ArrayList(4);

            // Get the contraints associated with the column
            try
            {
                SqlCeDataReader Reader = Command.ExecuteReader();

                while (Reader.Read())
                {
                    Contraints.Add(Reader["CONSTRAINT_NAME"]);
                }
                Reader.Close();
            }
            catch (Exception)
            {
            }

            Command.Parameters.Clear();

            //Drop contraints
            foreach (string ConstraintName in Contraints)
            {
                SB = new StringBuilder();
                SB.AppendFormat("ALTER TABLE {0} DROP CONSTRAINT {1}",
                    Field.Parent.TableName, ConstraintName);

                Command.CommandText = SB.ToString();

                try
                {
                    Command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    if (this.TableExists(Managers.LogManager.LogTable))
                    {
                    }


                    throw new DataException("Could not drop constraint for " + Field.Name + ".\r\nSql = \r\n\r\n" + SB.ToString(), e);
                }
            }
        }

        public void DeleteField(Field Field)
        {
        }

        public void AlterField(Field To)
        {
            //Alter column definition
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("ALTER TABLE {0} ALTER COLUMN {1} {2}",
                To.Parent.TableName, To.Name, GenerateFieldType(To, true));

            this.DropConstraints(To);

            SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        public bool ImplicitConversionAllowed(Field To)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT CAST( {0} AS {1} ) FROM {2}",
                To.Name, this.TypeToSql(To), To.Parent.TableName);

            SqlCeCommand Command = new SqlCeCommand(SB.ToString(), this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts the static data row into the table if it does not exist yet.
        /// </summary>
        /// <param name="Table"></param>
        /// <param name="Row"></param>
        public void ReconcileTableData(Table Table, XmlNode Row)
        {
            string primaryValue = Row.Properties["Primary"].ToString();

            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT * FROM {0} WHERE {1} = @primary",
                Table.TableName, Table.PrimaryKey);

            // Determine if the row exists in the table.
            SqlCeCommand selectCommand = new SqlCeCommand(SB.ToString(), this.DataConnection);
            selectCommand.Parameters.AddWithValue("@primary", primaryValue);
            SqlCeDataAdapter sda = new SqlCeDataAdapter(selectCommand);
            DataTable FieldInfo = new DataTable();
            System.Console.WriteLine(SB.ToString());
            try
            {
                sda.Fill(FieldInfo);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            // If it doesn't exist, create it
            if (FieldInfo.Rows.Count == 0)
            {
                StringBuilder Field = new StringBuilder();
                StringBuilder Values = new StringBuilder();

                Field.Append(Table.PrimaryKey);
                Values.Append("@primary");

                // Create the statement we are going to use to insert these values
                foreach (XmlNode node in Row.Nodes)
                {
                    // We need to convert the data type and formatting into its SQL complient nature as best we can
                    string type = Managers.ModuleInventory.Node.ReturnNode("Table", Table.TableName).ReturnNode("Field", node.Properties["Name"].ToString()).Properties["Type"].ToString();
                    SqlType parseType = SqlType.Number;
                    switch (type)
                    {
                        case "string":
                            parseType = SqlType.String;
                            break;
                        case "date":
                            parseType = SqlType.Date;
                            break;
                        case "boolean":
                            parseType = SqlType.Boolean;
                            break;
                        case "number":
                            parseType = SqlType.Number;
                            break;
                        case "bignumber":
                            parseType = SqlType.BigNumber;
                            break;
                        case "decimal":
                            parseType = SqlType.Decimal;
                            break;
                    }

                    string value = ReturnValueAsString(node.Properties["Value"].ToString(), parseType);

                    Field.AppendFormat(",{0}", node.Properties["Name"].ToString());
                    Values.AppendFormat(",{0}", value);
                }

                SB = new StringBuilder();
                SB.AppendFormat("INSERT INTO {0} ({1}) VALUES({2})",
                    Table.TableName, Field.ToString(), Values.ToString());

                SqlCeCommand insertCommand = new SqlCeCommand(ConvertBritishToAmericanDates(SB.ToString()), this.DataConnection);
                insertCommand.Parameters.AddWithValue("@primary", primaryValue);
                insertCommand.ExecuteNonQuery();
            }
        }

        public void ReconcileField(Field From, Field To)
        {
            if (From.XMLType != To.XMLType)
            {
                if (To.ClearOnConvert)
                {
                    this.DeleteField(To);
                    this.CreateField(To);
                }
                else if (this.ImplicitConversionAllowed(To))
                {
                    this.AlterField(To);
                }
            }
            else if (From.Size != To.Size)
            {
                // Only do it if it is a string and we are increasing sizes..
                if (From.XMLType != "memo")
                    this.AlterField(To);
            }
        }

        public bool FieldExists(Field Field)
        {
            string SQL = "SELECT " + Field.Name + " FROM " + Field.Parent.TableName;
            SqlCeCommand Command = new SqlCeCommand(SQL, this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public bool FieldExists(string Table, string Field)
        {
            string SQL = "SELECT " + Field + " FROM " + Table;
            SqlCeCommand Command = new SqlCeCommand(SQL, this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a boolean based on table existance
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool TableExists(string TableName)
        {
            string SQL = "SELECT * FROM " + TableName;
            SqlCeCommand Command = new SqlCeCommand(SQL, this.DataConnection);

            try
            {
                Command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an arraylist containing a string array of the SQL tables that exist
        /// </summary>
        /// <returns></returns>
        public ArrayList ReturnTableList()
        {
            string SQL = "SELECT * FROM Information_Schema.Tables";
            SqlCeDataAdapter sda = new SqlCeDataAdapter(SQL, this.DataConnection);
            DataTable tableList = new DataTable();
            ArrayList outList = new ArrayList();

            try
            {
                sda.Fill(tableList);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            foreach (DataRow sqlTable in tableList.Rows)
            {
                string name = sqlTable["TABLE_NAME"].ToString();
                if (name.StartsWith("tbl"))
                {
                    outList.Add(name);
                }
            }

            return outList;
        }

        /// <summary>
        /// Returns an arraylist containing a of fields that exist in the table
        /// </summary>
        /// <returns></returns>
        public ArrayList ReturnFieldList(Table Table)
        {
            string SQL = "SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH FROM Information_Schema.Columns WHERE Table_Name = @tableName";
            SqlCeCommand fieldCommand = new SqlCeCommand(SQL, this.DataConnection);
            fieldCommand.Parameters.AddWithValue("@tableName", Table.TableName);
            SqlCeDataAdapter sda = new SqlCeDataAdapter(fieldCommand);
            DataTable fieldList = new DataTable();
            ArrayList outList = new ArrayList();

            try
            {
                sda.Fill(fieldList);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            foreach (DataRow sqlField in fieldList.Rows)
            {
                Field newField = new Field();
                newField.Parent = Table;
                newField.Name = sqlField["COLUMN_NAME"].ToString();
                if (sqlField["CHARACTER_MAXIMUM_LENGTH"] != null &&
                    sqlField["CHARACTER_MAXIMUM_LENGTH"] != System.DBNull.Value)
                {
                    newField.Size = sqlField["CHARACTER_MAXIMUM_LENGTH"].ToString();
                    if (newField.Size == "1073741823")
                    {
                        newField.Size = null;
                    }
                }
                else
                {
                    newField.Size = null;
                }
                newField.XMLType = this.SqlToType(sqlField["DATA_TYPE"].ToString());

                outList.Add(newField);
            }

            return outList;

        }

        /// <summary>
        /// Converts db field type to our xml type
        /// </summary>
        /// <param name="dbType"></param>
        private string SqlToType(string dbType)
        {
            string newType = null;

            dbType = dbType.ToLower();

            switch (dbType)
            {
                case "binary":
                    newType = "binary";
                    break;
                case "nvarchar":
                    newType = "string";
                    break;
                case "int":
                    newType = "number";
                    break;
                case "bigint":
                    newType = "bignumber";
                    break;
                case "bit":
                    newType = "boolean";
                    break;
                case "datetime":
                    newType = "date";
                    break;
                case "decimal":
                    newType = "decimal";
                    break;
                case "ntext":
                    newType = "memo";
                    break;
                case "numeric":
                    newType = "decimal";
                    break;
            }

            return newType;
        }


        /// <summary>
        /// Returns the SQL type for a generic xml type.
        /// </summary>
        /// <param name="Field"></param>
        /// <returns></returns>
        private string TypeToSql(Field Field)
        {
            // Insure that the size is valid for a string.
            Debug.Assert(Field.XMLType != "string" || (Field.Size != null && Field.Size != ""), "(Field.XMLType != \"string\") || (Field.Size !=null && Field.Size!='')", "This field is a text type but it has no size");
            if (Field.XMLType == "string" && (Field.Size == null || Field.Size == ""))
            {
                Field.Size = "50";
            }

            switch (Field.XMLType)
            {
                case "binary": return "image";
                case "string": return "NVarChar(" + Field.Size + ")";
                case "number": return "Int";
                case "bignumber": return "bigint";
                case "decimal": return "Numeric (18,4)";
                case "money": return "Numeric (18,2)";
                case "boolean": return "Bit";
                case "date": return "DateTime";
                case "memo": return "ntext";
                default: return "";
            }
        }

        /// <summary>
        /// Sql boolean type conversion
        /// </summary>
        /// <param name="Type"></param>
        public string SqlBooleanTypeToString(SqlBooleanType Type)
        {
            switch (Type)
            {
                case SqlBooleanType.AND: return "AND";
                case SqlBooleanType.OR: return "OR";
                case SqlBooleanType.NOT: return "AND NOT";
                default: return "";
            }
        }
        #endregion

        #region Database Methods

        public string DbPath
        {
            get
            {
                return this.s_dbPath;
            }

            set
            {
                this.s_dbPath = value;
            }
        }


        /// <summary>
        /// Backup the database on a local or networked drive.
        /// </summary>
        /// <param name="BackupTo">Local or UNC path to backup the database to</param>
        /// <returns></returns>
        public bool BackupDatabase(string BackupTo)
        {
            this.locked = true;
            //disconnect database
            dataConnection.Close();

            string connectionString = "Data Source='" + this.s_dbPath + "'; LCID=1033; Password=\"<db-password>\"; Encrypt = TRUE;";
            string outString = "Data Source='" + BackupTo + "'; LCID=1033; Password=\"<db-password>\"; Encrypt = TRUE;";

            // Backup the database to it, in place of an earlier backup of that name (the engine writes only a new file)
            if (File.Exists(BackupTo)) File.Delete(BackupTo);
            SqlCeEngine engine = new SqlCeEngine(connectionString);
            engine.Compact(outString);

            this.Connect();
            this.locked = false;

            return true;
        }

        private string backupErrors = "";
        public string BackupErrors
        {
            get
            {
                return this.backupErrors;
            }
        }

        /// <summary>
        /// Restore the database from a local or networked drive.
        /// </summary>
        /// <param name="RestoreFrom">Local or UNC path to restore from</param>
        /// <returns></returns>
        public bool RestoreDatabase(string RestoreFrom)
        {
            this.locked = true;

            //disconnect database            
            dataConnection.Close();
            dataConnection.Dispose();
            dataConnection = null;

            string inString = "Data Source='" + RestoreFrom + "'; LCID=1033;";
            string outString = "Data Source='" + this.s_dbPath + ".tmp'; LCID=1033; Password=\"<db-password>\"; Encrypt = TRUE;";

            // Restore the database
            SqlCeEngine engine = new SqlCeEngine(inString);

            try
            {
                engine.Compact(outString);
            }
            catch (SqlCeException e)
            {
                if (e.Message.Contains("The password"))
                {
                    inString = "Data Source='" + RestoreFrom + "'; LCID=1033; Password=\"<db-password>\"; Encrypt = TRUE;";
                    engine = new SqlCeEngine(inString);
                    engine.Compact(outString);
                }
                else
                {
                    this.locked = false;
                    throw;
                }

            }

            File.Delete(this.s_dbPath);
            File.Move(this.s_dbPath + ".tmp", this.s_dbPath);

            Connect();
            this.locked = false;
            return true;
        }

        #endregion


        #region Misc Functions

        private string ConvertBritishToAmericanDates(string sql)
        {            
            string rgxDate = "([0-9]{2})/([0-9]{2})/([0-9]{4})";
            Regex r = new Regex(rgxDate);
            sql = r.Replace(sql, "$2/$1/$3");
            return sql;
        }

        #endregion
    }
}
