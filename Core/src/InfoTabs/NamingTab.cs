/*
 * Edits a record's four salutation and four address strings plus a lock flag, keeping them in step
 * with the tblName table and the record_lock_names column of tblrecord. LoadRecord or New must run
 * before Save, because Save depends on the recordId, newRecord and namingOptions they set.
 * LoadRecord fills the controls and stores a concatenated snapshot of the eight text boxes; Save
 * builds the same string again and compares the two to decide whether to rebuild a related
 * record's naming. A module signal can also overwrite the boxes while the lock box is unchecked.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Reports;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Info tab for editing a record's salutation and address naming options.
    /// </summary>
    public partial class NamingTab : ChurchInfoTab
    {
        private System.ComponentModel.IContainer components = null;

        private TextBox name_salutation_general;
        private TextBox name_salutation_formal;
        private TextBox name_salutation_legal;
        private TextBox name_salutation_report;
        private TextBox name_address_general;
        private CheckBox record_lock_names;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox name_address_legal;
        private TextBox name_address_report;
        private TextBox name_address_formal;
        private Label label5;
        private Label label6;
        private Label label7;
        private GroupBoxArea groupBoxArea1;
        private GroupBoxArea groupBoxArea2;
        private Label label8;

        /// <summary>
        /// Set by New; Save uses it to choose between stamping the current row with the
        /// application's record id and re-querying the loaded one.
        /// </summary>
        bool newRecord = false;
        /// <summary>
        /// Filled by LoadRecord or, for new records, by Save, and spliced into every SQL filter
        /// this tab runs.
        /// </summary>
        string recordId = "";
        Table tblName;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public NamingTab()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Resolved once here; every later call on this tab shares the same table object.
            tblName = RelationshipManager.Tables["tblName"];
            // Lets other modules push computed naming values into this tab while it exists.
            ModuleManager.Signalled += new ModuleSignalEventHandler(ModuleManager_Signalled);

        }

        // Allow linked data to update this name
        private object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            // Other signal codes are ignored, and every path returns null to the signaller.
            if (SignalCode != "updateNaming")
                return null;
            // A checked lock discards the incoming values so hand-edited names survive.
            if (!record_lock_names.Checked)
            {
                // The payload must be a Hashtable holding all eight keys; each value's ToString
                // becomes the matching box's text.
                Hashtable data = SignalData as Hashtable;
                name_address_formal.Text = data["name_address_formal"].ToString();
                name_address_general.Text = data["name_address_general"].ToString();
                name_address_legal.Text = data["name_address_legal"].ToString();
                name_address_report.Text = data["name_address_report"].ToString();
                name_salutation_formal.Text = data["name_salutation_formal"].ToString();
                name_salutation_general.Text = data["name_salutation_general"].ToString();
                name_salutation_legal.Text = data["name_salutation_legal"].ToString();
                name_salutation_report.Text = data["name_salutation_report"].ToString();
            }
            return null;

        }

        public override void New()
        {
            newRecord = true;
            tblName.NewRecord();
        }

        public override void LoadRecord(string recordID)
        {
            recordId = recordID;
            tblName.Query("record_id = " + recordID);
            tblName.PopulateControlData(this);
            // The lock flag lives on tblrecord, not tblName, so it is read with its own query.
            object lockNames = DataManager.ReturnValue("SELECT record_lock_names FROM tblrecord WHERE record_id = " + recordId);
            if (lockNames != null)
            {
                bool result = false;
                // TryParse accepts only "True" or "False" in any case, so a stored value such as
                // "1" leaves result false and the box unchecked.
                bool.TryParse(lockNames.ToString(), out result);
                record_lock_names.Checked = result;
            }
            else
            {
                record_lock_names.Checked = false;
            }
            // Snapshot of the loaded text, built in the same field order as in Save so the two
            // strings can be compared directly.
            namingOptions = name_address_formal.Text.ToString()
                + name_address_general.Text.ToString()
                + name_address_legal.Text.ToString()
                + name_address_report.Text.ToString()
                + name_salutation_formal.Text.ToString()
                + name_salutation_general.Text.ToString()
                + name_salutation_legal.Text.ToString()
                + name_salutation_report.Text.ToString();

        }

        public override string[] SupportedRecordTypes
        {
            // The tab is offered only for record types "1" and "3".
            get { return new string[] { "1", "3" }; }
        }


        /// <summary>
        /// Stays null until LoadRecord runs, so after New alone any text, even empty, counts as
        /// changed.
        /// </summary>
        string namingOptions;

        /// <summary>
        /// Save the tab
        /// </summary>
        public override void Save()
        {
            string newNamingOptions = name_address_formal.Text.ToString()
                + name_address_general.Text.ToString()
                + name_address_legal.Text.ToString()
                + name_address_report.Text.ToString()
                + name_salutation_formal.Text.ToString()
                + name_salutation_general.Text.ToString()
                + name_salutation_legal.Text.ToString()
                + name_salutation_report.Text.ToString();

            if (newRecord)
            {
                // ApplicationData["recordID"] must already hold the new record's id when Save
                // runs; it fills the record id and both name_record columns.
                recordId = ApplicationData["recordID"].ToString();
                tblName.CurrentRow["record_id"] = recordId;
                tblName.CurrentRow["name_record_a"] = recordId;
                tblName.CurrentRow["name_record_b"] = recordId;
            }

            if (!newRecord)
            {
                // Create a record if nothing is loaded
                if (tblName.CurrentRow == null)
                {
                    // Starts a fresh row, copies the controls into it, then attaches the loaded
                    // id.
                    tblName.NewRecord();
                    tblName.GatherControlData(this);
                    tblName.CurrentRow["record_id"] = recordId;
                }
                else
                {
                    // Re-fetches the existing row by id before copying the controls' values onto
                    // it.
                    tblName.Query("record_id = " + recordId);
                    tblName.GatherControlData(this);
                }
            }
            // The name row is written before the lock flag is updated on tblrecord.
            tblName.Save();
            DataManager.Query("UPDATE tblrecord SET record_lock_names =  "
                + DataManager.ReturnValueAsString(record_lock_names.Checked, SqlType.Boolean) +
                " WHERE record_id = " + recordId);
            // If this is a person, alert the family group about the change if needed
            object relatedTo = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_id = 2 AND rel_data_a = " + recordId);
            // Rebuilding runs only when a rel_id 2 link gives a related record and the text
            // differs from the load-time snapshot.
            if (relatedTo != null)
            {
                if (namingOptions != newNamingOptions)
                    ChurchMain.ReconstructNamingOptions(relatedTo.ToString());
            }
        }
    }
}
