/*
 * Imports contacts from the worksheet named Sheet1 of an Excel file whose path is typed or browsed
 * in the form. ImportFile reads the sheet through a Jet OLE DB connection, with the first row as
 * column names. If the sheet has a RecordNumber column it updates the listed records; otherwise it
 * creates a new record and person for non-blank rows. Named columns are copied through two fixed
 * maps, and where there is a person row the record is saved, then the person, then the record
 * again with its person id and names. cmdImport_Click turns file and format exceptions into alert
 * messages.
 */
extern alias OleDbStub;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using OleDbDataAdapter = OleDbStub::System.Data.OleDb.OleDbDataAdapter;
using System.Data.Sql;
using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public partial class frmImports : Renlabex.Omega.Controls.OmegaBaseForm
    {
        #region Constructors (1)

        public frmImports()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods (5)

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Private Methods (4) 

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // Only an OK result copies the chosen path into the file box; cancelling keeps
            // whatever was typed.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtFilename.Text = openFileDialog1.FileName;
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            try
            {
                ImportFile(txtFilename.Text);
            }
            catch (System.IO.FileNotFoundException)
            {
                Prompt.Alert("Sorry, the file could not be opened. Please ensure the path is correct and that the file is not currently open.",
                    "File Access Error");
            }
            catch (OleDbException)
            {
                Prompt.Alert("Sorry, the file could not be opened. Please ensure the path is correct and that the file is not currently open.",
                    "File Access Error");
            }
            catch (System.IO.InvalidDataException)
            {
                Prompt.Alert("Sorry, the file is not in the correct format. Please ensure the file contains a RecordNumber field.", "File Format Error");
            }
        }

        private void ImportFile(string fileName)
        {
            // Debug.Assert only acts in debug builds; the check below makes an empty name raise
            // FileNotFoundException, so it reaches the same alert as a missing file.
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(fileName), "!string.IsNullOrEmpty( fileName )");

            if (string.IsNullOrEmpty(fileName))
            {
                throw new FileNotFoundException();
            }

            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException();
            }

            // Imex=1 makes Jet read mixed-type columns as text, and HDR=Yes takes the first sheet
            // row as column names, which the RecordNumber and mapping lookups depend on.
            string myConnection = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" +
                fileName +
                ";Extended Properties=\"Excel 8.0;" + "Imex=1;" + "HDR=Yes;\"";

            OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", myConnection);

            DataTable headers = new DataTable();
            da.Fill(headers);

            bool bImportingNew = false;

            // The presence of a RecordNumber header sets the mode for the whole file: with it,
            // rows update existing records; without it, each row makes a new contact.
            if (!headers.Columns.Contains("RecordNumber"))
            {
                bImportingNew = true;
            }

            // Keys are sheet column names and values are tblRecord fields; sheet columns found in
            // neither this map nor PersonMapping are ignored.
            Dictionary<string, string> RecordMapping = new Dictionary<string, string>();
            RecordMapping.Add("Address1", "record_address_1");
            RecordMapping.Add("Address2", "record_address_2");
            RecordMapping.Add("Postcode", "record_address_postcode");
            RecordMapping.Add("Town", "record_address_town");
            RecordMapping.Add("County", "record_address_county");
            RecordMapping.Add("Country", "record_address_country");

            Dictionary<string, string> PersonMapping = new Dictionary<string, string>();
            PersonMapping.Add("Title", "person_title");
            PersonMapping.Add("FirstName", "person_forename");
            PersonMapping.Add("Surname", "person_surname");

            Table TableRecord = RelationshipManager.Tables[ "tblRecord" ];
            Table TablePerson = RelationshipManager.Tables[ "tblPerson" ];

            int row = 0;

            foreach (DataRow dr in headers.Rows)
            {
                row++;

                Console.WriteLine("Line: " + row);

                if (!bImportingNew)
                {
                    string recordNumber = dr["RecordNumber"].ToString();

                    // Skip blank rows
                    if (string.IsNullOrEmpty(recordNumber))
                    {
                        continue;
                    }

                    int recordId;
                    // A RecordNumber that is not an integer, such as R12, skips the row without a
                    // message.
                    if (!int.TryParse(recordNumber, out recordId))
                    {
                        continue;
                    }

                    // Both tables are loaded with the rows for this record id; the filter is built
                    // from the parsed integer, not from the cell text.
                    TableRecord.Query("record_id = " + recordId);
                    TablePerson.Query("record_id = " + recordId);
                }
                else
                {
                    // Skip blank rows
                    if (string.IsNullOrEmpty(string.Concat(dr.ItemArray)))
                    {
                        continue;
                    }

                    TableRecord.NewRecord();
                    TablePerson.NewRecord();
                }

                // Rows are written only when the record table holds exactly one row; an unknown
                // record id loads none, and the sheet row is then skipped without a message.
                if (TableRecord.Data.Rows.Count == 1)
                {
                    foreach (DataColumn dc  in headers.Columns)
                    {
                        // DBNull cells are replaced by "" in the sheet row itself, so mapped
                        // fields receive an empty string rather than DBNull.
                        if (dr[dc.ColumnName] == DBNull.Value)
                        {
                            dr[dc.ColumnName] = "";
                        }

                        if (RecordMapping.ContainsKey(dc.ColumnName))
                        {
                            TableRecord.CurrentRow[RecordMapping[dc.ColumnName]] = dr[dc.ColumnName];
                        }

                        // The person tab shows and saves the first line as number, flat and street.
                        if (dc.ColumnName == "Address1")
                        {
                            // Number and flat are cleared so that the whole Address1 value stands
                            // as the street.
                            TableRecord.CurrentRow["record_address_no"] = "";
                            TableRecord.CurrentRow["record_address_flat"] = "";
                            TableRecord.CurrentRow["record_address_street"] = dr[dc.ColumnName];
                        }

                        // A listed record with no person row (a family) takes no person fields.
                        if (PersonMapping.ContainsKey(dc.ColumnName) && TablePerson.CurrentRow != null)
                        {
                            TablePerson.CurrentRow[PersonMapping[dc.ColumnName]] = dr[dc.ColumnName];
                        }
                    }

                    if (bImportingNew)
                    {
                        // Only new records get a record_type of 1; updated records keep theirs.
                        TableRecord.CurrentRow["record_type"] = "1";
                    }
                    TableRecord.Save();

                    // The person row is saved for a new contact and for a listed record that has one.
                    if (bImportingNew || TablePerson.CurrentRow != null)
                    {
                        // The person row is linked to the record by the record_id read after the
                        // first record save.
                        TablePerson.CurrentRow["record_id"] = TableRecord.CurrentRow["record_id"].ToString();
                        TablePerson.Save();

                        // The record is saved a second time so that it points back to its person
                        // row and takes its names.
                        TableRecord.CurrentRow["id"] = TablePerson.CurrentRow["person_id"].ToString();
                        // Named and sorted as a person made through the Membership screen is.
                        TableRecord.CurrentRow["record_name"] = (TablePerson.CurrentRow["person_forename"] + " " + TablePerson.CurrentRow["person_surname"]).Trim();
                        // For forename Ann, surname Lee and record id 7, this gives the name "Ann
                        // Lee" and the sort key "Lee Ann-7".
                        TableRecord.CurrentRow["record_sort"] = TablePerson.CurrentRow["person_surname"] + " " + TablePerson.CurrentRow["person_forename"] + "-" + TableRecord.CurrentRow["record_id"];
                        TableRecord.Save();

                        // New contacts also have ReconstructNamingOptions run by name through
                        // ModuleManager, with the record id passed as a string.
                        if (bImportingNew)
                            ModuleManager.ReturnMethod("ReconstructNamingOptions").Invoke(new object[] { TableRecord.CurrentRow["record_id"].ToString() });
                    }
                }
            }

            // The message is shown once the loop ends, whether or not any rows were skipped.
            Prompt.Information("File successfully imported.", "Import Successful");
        }

        #endregion Windows Form Designer generated code 

        #endregion Methods
    }
}
