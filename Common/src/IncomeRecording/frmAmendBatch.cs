/*
 * Amends every transaction in one batch at once, setting their date, their fund or both, as chosen
 * by the two check boxes. The constructor loads the batch from tblBatch to show its number and
 * date. The OK handler checks the choice, asks for confirmation, and only then calls Save. Save
 * updates tblTransaction directly, recalculates the batch total, and then updates each linked
 * journal entry with the same date or fund.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls;

using Renlabex.Omega.Core;

using Renlabex.Omega.Controls;

using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Accounts.Transactions;

namespace Renlabex.Omega.IncomeRecording
{
	using static Renlabex.Omega.Core.Managers;
	public class frmAmendBatch : OmegaBaseForm
	{
		private Renlabex.Controls.IconImages.WarningImage warningImage1;
		private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblBatchNumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBatchDate;
        private Renlabex.Controls.SmartDateTimePicker date;
        private Renlabex.Omega.Accounts.Controls.FundComboList fund;
        private System.Windows.Forms.CheckBox chkFund;
        private System.Windows.Forms.CheckBox chkDate;
        /// <summary>
        /// Holds the batch number as the digits produced by parsing it as a long, because it is
        /// concatenated into each SQL statement.
        /// </summary>
        private string batchID; 

        private Renlabex.Omega.Core.Table tblBatch;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAmendBatch));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.warningImage1 = new Renlabex.Controls.IconImages.WarningImage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblBatchDate = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.fund = new Renlabex.Omega.Accounts.Controls.FundComboList();
            this.date = new Renlabex.Controls.SmartDateTimePicker();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.chkFund = new System.Windows.Forms.CheckBox();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.chkFund);
            this.screenPanel1.Controls.Add(this.chkDate);
            this.screenPanel1.Controls.Add(this.date);
            this.screenPanel1.Controls.Add(this.fund);
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Controls.Add(this.lblBatchDate);
            this.screenPanel1.Controls.Add(this.lblBatchNumber);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.warningImage1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.edit_shadow_24;
            this.screenPanel1.ScreenName = "Amend Batch";
            this.screenPanel1.Size = new System.Drawing.Size(396, 233);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 233);
            this.pnlButtonBar.Size = new System.Drawing.Size(396, 50);
            // 
            // cmdOK
            // 
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(202, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Text = "    &OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(296, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "    &Cancel";
            // 
            // warningImage1
            // 
            this.warningImage1.BackColor = System.Drawing.Color.Transparent;
            this.warningImage1.Image = ((System.Drawing.Image)(resources.GetObject("warningImage1.Image")));
            this.warningImage1.Location = new System.Drawing.Point(14, 49);
            this.warningImage1.Name = "warningImage1";
            this.warningImage1.Size = new System.Drawing.Size(16, 16);
            this.warningImage1.TabIndex = 0;
            this.warningImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(348, 31);
            this.label1.TabIndex = 1;
            this.label1.Text = "Use this form to update all the transactions in this batch to the settings below." +
                " Please ensure you want to go ahead with this before proceeding!";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchNumber.Location = new System.Drawing.Point(12, 92);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(96, 16);
            this.lblBatchNumber.TabIndex = 2;
            this.lblBatchNumber.Text = "Batch Number:";
            // 
            // lblBatchDate
            // 
            this.lblBatchDate.AutoSize = true;
            this.lblBatchDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchDate.Location = new System.Drawing.Point(199, 92);
            this.lblBatchDate.Name = "lblBatchDate";
            this.lblBatchDate.Size = new System.Drawing.Size(77, 16);
            this.lblBatchDate.TabIndex = 3;
            this.lblBatchDate.Text = "Batch Date:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(373, 32);
            this.label4.TabIndex = 4;
            this.label4.Text = "Update all transactions in this batch to the following (will only update selected" +
                " items):";
            // 
            // fund
            // 
            this.fund.BackColor = System.Drawing.SystemColors.Window;
            this.fund.FundID = "";
            this.fund.Location = new System.Drawing.Point(75, 191);
            this.fund.MaximumSize = new System.Drawing.Size(10000, 21);
            this.fund.Name = "fund";
            this.fund.SelectedItem = null;
            this.fund.SelectedValue = "";
            this.fund.Size = new System.Drawing.Size(134, 21);
            this.fund.TabIndex = 5;
            // 
            // date
            // 
            this.date.Location = new System.Drawing.Point(75, 163);
            this.date.Name = "date";
            this.date.Size = new System.Drawing.Size(134, 20);
            this.date.TabIndex = 6;
            // 
            // chkDate
            // 
            this.chkDate.AutoSize = true;
            this.chkDate.Location = new System.Drawing.Point(15, 166);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(49, 17);
            this.chkDate.TabIndex = 7;
            this.chkDate.Text = "Date";
            this.chkDate.UseVisualStyleBackColor = true;
            // 
            // chkFund
            // 
            this.chkFund.AutoSize = true;
            this.chkFund.Location = new System.Drawing.Point(15, 195);
            this.chkFund.Name = "chkFund";
            this.chkFund.Size = new System.Drawing.Size(50, 17);
            this.chkFund.TabIndex = 8;
            this.chkFund.Text = "Fund";
            this.chkFund.UseVisualStyleBackColor = true;
            // 
            // frmAmendBatch
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(396, 283);
            this.MaximizeBox = false;
            this.Name = "frmAmendBatch";
            this.Text = "Amend Batch";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public frmAmendBatch(string batchID)
        {

            InitializeComponent();

            long batchNumber;
            long.TryParse(batchID, out batchNumber);
            // A non-numeric argument parses to 0, so the batch id becomes "0".
            this.batchID = batchNumber.ToString();

            this.tblBatch = RelationshipManager.Tables["tblBatch"];

            this.tblBatch.Query("batch_number = " + this.batchID);

            DateTime date = DateTime.MinValue;
            DateTime.TryParse(tblBatch.CurrentRow["batch_date"].ToString(), out date);

            // The date label keeps its designer text when batch_date is empty or cannot be parsed.
            if (date != DateTime.MinValue) lblBatchDate.Text = "Batch Date: " + date.ToShortDateString();
            lblBatchNumber.Text = "Batch Number: " + tblBatch.CurrentRow["batch_number"];

        }


        private void cmdOK_Click(object sender, System.EventArgs e)
        {


            if (!chkDate.Checked && !chkFund.Checked)
            {
                Prompt.Alert("Sorry, you have not selected what you want to amend, Date or Fund.", "Amend Batch");
                return;
            }

            if (chkFund.Checked)
            {
                // A fund is required only when the fund box is ticked.
                if (String.IsNullOrEmpty(fund.FundID))
                {
                    Prompt.Alert("Please select a fund", "Amend Batch");
                    return;
                }
            }

            // Answering No leaves the form open with nothing changed.
            if (Prompt.YesNo("Are you sure you want to amend all the transactions in this batch to the specified settings?", "Amend Batch") == DialogResult.Yes) Save();
            else return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void Save()
        {
            if (this.chkDate.Checked) DataManager.Execute("UPDATE tblTransaction SET trans_date = '" + date.Value + "' WHERE trans_batch = " + this.batchID);
            long fundId;
            // An empty or non-numeric FundID parses to 0, but this value is used only when chkFund
            // is checked, and cmdOK_Click has already required a fund in that case.
            long.TryParse(fund.FundID, out fundId);
            if (this.chkFund.Checked) DataManager.Execute("UPDATE tblTransaction SET trans_fund = " + fundId + " WHERE trans_batch = " + this.batchID);
            // The total is recalculated after the transaction updates and before the journal
            // entries are changed.
            Ledger.UpdateBatchTotal(this.batchID);

            // Transactions are read back after the updates. Each one with a non-zero
            // journal_summary_id has its journal entry given the same date or fund and then
            // committed, so the journals match the amended transactions.
            var records = DataManager.Query("SELECT * FROM tblTransaction WHERE trans_batch = " + this.batchID);
            foreach (DataRow row in records.Rows)
            {
                if (row["journal_summary_id"].ToString() != "0")
                {
                    var journalEntryId = row["journal_summary_id"].ToString();
                    var journalEntry = new JournalEntry(journalEntryId);
                    if (this.chkDate.Checked) journalEntry.JournalDate = date.Value;
                    if (this.chkFund.Checked) journalEntry.Fund = this.fund.FundID;
                    journalEntry.CommitEntry();
                }
            }
        }
    }
}
