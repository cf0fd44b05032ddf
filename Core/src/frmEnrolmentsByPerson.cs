/*
 * A form for enrolling one person into several organisations at once and recording their consent
 * items. The constructor wires the person search box and the action menu, then fills
 * pnlOrganisations with one OrganisationSelect row per organisation and pnlConsent with the
 * general consent items. Ticking an organisation adds its own consent items to pnlConsent, and
 * unticking removes them. Save writes an enrolment for each ticked organisation that has a period,
 * plus consent rows for it, then clears and reloads both panels. The fields top and orgTop hold
 * the next free vertical offset in each panel, so they must be reset to 10 whenever a panel is
 * cleared.
 */
using System;
using System.Windows.Forms;
using omc = Renlabex.Omega.Core;
using System.Data;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Organisations;
using Renlabex.Omega.Membership;

namespace Renlabex.Omega
{
    using static Renlabex.Omega.Core.Managers;
    public partial class frmEnrolmentsByPerson : Form
    {
        /// <summary>
        /// Next Top for a control added to pnlConsent. Each add advances it by 30, and it returns
        /// to 10 when the panel is restacked or cleared.
        /// </summary>
        int top = 10;
        /// <summary>
        /// Next Top for a row in pnlOrganisations. Only LoadOrganisations advances it, and
        /// cmdSave_Click resets it before reloading.
        /// </summary>
        int orgTop = 10;
        
        public frmEnrolmentsByPerson()
        {
            // Must run first, because the search box, action button and panels used below are
            // created here.
            InitializeComponent();

            // RECORD SEARCH CONTROL ------------------------------------------------------
            Core.XmlNode node = ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");

            // The search box uses the "GeneralSearch" definition found under "RecordSearch" in the
            // module inventory.
            Controls.RecordSearch search = new Controls.RecordSearch(node);
            recordSearchBox1.RecordSearch = search;

            // Context menu  ---------------------------------------------------
            OrganisationsMenuStrip m = new OrganisationsMenuStrip();
            // cmdActions_MouseClick shows this menu at the pointer.
            cmdActions.ContextMenuStrip = m.MenuStrip;            
            // -----------------------------------------------------------------
            
            LoadOrganisations();
            // Both loads place controls from offset 10. Organisation-specific consent items are
            // only appended later, when a box is ticked, so they appear below the general ones.
            LoadConsentItems();
        }

        private void LoadOrganisations()
        {
            // Organisations are listed by involvement_name, one row every 30 pixels. The third
            // row, for example, gets Top 10 + 2*30 = 70.
            DataTable dt = DataManager.Query("SELECT * FROM tblInvolvement ORDER BY involvement_name");            
            
            foreach (DataRow r in dt.Rows)
            {
                OrganisationSelect os = new OrganisationSelect();

                // Periods are sorted by newest start first, so row 0 is the most recent period and
                // the one the person will be enrolled into.
                DataTable dtPeriod = DataManager.Query("SELECT * FROM tblInvolvementPeriod WHERE involvement_id = " + r["involvement_id"].ToString() + " ORDER BY period_start DESC");
                os.InvID = r["involvement_id"].ToString();

                // An organisation with no period is flagged NoPeriod, and cmdSave_Click skips it
                // even when ticked.
                if (dtPeriod.Rows.Count > 0)
                {
                    os.Period = dtPeriod.Rows[0]["involvement_period_id"].ToString();
                    os.StartDate = dtPeriod.Rows[0]["period_start"].ToString();
                    os.EndDate = dtPeriod.Rows[0]["period_end"].ToString();
                }
                else os.NoPeriod = true;
                    
                os.Top = orgTop;

                pnlOrganisations.Controls.Add(os);
                orgTop += 30;

                // The handler keeps pnlConsent in step with the ticked organisations.
                os.OrgCheckedChanged += new EventHandler(orgSelect_OrgCheckedChanged);
            }
        }

        /// <summary>
        /// When an organisation is ticked, its non-deleted consent items are appended below the
        /// existing ones and tagged with its ID. When it is unticked, controls with matching item
        /// IDs are removed and the rest are restacked.
        /// </summary>
        private void orgSelect_OrgCheckedChanged(object sender, EventArgs e)
        {
            string involvementID = (sender as OrganisationSelect).InvID;
            bool isChecked = (sender as OrganisationSelect).Checked;

            DataTable itemsDT = DataManager.Query("SELECT * FROM tblConsentItems WHERE involvement_id = " + involvementID + " AND item_deleted = 0");

            if (isChecked)
            {
                foreach (DataRow r in itemsDT.Rows)
                {
                    IndividualConsent ci = new IndividualConsent();
                    ci.Loading = true;
                    ci.ConsentItemID = r["item_id"].ToString();
                    ci.Checked = true;
                    // cmdSave_Click writes a Specific item only for the organisation whose ID
                    // matches OrganisationID.
                    ci.Specific = true;
                    ci.OrganisationID = involvementID;
                    ci.Top = top;
                    ci.Left = 10;

                    pnlConsent.Controls.Add(ci);
                    top += 30;
                }
            }
            else
            {
                foreach (DataRow r in itemsDT.Rows)
                {
                    foreach (Control c in pnlConsent.Controls)
                    {
                        IndividualConsent ic = (IndividualConsent)c;
                        if (ic.ConsentItemID == r["item_id"].ToString()) pnlConsent.Controls.Remove(ic); 
                    }

                    // After restacking, top points just below the last control. With two controls
                    // left at 10 and 40, for example, top ends at 70.
                    top = 10;
                    foreach (Control c in pnlConsent.Controls)
                    {
                        IndividualConsent ic = (IndividualConsent)c;
                        ic.Top = top;
                        top += 30;
                    }
                }
            }
        }

