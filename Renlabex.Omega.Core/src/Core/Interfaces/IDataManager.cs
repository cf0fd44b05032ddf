using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for IDataManager.
	/// </summary>
	public interface IDataManager
	{
		//========================
		//	Record Mangement
		//========================

		bool Locked{get;}
        
		// Returns primary key of inserted Record
		int InsertRow(DataRow Row);

		// Returns primary key of updated Record
		int SaveRow(DataRow Row);
        /// <summary>
        /// Overload that names the target table and primary key explicitly instead of taking them
        /// from the row.
        /// </summary>
        int SaveRow(DataRow Row, string TableName, string PrimaryKey);

        /// <summary>
        /// Key of the last inserted record.
        /// </summary>
        int InsertID{get;}

		// Deletes the current row
		void DeleteRow(DataRow Row);

		// retrieves table
		DataTable Query(string SQL);

		/// <summary>
		/// Runs the query for column structure rather than for data.
		/// </summary>
		DataTable Schema(string SQL);
        void Fill(string SQL, DataTable destTable);
        /// <summary>
        /// Returns a single value from the query, such as a count.
        /// </summary>
        object ReturnValue(string SQL);
        string ReturnFieldDataForQuery(DataRow Row, string FieldName);

		void Execute(string SQL);
	
		// Parses field, user data and expression operator to a sql query
		string ReturnExpressionAsString(string Field, object Data, SqlExpression SqlExpression, SqlType SqlType);
		/// <summary>
		/// Formats a value as a SQL literal for the given type; used when building conditions.
		/// </summary>
		string ReturnValueAsString(object Value, SqlType Type);
		string SqlBooleanTypeToString(SqlBooleanType Type);


		//========================
		//	Data Structuring
		//========================

		// Retrieves a list of database tables
		ArrayList ReturnTableList();
		/// <summary>
		/// Lists the fields of the given table.
		/// </summary>
		ArrayList ReturnFieldList(Table Table);
		
		// Backup znd rRestore database
        string BackupErrors
        {
            get;
        }

		/// <summary>
		/// Returns false on failure; details can be read from BackupErrors.
		/// </summary>
		bool BackupDatabase(string BackupPath);
		bool RestoreDatabase(string BackupPath);
        /// <summary>
        /// Progress of the current backup, read by polling while it runs.
        /// </summary>
        int BackupProgress
        {
            get;
        }
        int RestoreProgress
        {
            get;
        }

		// Open and Close Connections
		void Connect();
        /// <summary>
        /// Overload that connects to the named initial catalogue.
        /// </summary>
        void Connect(string InitialCatalogue);
		void ReConnect();


		// Field creation and deletion
        bool FieldExists(Field Field);
		bool FieldExists(string Table, string Field);
		void CreateField(Field Field);
        
        bool TableExists(string TableName);
		void CreateTable(Table Table);
		void DeleteTable(string TableName);

		void DeleteField(Field Field);

		/// <summary>
		/// Brings an existing column From into line with the definition To.
		/// </summary>
		void ReconcileField(Field From, Field To);
		void ReconcileTableData(Table Table, XmlNode Data);
	}
}

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// ReturnExpressionAsString in the form callers use without a SqlType: the type follows the value.
	/// </summary>
	public static class DataManagerExpressions
	{
		public static string ReturnExpressionAsString(this Interfaces.IDataManager Manager, string Field, object Data, SqlExpression SqlExpression)
		{
			SqlType type = SqlType.String;
			if (Data is DateTime) type = SqlType.Date;
			else if (Data is bool) type = SqlType.Boolean;
			else if (Data is int || Data is short) type = SqlType.Number;
			else if (Data is long) type = SqlType.BigNumber;
			else if (Data is decimal || Data is double || Data is float) type = SqlType.Decimal;
			else if (Data is byte[]) type = SqlType.Binary;
			return Manager.ReturnExpressionAsString(Field, Data, SqlExpression, type);
		}
	}
}
