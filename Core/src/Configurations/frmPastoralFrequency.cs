/*
 * Edits one row of the pastoral frequency table in a dialog. The parameterless constructor starts
 * a new record, while the ID constructor queries an existing row and fills the group box's
 * controls from it. Save checks that a name was entered, copies the controls back into the table,
 * saves and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
    public partial class frmPastoralFrequency : Form
    {
        Renlabex.Omega.Core.Table tblPastoralFrequency;
        /// <summary>
        /// Stays empty when the dialog is adding a new frequency.
        /// </summary>
        string frequencyId = "";

        public frmPastoralFrequency()
        {
            InitializeComponent();

            tblPastoralFrequency = RelationshipManager.Tables["tblPastoralFrequency"];
            tblPastoralFrequency.NewRecord();
        }

        public frmPastoralFrequency(string frequencyID)
        {
            InitializeComponent();

            frequencyId = frequencyID;
            tblPastoralFrequency = RelationshipManager.Tables["tblPastoralFrequency"];
            tblPastoralFrequency.Query("frequency_id = " + frequencyId);
            tblPastoralFrequency.PopulateControlData(groupBoxArea1);
            tblPastoralFrequency.Save();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A name made only of spaces counts as empty, so the alert shows and the dialog stays
            // open.
            if (frequency_type_name.Text.Trim().Length == 0)
            {
                Renlabex.Controls.Prompt.Alert("You must enter a pastoral frequency!", "Pastoral Type"); 
            }
            else
            {
                tblPastoralFrequency.GatherControlData(groupBoxArea1);
                tblPastoralFrequency.Save();

                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