        private void LoadConsentItems()
        {
            // Items with involvement_id 0 are the general ones. They are not tagged with an
            // organisation here, and Save writes them for each new enrolment.
            DataTable dt = DataManager.Query("SELECT * FROM tblConsentItems WHERE involvement_id = 0 AND item_deleted = 0");

            foreach (DataRow r in dt.Rows)
            {
                IndividualConsent ci = new IndividualConsent();
                ci.Loading = true;
                ci.ConsentItemID = r["item_id"].ToString();
                ci.Checked = true;
                ci.Top = top;
                ci.Left = 10;

                pnlConsent.Controls.Add(ci);
                top += 30;
            }
        }

        /// <summary>
        /// Pushes the box state onto every control in pnlConsent. The cast relies on that panel
        /// holding only IndividualConsent controls.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked)
            {
                foreach (Control c in pnlConsent.Controls)
                {
                    IndividualConsent ic = (IndividualConsent)c;
                    ic.Checked = true;
                }
            }
            else
            {
                foreach (Control c in pnlConsent.Controls)
                {
                    IndividualConsent ic = (IndividualConsent)c;
                    ic.Checked = false;
                }
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A person must be chosen before anything is written.
            if (recordSearchBox1.RecordID == null)
            {
                Prompt.Alert("Please select a person to enrol into these organisations", "Enrolments by Person");
                return;
            }
            
            string SQL = "";

            int alreadyEnrolledCount = 0;
            int saveCount = 0;

            DataTable periodsDt;
            foreach (OrganisationSelect os in pnlOrganisations.Controls)
            {
                if (os.Checked && !os.NoPeriod)
                {
                    // saveCount counts ticked organisations that have a period, whether or not the
                    // person is already enrolled. With two ticked organisations that both already
                    // hold the person, for example, saveCount is 2 and alreadyEnrolledCount is 2,
                    // so the success message with the note is shown.
                    saveCount++;

                    // Looks for an existing enrolment of this person in this organisation for its
                    // most recent period.
                    periodsDt = DataManager.Query("SELECT * FROM tblInvolvements WHERE record_id = " + recordSearchBox1.RecordID.ToString() + " AND involvement_id = " + os.InvID + " AND involvement_period = " + os.Period);

                    if (periodsDt.Rows.Count == 0) // Checks to see if already enrolled in this organisation and period
                    {
                        SQL = "INSERT INTO tblInvolvements ( involvement_id, record_id, involvement_start, involvement_end, involvement_period ) VALUES ( "
                            + os.InvID + ", " + recordSearchBox1.RecordID.ToString() + ", '" + os.StartDate + "', '" + os.EndDate + "', " + os.Period + " ) ";

                        // The enrolment takes the start and end dates of the period chosen in
                        // LoadOrganisations.
                        DataManager.Execute(SQL);


                        // Save consent items ------------
                        foreach (Control c in pnlConsent.Controls)
                        {
                            IndividualConsent ic = (IndividualConsent)c;
                            if (ic.Checked)
                            {
                                // Consent rows are written only for new enrolments. General items
                                // are written once per enrolled organisation, so one general item
                                // and two new enrolments give two rows. Specific items are written
                                // only for their own organisation.
                                if (!ic.Specific)
                                {
                                    DataManager.Execute("INSERT INTO tblConsentForm ( record_id, involvement_id, item_id, involvement_period_id ) VALUES ( " + recordSearchBox1.RecordID.ToString()
                                        + ", '" + os.InvID + "', '" + ic.ConsentItemID + "', " + os.Period + " )");
                                }
                                else
                                {
                                    if (ic.OrganisationID == os.InvID)
                                    {
                                        DataManager.Execute("INSERT INTO tblConsentForm ( record_id, involvement_id, item_id, involvement_period_id ) VALUES ( " + recordSearchBox1.RecordID.ToString()
                                        + ", '" + os.InvID + "', '" + ic.ConsentItemID + "', " + os.Period + " ) ");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        alreadyEnrolledCount++;
                    }
            
                }                    
            }

            if (saveCount > 0)
            {
                if (alreadyEnrolledCount > 0)
                    Prompt.Information("This person has been successfully added to the selected organisations. \r\n\r\nPlease note: this person was already enrolled in one " +
                        "or more of the selected organisations and will not have been added to those.", "Organisations");
                else
                    Prompt.Information("This person has been successfully added to the selected organisations.", "Organsiations");
                
                // Resets the form for the next person: the search is cleared, both panels are
                // emptied, the offsets go back to 10 and the lists are rebuilt, which drops the
                // ticks and the organisation-specific items.
                recordSearchBox1.Focus();
                recordSearchBox1.Clear();
                pnlConsent.Controls.Clear();
                pnlOrganisations.Controls.Clear();
                orgTop = 10;
                top = 10;                

                LoadOrganisations();
                LoadConsentItems();
            }
            else
            {
                // Reached when no ticked organisation had a period.
                Prompt.Information("Sorry, you have not selected any organisations to enrol this person into.", "Organsiations");
            }
        }

        private void cmdActions_MouseClick(object sender, MouseEventArgs e)
        {
            // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show(Point)
            // expects.
            cmdActions.ContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
        }

        private void cmdPersonalDetails_Click(object sender, EventArgs e)
        {
            if (recordSearchBox1.RecordID == null)
            {
                Prompt.Alert("Please search for and select a record", "Organisations");
                return;
            }

            // The shared ApplicationData entry is set before the editor opens. ShowDialog blocks
            // until the editor is closed.
            ApplicationData["recordType"] = "1";
            frmEditMember frm = new frmEditMember(recordSearchBox1.RecordID.ToString(), "PersonalDetailsTab");

            frm.ShowDialog();
        }

        
    }
}
