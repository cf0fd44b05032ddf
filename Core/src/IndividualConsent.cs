/*
 * A user control pairing one checkbox with a consent item's name. Ticking the box inserts a
 * tblConsentForm row for the configured record, item, organisation and period, and unticking it
 * deletes the row it last knew about. The host sets the identifiers, sets Loading to true, then
 * calls CheckPersonsConsent. That call reads any existing row, sets the box without saving and
 * clears Loading, so from then on each user change to the box saves immediately.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega
{
    public partial class IndividualConsent : UserControl
    {
        /// <summary>
        /// While true, CheckedChanged skips Save, so setting the box from stored data writes
        /// nothing back.
        /// </summary>
        bool loading = false;
        bool specific = false;
        string consentItemID = "";
        string consentItemName = "";
        string recordID = "";
        string periodID = "";
        string orgID = "";
        /// <summary>
        /// Key of this person's tblConsentForm row, filled when an existing row is found or a new
        /// one is saved; Save uses it to delete when the box is cleared.
        /// </summary>
        string personConsentItemID = "";
        
        public IndividualConsent()
        {
            InitializeComponent();            
        }

        public bool Loading
        {
            set
            {
                loading = value;
            }
        }

        public bool Checked
        {
            get { return chkConsent.Checked; }
            set { chkConsent.Checked = value; }           
        }

        public bool Specific
        {
            get { return specific; }
            set { specific = value; }
        }
        
        /// <summary>
        /// Setting a numeric id such as "12" also loads item 12's name into the label; a
        /// non-numeric id leaves the label text unchanged.
        /// </summary>
        public string ConsentItemID
        {
            get { return consentItemID; }
            set
            {
                consentItemID = value;
                if (IsNumericID(consentItemID))
                    lblConsentItem.Text = DataManager.ReturnValue("SELECT item_name FROM tblConsentItems WHERE item_id = " + consentItemID).ToString();                
            }
        }

        public string ConsentItemName
        {
            // Re-reads the name on every get while the id is numeric; otherwise it returns the
            // stored field, which only this getter assigns.
            get 
            {
                if (IsNumericID(consentItemID))
                    consentItemName = DataManager.ReturnValue("SELECT item_name FROM tblConsentItems WHERE item_id = " + consentItemID).ToString();
                return consentItemName; 
            }
        }
        
        public string RecordID
        {
            set { recordID = value; }
        }
        
        public string PeriodID
        {
            set { periodID = value; }
        }
        
        public string OrganisationID
        {
            get { return orgID; }
            set { orgID = value; }
        }

        /// <summary>
        /// Null, empty or "0.5" all fail long.TryParse, so callers skip their queries for them.
        /// </summary>
        private static bool IsNumericID(string value)
        {
            long number;
            return long.TryParse(value, out number);
        }

        public void CheckPersonsConsent() 
        {
            // If any of the three ids fails to parse, the box is left untouched, but Loading is
            // still cleared so later clicks save.
            if (!IsNumericID(recordID) || !IsNumericID(consentItemID) || !IsNumericID(periodID))
            {
                loading = false;
                return;
            }
            DataTable dt = DataManager.Query("SELECT consent_form_id FROM tblConsentForm WHERE record_id = " + recordID + " AND item_id = " + consentItemID + " AND involvement_period_id = " + periodID);                                          
            // No matching row means no consent; otherwise only the first row's key is kept.
            if (dt.Rows.Count == 0)
                chkConsent.Checked = false;
            else
            {
                personConsentItemID = dt.Rows[0]["consent_form_id"].ToString();
                chkConsent.Checked = true;
            }
            loading = false;
        }

        private void chkConsent_CheckedChanged(object sender, EventArgs e)
        {
            if (loading) return;
            Save();            
        }

        /// <summary>
        /// Inserts through the shared tblConsentForm table object and reads the new key back from
        /// its current row after saving. An unticked box with no known key deletes nothing.
        /// </summary>
        public void Save()
        {
            if (chkConsent.Checked)
            {   
                System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(recordID), "RecordID is null or empty");
                
                Renlabex.Omega.Core.Table ConsentForm = RelationshipManager.Tables["tblConsentForm"];
                ConsentForm.NewRecord();                
                ConsentForm.CurrentRow["record_id"] = recordID;                                
                ConsentForm.CurrentRow["item_id"] = consentItemID;                
                ConsentForm.CurrentRow["involvement_id"] = orgID;
                ConsentForm.CurrentRow["involvement_period_id"] = periodID;                
                ConsentForm.Save();
                personConsentItemID = ConsentForm.CurrentRow["consent_form_id"].ToString();
            } 
            else
            {
                if (!String.IsNullOrEmpty(personConsentItemID))
                    DataManager.Execute("DELETE FROM tblConsentForm WHERE consent_form_id = " + personConsentItemID);                
            }            
        }
    }
}
