/*
 * Shows a finance panel for one record. LoadRecord fills a display table with envelope number,
 * anonymity flag and pledge fields, all bound to the record's tblRecord row, and it may add a bold
 * joint-envelope note. It also stores the record id, which the two buttons later pass to modal
 * history and contributions dialogs, so LoadRecord must run before either button is clicked. The
 * panel offers itself only for record type "1".
 */
using System;
using System.Data;
using Renlabex.Omega.IncomeRecording;
using Renlabex.Controls.DisplayTable;
using System.Windows.Forms;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class IncomeInfo : Controls.InfoPanel
    {
        private System.ComponentModel.IContainer components = null;
        private DisplayTable displayTable1;
        private System.Windows.Forms.Button cmdIncome;
        private System.Windows.Forms.Button cmdMemberContributions;
        /// <summary>
        /// Stays empty until LoadRecord sets it, and the click handlers assert that it is
        /// non-empty.
        /// </summary>
        private string recordID = "";

        public IncomeInfo()
        {
            InitializeComponent();
            // This runs after InitializeComponent so it replaces the 0.5 ratio that the designer
            // code assigns. In the reverse order the ratio would stay at 0.5.
            displayTable1.LabelValueRatio = 0.78;
        }

        public override string[] SupportedRecordTypes
        {
            get
            {

                return new string[] { "1" };
            }
        }
        public override string SelectedTab
        {
            get
            {
                return "FinanceTab";
            }
        }

        public override void LoadRecord(string recordID)
        {
            displayTable1.Items.Clear();

            DisplayTableItemFieldValue ditfv = new DisplayTableItemFieldValue("Envelope #", "record_crn");
            displayTable1.AddItem(ditfv);

            ditfv = new DisplayTableItemFieldValueYesNo("Report Anonymous", "record_anonymous");
            displayTable1.AddItem(ditfv);

            ditfv = new DisplayTableItemFieldValue("Pledge Amount (£)", "record_pledge");
            displayTable1.AddItem(ditfv);
            // These settings are applied after AddItem, but through the same object reference, so
            // they still reach the item in the table.
            ditfv.CheckValue = "0";
            ditfv.DefaultValue = "£0";

            this.recordID = recordID;

            DataTable dt = DataManager.Query("SELECT * FROM tblRecord WHERE record_id = " + recordID);
            DataRow dr = null;

            // With no matching row, dr stays null and every field item below receives null as its
            // data.
            if (dt.Rows.Count > 0)
                dr = dt.Rows[0];

            foreach (DisplayTableItem dti in displayTable1.Items)
            {
                if (dti is DisplayTableItemFieldValue)
                {
                    DisplayTableItemFieldValue dtiFieldValue = dti as DisplayTableItemFieldValue;
                    dtiFieldValue.Data = dr;
                }
            }

            string isJointCount = DataManager.ReturnValue("SELECT Count(*) FROM tblCRN WHERE record_id = " + recordID).ToString();
            string CRN = DataManager.ReturnValue("SELECT record_crn FROM tblRecord WHERE record_id = " + recordID).ToString();
            int CRNNum = 0;

            // An empty or non-integer CRN throws here. The exception is swallowed and CRNNum stays
            // 0, which skips the joint note.
            try
            {
                CRNNum = int.Parse(CRN.ToString());
            }
            catch (Exception)
            {
                
            }

            // The note is added only when the CRN parses to a non-zero number and tblCRN holds no
            // rows for this record. For example, CRN "105" with a count of "0" adds the note, but
            // CRN "105" with a count of "2" does not.
            if (CRNNum != 0)
            {
                if (isJointCount == "0")
                {
                    DisplayTableItemTextPair dtp = new DisplayTableItemTextPair("This is a joint envelope.", "");
                    dtp.UseBoldFont = true;
                    displayTable1.AddItem(dtp);
                }
            }
        }

        private void cmdIncome_Click(object sender, EventArgs e)
        {
            // Debug.Assert runs only in debug builds, so a release build passes an empty id to the
            // dialog unchanged.
            System.Diagnostics.Debug.Assert(recordID != "", "RecordID not set");
            frmPersonIncomeHistory frmIncome = new frmPersonIncomeHistory(recordID);
            frmIncome.ShowDialog();
        }

        private void cmdMemberContributions_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Assert(recordID != "", "RecordID not set");
            frmMemberContributions frmContributions = new frmMemberContributions(recordID);
            frmContributions.ShowDialog();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomeInfo));
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.cmdIncome = new System.Windows.Forms.Button();
            this.cmdMemberContributions = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayTable1.LabelValueRatio = 0.5D;
            this.displayTable1.Location = new System.Drawing.Point(12, 34);
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size(253, 113);
            this.displayTable1.TabIndex = 1;
            // 
            // cmdIncome
            // 
            this.cmdIncome.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cmdIncome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdIncome.Image = ((System.Drawing.Image)(resources.GetObject("cmdIncome.Image")));
            this.cmdIncome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdIncome.Location = new System.Drawing.Point(183, 114);
            this.cmdIncome.Name = "cmdIncome";
            this.cmdIncome.Size = new System.Drawing.Size(71, 23);
            this.cmdIncome.TabIndex = 2;
            this.cmdIncome.Text = "    &History";
            this.cmdIncome.UseVisualStyleBackColor = true;
            this.cmdIncome.Click += new System.EventHandler(this.cmdIncome_Click);
            // 
            // cmdMemberContributions
            // 
            this.cmdMemberContributions.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cmdMemberContributions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdMemberContributions.Image = Renlabex.Omega.Properties.Resources.printer;
            this.cmdMemberContributions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdMemberContributions.Location = new System.Drawing.Point(54, 114);
            this.cmdMemberContributions.Name = "cmdMemberContributions";
            this.cmdMemberContributions.Size = new System.Drawing.Size(123, 23);
            this.cmdMemberContributions.TabIndex = 3;
            this.cmdMemberContributions.Text = "      &Print Contributions";
            this.cmdMemberContributions.UseVisualStyleBackColor = true;
            this.cmdMemberContributions.Click += new System.EventHandler(this.cmdMemberContributions_Click);
            // 
            // IncomeInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.cmdMemberContributions);
            this.Controls.Add(this.cmdIncome);
            this.Controls.Add(this.displayTable1);
            this.IconImage = Renlabex.Omega.Properties.Resources.income_shadow_24;
            this.Name = "IncomeInfo";
            this.Priority = 20;
            this.SecurityCode = "Finance\\Income Recording\\Membership Settings";
            this.Size = new System.Drawing.Size(269, 150);
            this.Title = "Contributions";
            this.Controls.SetChildIndex(this.displayTable1, 0);
            this.Controls.SetChildIndex(this.cmdIncome, 0);
            this.Controls.SetChildIndex(this.cmdMemberContributions, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
