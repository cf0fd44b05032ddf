/*
 * A tab control for a person's date of joining, date of baptism and disjunction certificate flag,
 * which also shows the last visit date read from tblRecord. Load fills the controls from the
 * tblPerson table and falls back to New when no row matches. Save and the recordSaved signal
 * handler write the values back with the same UPDATE logic, and both run record ids through SqlId
 * first. The signal subscription made in the constructor is removed when the control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;

namespace Renlabex.Omega.Tabs
{
    using static Renlabex.Omega.Core.Managers;
    public partial class Dates : UserControl, ITab
    {
        private string recordId;

        public Dates()
        {
            InitializeComponent();
            // The table is looked up by name from RelationshipManager, and New, Load and
            // PopulateControlData all work through it.
            tblPerson = RelationshipManager.Tables["tblPerson"];

            ModuleManager.Signalled += new ModuleSignalEventHandler(ModuleManager_Signalled);
            // Removing a freshly created delegate works because delegates compare equal when their
            // target and method match.
            this.Disposed += (sender, e) => ModuleManager.Signalled -= new ModuleSignalEventHandler(ModuleManager_Signalled);
        }

        public string Title
        {
            get { return "Dates"; }
        }
        
        # region ITab Members

        public void New()
        {
            //Clears all data object data and GUI data
            this.tblPerson.NewRecord();
            // NewRecord must run first so that the blank record is what gets copied into the
            // controls.
            this.tblPerson.PopulateControlData(this);
        }

        public void Load(string recordId)     
        {
            //Loads record from database using the passed ID.
            //Set class var
            this.recordId = recordId;
            // The field keeps the raw id, while the local copy is replaced with the SqlId form
            // used in both queries. For example, "42" stays "42" and "abc" becomes NULL.
            recordId = SqlId(recordId);
            //Set data row
            this.tblPerson.Query("record_id = " + recordId);

            if (this.tblPerson.Data.Rows.Count == 0)
            {
                //Could not find 
                New();
            }
            else
            {
                this.tblPerson.PopulateControlData(this);
                //Upadate labels.
                record_dolv.Text = DataManager.ReturnValue("SELECT record_dolv FROM tblRecord WHERE record_id = " + recordId).ToString();
                // An empty last-visit value is shown as "Not visited".
                if (record_dolv.Text == "") record_dolv.Text = "Not visited";
            }

        }

        public void Save(string recordId)
        {
            recordId = SqlId(recordId);
            //Update the disjunction certificate.
            //Handling nulls on dates since it's not a required field
            if (this.person_doj.Text.ToString().Length != 0 && this.person_dobp.Text.ToString().Length != 0)
            {
                // One of four branches, chosen by which date boxes contain text. The certificate
                // flag is written in every branch, but a date column is only in the SET list when
                // its box is non-empty, so a blank box leaves the stored date unchanged. For
                // example, a filled joining date with a blank baptism date takes the second
                // branch.
                DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + ", person_doj = " + DataManager.ReturnValueAsString(person_doj.Date, SqlType.Date) + ", person_dobp = " + DataManager.ReturnValueAsString(person_dobp.Date, SqlType.Date) + " WHERE record_id = " + recordId);
            }
            else if (this.person_doj.Text.ToString().Length != 0 && this.person_dobp.Text.ToString().Length == 0)
            {
                DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + ", person_doj = " + DataManager.ReturnValueAsString(person_doj.Date, SqlType.Date) + " WHERE record_id = " + recordId);
            }
            else if (this.person_doj.Text.ToString().Length == 0 && this.person_dobp.Text.ToString().Length != 0)
            {
                DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + ", person_dobp = " + DataManager.ReturnValueAsString(person_dobp.Date, SqlType.Date) + " WHERE record_id = " + recordId);
            }
            else
            {
                DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + " WHERE record_id = " + recordId);
            }
        }

        public void Enable()
        {
            SetEnabledControls(this, true);
        }

        public void Disable()
        {
            SetEnabledControls(this, false);
        }

        private void SetEnabledControls(Control ctl, Boolean enabled)
        {
            // The check uses the simple type name, so a subclass with a different name is not
            // matched by these comparisons.
            string ctltype = ctl.GetType().Name;
            if (ctltype == "TextBox" || ctltype == "RenlabexCombo" || ctltype == "CheckBox" || ctltype == "RenlabexGrid" || ctltype == "ComboBox" || ctltype == "RenlabexCalendarTextBox")
            {
                ctl.Enabled = enabled;
                // Checkboxes keep their own background, and every other matched control is given a
                // white one.
                if (ctltype != "CheckBox") ctl.BackColor = Color.White;
                if (enabled)
                {
                    ctl.ForeColor = Color.Black;
                }
                else
                {
                    ctl.ForeColor = Color.Black;
                }
            }
            // Buttons only have Enabled toggled, and their colours are left as they are.
            if (ctltype == "Button")
            {
                ctl.Enabled = enabled;
            }
            // Recursion reaches controls nested inside containers, starting from the tab itself.
            if (ctl.Controls.Count > 0)
            {
                foreach (Control c in ctl.Controls)
                {
                    SetEnabledControls(c, enabled);
                }
            }
        }
        # endregion

        private static string SqlId(string id)
        {
            long value;
            // long.TryParse accepts an optional sign and surrounding whitespace. For example, "
            // 007 " becomes "7", while "", "x1" or null become "NULL".
            return long.TryParse(id, out value) ? value.ToString() : "NULL";
        }

        private Object ModuleManager_Signalled(String SignalCode, Object SignalData)
        {
            // Every other signal code is ignored and null is returned. For recordSaved, the text
            // of SignalData is taken as the record id and the current control values are written
            // with the same branching as Save.
            if (SignalCode == "recordSaved")
            {
                string signalRecordId = SqlId(SignalData.ToString());
                //Update the disjunction certificate.
                if (this.person_doj.Text.ToString().Length != 0 && this.person_dobp.Text.ToString().Length != 0)
                {
                    DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + ", person_doj = " + DataManager.ReturnValueAsString(person_doj.Date, SqlType.Date) + ", person_dobp = " + DataManager.ReturnValueAsString(person_dobp.Date, SqlType.Date) + " WHERE record_id = " + signalRecordId);
                }
                else if (this.person_doj.Text.ToString().Length != 0 && this.person_dobp.Text.ToString().Length == 0)
                {
                    DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + ", person_doj = " + DataManager.ReturnValueAsString(person_doj.Date, SqlType.Date) + " WHERE record_id = " + signalRecordId);
                }
                else if (this.person_doj.Text.ToString().Length == 0 && this.person_dobp.Text.ToString().Length != 0)
                {
                    DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + ", person_dobp = " + DataManager.ReturnValueAsString(person_dobp.Date, SqlType.Date) + " WHERE record_id = " + signalRecordId);
                }
                else
                {
                    DataManager.Execute("UPDATE tblPerson SET person_disjunction_certificate = " + DataManager.ReturnValueAsString(person_disjunction_certificate.Checked, SqlType.Bit) + " WHERE record_id = " + signalRecordId);
                }
            }
            return null;
        }
    }
}
