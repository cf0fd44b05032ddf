/*
 * Provides a tab that shows whether a person is a communicant, their first communion date, a grid
 * of the dates they attended communion and a label with the latest of those dates. Load fills the
 * grid from tblCommunion with a direct query, then queries the shared tblPerson table and pushes
 * its row into the controls. Two paths write the checkbox and date back: Save, called through the
 * tab interface, and the handler for the module manager's "recordSaved" signal. That handler is
 * subscribed in the constructor and removed in Dispose. Enable and Disable walk the whole control
 * tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Controls;

namespace Renlabex.Omega.Tabs {
	using static Renlabex.Omega.Core.Managers;
    public class Communion : System.Windows.Forms.UserControl, ITab {

        private Renlabex.Controls.RenlabexCalendarTextBox first_communion;
        private Renlabex.Controls.RenlabexGrid lstAttendance;

        private System.Windows.Forms.CheckBox person_communicant;
        private System.Windows.Forms.Label label2;

        private string recordId;
        /// <summary>
        /// Shared table taken from RelationshipManager; New and Load both query or reset it, so its
        /// current row is whatever the last call left.
        /// </summary>
        private Table tblPerson;

        private System.Windows.Forms.Label lblLastCommunion;
        private System.ComponentModel.Container components = null;

        public Communion()
        {
            InitializeComponent();

            // The column key matches the comm_date field selected in Load, so the DataTable rows
            // bind to this single column.
            RenlabexGridColumn col = lstAttendance.Columns.NewColumn("comm_date", "Attended communion on the following dates:", RenlabexGridCellBehaviourType.DateTime);
            RenlabexGridCellBehaviourDateTime colBehaviour = col.ColumnBehaviour as RenlabexGridCellBehaviourDateTime;
            colBehaviour.Format = RenlabexGridDateTimeFormat.DateLongTime;
            // A DataTable data control is needed because Load assigns a DataTable as the grid's
            // DataSource.
            lstAttendance.DataControl = new RenlabexGridDataControlDataTable(lstAttendance);
            lstAttendance.ColumnWidths = "100%";
            tblPerson = (Table)RelationshipManager.Tables["tblPerson"];
            // The manager holds a reference to this handler for as long as the subscription lasts,
            // which is why Dispose removes it.
            ModuleManager.Signalled +=new ModuleSignalEventHandler(ModuleManager_Signalled);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // A new delegate for the same method on the same instance compares equal, so this
                // removes the handler added in the constructor.
                ModuleManager.Signalled -= new ModuleSignalEventHandler(ModuleManager_Signalled);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
// Note: The following procedure is required by Windows Form Designer
// It can be modified using Windows Form Designer.  
// Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.first_communion = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.lstAttendance = new Renlabex.Controls.RenlabexGrid();
            this.person_communicant = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLastCommunion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // first_communion
            // 
            this.first_communion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.first_communion.Date = new System.DateTime(((long)(0)));
            this.first_communion.Location = new System.Drawing.Point(240, 8);
            this.first_communion.Name = "first_communion";
            this.first_communion.Size = new System.Drawing.Size(128, 20);
            this.first_communion.TabIndex = 19;
            this.first_communion.Text = "";
            // 
            // lstAttendance
            // 
            this.lstAttendance.AutoScroll = true;
            this.lstAttendance.BackColor = System.Drawing.Color.White;
            this.lstAttendance.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstAttendance.BorderWidth = 1;
            this.lstAttendance.DefaultColumnWidth = 100;
            this.lstAttendance.DefaultRowHeight = 18;
            this.lstAttendance.FireEvents = true;
            this.lstAttendance.GridBehaviour = null;
            this.lstAttendance.HeadingHeight = 18;
            this.lstAttendance.Location = new System.Drawing.Point(8, 32);
            this.lstAttendance.Name = "lstAttendance";
            this.lstAttendance.SelectedIndex = -1;
            this.lstAttendance.SelectedValue = null;
            this.lstAttendance.Size = new System.Drawing.Size(616, 128);
            this.lstAttendance.SortColumn = null;
            this.lstAttendance.SortDirection = false;
            this.lstAttendance.TabIndex = 18;
            this.lstAttendance.VScrollPosition = 0;
            // 
            // person_communicant
            // 
            this.person_communicant.Location = new System.Drawing.Point(8, 8);
            this.person_communicant.Name = "person_communicant";
            this.person_communicant.TabIndex = 17;
            this.person_communicant.Text = "Communicant?";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(148, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "First Communion";
            // 
            // lblLastCommunion
            // 
            this.lblLastCommunion.Location = new System.Drawing.Point(392, 13);
            this.lblLastCommunion.Name = "lblLastCommunion";
            this.lblLastCommunion.Size = new System.Drawing.Size(160, 16);
            this.lblLastCommunion.TabIndex = 21;
            // 
            // Communion
            // 
            this.Controls.Add(this.lblLastCommunion);
            this.Controls.Add(this.first_communion);
            this.Controls.Add(this.lstAttendance);
            this.Controls.Add(this.person_communicant);
            this.Controls.Add(this.label2);
            this.Name = "Communion";
            this.Size = new System.Drawing.Size(632, 168);
            this.ResumeLayout(false);

        }
#endregion

        /// <summary>
        /// Acts only on "recordSaved" and returns null for every signal. SignalData's string form
        /// is used as the record id.
        /// </summary>
        object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            if (SignalCode == "recordSaved")
            {
                // With an empty date box only the communicant flag is updated, so the stored
                // first_communion is left as it was.
                if (first_communion.Text.ToString().Length != 0)
                {
                    // Single quotes in the typed date are doubled so they stay inside the SQL
                    // literal. The text is written as typed, not as a parsed date.
                    DataManager.Query("UPDATE tblPerson SET person_communicant = " + DataManager.ReturnValueAsString(person_communicant.Checked, SqlType.Boolean) + ", first_communion = ' " + first_communion.Text.ToString().Replace("'", "''") + "' WHERE record_id = " + SignalData.ToString());
                }
                else
                {
                    DataManager.Query("UPDATE tblPerson SET person_communicant = " + DataManager.ReturnValueAsString(person_communicant.Checked, SqlType.Boolean) + " WHERE record_id = " + SignalData.ToString());
                }
            }
            return null;
        }

        #region ITab

        public string Title {
            get{
                return "Communion";
            }
        }

        /// <summary>
        /// Resets the shared table to a new record and pushes its values into this tab's controls.
        /// </summary>
        public void New() {
            tblPerson.NewRecord();
            tblPerson.PopulateControlData(this);
        }

        /// <summary>
        /// The grid is filled before the person lookup. If no person row exists, New runs instead,
        /// and the last-communion label is not touched in that branch.
        /// </summary>
        public void Load(string recordId) {

            this.recordId = recordId;

            DataTable tbl = DataManager.Query("SELECT comm_date FROM tblCommunion WHERE record_id = " + recordId);
            lstAttendance.DataSource = tbl;

            tblPerson.Query("record_id = " + recordId);
            if (tblPerson.Data.Rows.Count == 0) {
                New();
            }
            else {

                tblPerson.PopulateControlData(this);

                // When the scalar's string form is empty, for example when there are no attendance
                // rows, the label is cleared.
                string strLastCommunion = DataManager.ReturnValue("SELECT MAX(comm_date) FROM tblCommunion WHERE record_id = " + recordId).ToString();
                if (strLastCommunion != "") lblLastCommunion.Text = "Last Communion: " + strLastCommunion;
                else lblLastCommunion.Text = "";

            }
        }

        /// <summary>
        /// Uses the recordId argument rather than the stored field, and writes the calendar's Date
        /// value, whereas the signal handler writes its Text.
        /// </summary>
        public void Save(string recordId) {

            DataManager.Execute("UPDATE tblPerson SET person_communicant = " + DataManager.ReturnValueAsString(person_communicant.Checked, SqlType.Boolean)
                                + ", first_communion = " + DataManager.ReturnValueAsString(first_communion.Date, SqlType.DateTime)
                                + " WHERE record_id = " + recordId);
            
        }

        public void Enable() {
            this.SetEnabledControls(this, true);
        }
        public void Disable() {
            this.SetEnabledControls(this, false);
        }

        #endregion

        /// <summary>
        /// Matches on the exact runtime type name, so a control whose type has another name is left
        /// alone, though its children are still visited.
        /// </summary>
        private void SetEnabledControls(Control ctl, bool enabled) {

            string controlType = ctl.GetType().Name;

            if (controlType == "TextBox" || controlType == "RenlabexCombo" || controlType == "CheckBox" || controlType == "RenlabexGrid" || controlType == "ComboBox" || controlType == "RenlabexCalendarTextBox")
            {
                ctl.Enabled = enabled;
                // Check boxes keep their own back colour, and every other listed type is forced to
                // white.
                if (controlType != "CheckBox") ctl.BackColor = Color.White;
                if (enabled)
                {
                    ctl.ForeColor = Color.Black;
                }
                else
                {
                    ctl.ForeColor = Color.Black;
                }
            }

            if (controlType == "Button")
            {
                ctl.Enabled = enabled;
            }

            // Runs after the first block, so a grid ends up enabled whatever the flag is.
            if (controlType == "RenlabexGrid")
            {
                ctl.Enabled = true;
            }

            // Recurses through every child, so nested panels are covered.
            if (ctl.Controls.Count > 0) {
                    foreach (Control c in ctl.Controls) {
                    this.SetEnabledControls(c, enabled);
                }
            }
        }
    }
}
