using System;
using System.Collections.Generic;
using System.Linq;
using Renlabex.Reports.Generation;
using System.Data;
using System.Diagnostics;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.CustomFields {
	using static Renlabex.Omega.Core.Managers;
    class DatabaseLookup : CustomField {

        private string databaseTableName = "";
        private string primaryKey = "";
        private string valueField = "";
        private string foreignKey = "";

        public DatabaseLookup() {}

        public string DatabaseTableName {
            set { databaseTableName = value; }
        }

        public string PrimaryKey {
            set { primaryKey = value; }
        }

        public string ValueField {
            set { valueField = value; }
        }

        public string ForeignKey {
            set { foreignKey = value; }
        }

		/// <summary>
		/// This function populates the selected field with data from another table.
		/// </summary>
        public override void Populate(DataTable reportData) {
            // Raise assertions to make sure that the data provided is valid.
            Debug.Assert(!string.IsNullOrEmpty(databaseTableName), "Lookup table name not set");
            // All four settings must be assigned before Populate runs, because each one names a
            // table or column used below.
            Debug.Assert(!string.IsNullOrEmpty(primaryKey), "Primary key not set");
            Debug.Assert(!string.IsNullOrEmpty(valueField), "Value field not set");
            Debug.Assert(!string.IsNullOrEmpty(foreignKey), "Foreign key not set");

			// Before running, write message to progress manager.
			ProgressDialog dialog = ProgressDialog.GetDialog("Generation");
			// Progress is tracked per field, under this field's name in the "Generation" dialog.
			ProgressInformation report = dialog[FieldName];
			report.Message = "Preparing Field: " + FieldName;
            report.Position = 0;

			// Check that this field is added to the table.
			if (!reportData.Columns.Contains(FieldName)) { 
				// The column is added only once, so running Populate again overwrites values
				// instead of failing.
				reportData.Columns.Add(FieldName, this.FieldType); 
			}

			// Load the lookup table
            DataTable data = DataManager.Query("SELECT * FROM " + databaseTableName);

            // Store the lookup table in a variable (for faster processing)
            Dictionary<string, string> lookup = new Dictionary<string, string>();
            // Keys are compared as strings. A repeated primary key makes Dictionary.Add throw and
            // stops the field.
            foreach (DataRow row in data.Rows)
                lookup.Add(row[primaryKey].ToString(), row[valueField].ToString());

            // A row whose foreign key has no match keeps its current value, which is DBNull in a
            // newly added column.
            foreach (DataRow row in reportData.Rows) {
                // Check for the id in the lookup table.
				if (lookup.ContainsKey(row[foreignKey].ToString()))
					row[FieldName] = lookup[row[foreignKey].ToString()];
                // The position advances once per report row, so it ends at reportData.Rows.Count.
                report.Position++;
                dialog.UpdateStatus();
            }

		}
    }
}
