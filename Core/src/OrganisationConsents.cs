/*
 * A form that lists, for the organisation and period chosen in the picker, each non-leader record
 * in that period with a tick column per consent item. Changing the period rebuilds the grid, plus
 * a key panel mapping numbered column headings to item names. Edit or a double-click opens
 * frmRenewConsent for the selected record, and the grid is rebuilt when that dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using static Renlabex.Omega.Core.Managers;
using Renlabex.Omega.Organisations;

namespace Renlabex.Omega
{
    public partial class OrganisationConsents : Form
    {
        Renlabex.Omega.Core.Table tblPerson;
        public OrganisationConsents()
        {
            InitializeComponent();
            tblPerson = RelationshipManager.Tables["tblPerson"];
            organisationPeriod1.RemoveAllPeriod = true;
            organisationPeriod1.RemoveAllOrgs = true;            
            OrganisationsMenuStrip OrganisationsMenuStrip = new OrganisationsMenuStrip();
            // Clicking the Take me to... button shows this menu at the cursor position.
            cmdActions.ContextMenuStrip = OrganisationsMenuStrip.MenuStrip;
        }

        private void lstOrganisationConsent_RowSelected(RenlabexGridRow Row)
        {
        }

        private void cmdConsentForms_Click(object sender, EventArgs e)
        {
            ConsentForms ConsentForms = new ConsentForms();
            ConsentForms.ShowDialog();
        }

        private void cmdActions_MouseClick(object sender, MouseEventArgs e)
        {
            cmdActions.ContextMenuStrip.Show(Cursor.Position);            
        }

        private void organisationPeriod1_PeriodChanged(object sender, EventArgs e)
        {
            LoadConsent();
        }

        private void LoadConsent()
        {
            // Grid and key are emptied before the guards, so an invalid selection leaves the grid
            // showing its empty message instead of earlier data.
            grpKey.Controls.Clear(); //clear key table first
            lstOrganisationConsent.Rows.Clear();
            lstOrganisationConsent.Columns.Clear();
            lstOrganisationConsent.SelectedIndex = -1;
            // "0" parses as a number and so needs its own check; the TryParse below rejects any
            // other non-numeric period or organisation id before either goes into a query.
            if (organisationPeriod1.periodID == "" || organisationPeriod1.periodID == null || organisationPeriod1.periodID == "0")
                return;
            long numericID;
            if (!long.TryParse(organisationPeriod1.periodID, out numericID) || !long.TryParse(Convert.ToString(organisationPeriod1.involvementID), out numericID))
                return;
            lstOrganisationConsent.Columns.NewColumn("record_name", "Record");
            lstOrganisationConsent.Columns.NewColumn("record_address_1", "Address");
            lstOrganisationConsent.Columns.NewColumn("record_phone", "Phone");

            //get consent items for the organisation
            string CW = "100%,140,140";
            // Items with involvement_id 0 sort first, followed by this organisation's own items,
            // each group ordered by name.
            DataTable dtConsent = DataManager.Query("SELECT * FROM tblConsentItems WHERE item_deleted = 0 AND ( involvement_id = 0 OR involvement_id = " + organisationPeriod1.involvementID + ") ORDER BY involvement_id, item_name");
            Dictionary<string, string> ConsentItems = new Dictionary<string,string>();
            // Item columns are keyed from "3" upward after the three fixed columns and headed from
            // "1". The first item therefore gets key "3", heading "1" and key label "1 - name".
            int column = 3;
            int keyTop = 28;
            foreach (DataRow Consent in dtConsent.Rows)
            {
                // Maps item_id to its column key so consent rows can be placed below.
                ConsentItems.Add(Consent["item_id"].ToString(), column.ToString());
                lstOrganisationConsent.Columns.NewColumn(column.ToString(), (column - 2).ToString(), RenlabexGridCellBehaviourType.Boolean);
                // With two items the widths become "100%,140,140,45,45".
                CW += ",45";                
                Label keyLabel = new Label();
                keyLabel.Text = (column - 2) + " - " + Consent["item_name"].ToString();
                keyLabel.Left = 10;
                // Key labels stack 23 pixels apart from 28: 28, 51, 74.
                keyLabel.Top = keyTop;
                keyLabel.Width = grpKey.Width - 20;
                grpKey.Controls.Add(keyLabel);
                keyTop += 23;
                column++;                
            }
            lstOrganisationConsent.ColumnWidths = CW;
            string SQL = @"SELECT tblRecord.record_id, record_name, record_address_1, record_phone
                        FROM tblInvolvements 
                        LEFT JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id";
            // Only involvements with involvement_leader 0 in the chosen period are listed, sorted
            // by name.
            SQL += " WHERE involvement_leader = 0 AND involvement_period = " + organisationPeriod1.periodID + " ORDER BY record_name";
            DataTable dtRecords = DataManager.Query(SQL);
            foreach (DataRow dtRecord in dtRecords.Rows)
            {
                RenlabexGridRow Row = lstOrganisationConsent.Rows.NewRow();
                Row.Value = dtRecord["record_id"].ToString();
                Row["record_name"].Value = dtRecord["record_name"].ToString();
                Row["record_address_1"].Value = dtRecord["record_address_1"].ToString();
                Row["record_phone"].Value = dtRecord["record_phone"].ToString();
                string CF = @"SELECT item_id
                        FROM tblConsentForm";
                // One query per record fetches the items that record has consent rows for in this
                // period.
                CF += " WHERE involvement_period_id = " + organisationPeriod1.periodID + " AND record_id = " + dtRecord["record_id"].ToString();
                DataTable dtConsentForms = DataManager.Query(CF);
                foreach (DataRow dtConsentForm in dtConsentForms.Rows)
                {
                    // Rows for items not in the map, such as deleted items or another
                    // organisation's, are skipped.
                    if (ConsentItems.ContainsKey(dtConsentForm["item_id"].ToString()))
                    {
                        // A value of 1 ticks the Boolean cell; items without a consent row stay
                        // unset.
                        Row[ConsentItems[dtConsentForm["item_id"].ToString()]].Value = 1;
                    }
                }
            }
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (lstOrganisationConsent.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry you must select a record to edit the consent for this organisation and period.", "Edit Consent");
                return;
            }
            // The selected row's Value is the record_id stored when the grid was built.
            frmRenewConsent RenewConsent = new frmRenewConsent(organisationPeriod1.involvementID, organisationPeriod1.periodID, lstOrganisationConsent.SelectedRow.Value.ToString());
            if (RenewConsent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A full reload also rebuilds the key, so changes made in the dialog appear.
                LoadConsent();
            }
        }

        private void lstOrganisationConsent_DoubleClick(object sender, EventArgs e)
        {
            // Unlike Edit, a double-click with no selection returns quietly without an alert.
            if (lstOrganisationConsent.SelectedIndex == -1 || lstOrganisationConsent.SelectedRow == null)
                return;
            frmRenewConsent RenewConsent = new frmRenewConsent(organisationPeriod1.involvementID, organisationPeriod1.periodID, lstOrganisationConsent.SelectedRow.Value.ToString());
            if (RenewConsent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadConsent();
            }

        }
    }
}
