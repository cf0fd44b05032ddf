/*
 * Screen listing every lodgement joined to its bank, newest first, with a button that reverses the
 * selected one. Reversal first reads the lodgement's bank and journal ids from the grid row. It
 * then clears the lodged flag and bank on transactions in each of its batches and deletes the
 * lodgement and its journal rows. Finally it recalculates the cash and bank ledger balances,
 * detaches the batches and reloads the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Omega.IncomeRecording
{
	using static Renlabex.Omega.Core.Managers;
	public class ReviewLodgements : Controls.OmegaBaseForm
	{
		Renlabex.Controls.IconImages.LifebeltImage lifebeltImage1;
		System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		private RenlabexGrid lstLodgements;
		private Button cmdCancel;
        private Button cmdReverseLodgement;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewLodgements));
            this.label1 = new System.Windows.Forms.Label();
            this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.lstLodgements = new Renlabex.Controls.RenlabexGrid();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdReverseLodgement = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.cmdReverseLodgement);
            this.screenPanel1.Controls.Add(this.lstLodgements);
            this.screenPanel1.Controls.Add(this.lifebeltImage1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.index_view_shadow_24;
            this.screenPanel1.ScreenName = "Review Lodgements";
            this.screenPanel1.Size = new System.Drawing.Size(700, 389);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 389);
            this.pnlButtonBar.Size = new System.Drawing.Size(700, 50);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(47, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(629, 43);
            this.label1.TabIndex = 0;
            this.label1.Text = "Below you will find a list of lodgements. From here you have the option of revers" +
                "ing a lodgement to release batches for editing and corrections.";
            // 
            // lifebeltImage1
            // 
            this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
            this.lifebeltImage1.Location = new System.Drawing.Point(25, 53);
            this.lifebeltImage1.Name = "lifebeltImage1";
            this.lifebeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifebeltImage1.TabIndex = 1;
            this.lifebeltImage1.Tooltip = "";
            // 
            // lstLodgements
            // 
            this.lstLodgements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLodgements.BackColor = System.Drawing.Color.White;
            this.lstLodgements.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstLodgements.BorderWidth = 1;
            this.lstLodgements.DefaultColumnWidth = 100;
            this.lstLodgements.DefaultRowHeight = 18;
            this.lstLodgements.EmptyMessage = "";
            this.lstLodgements.FireEvents = true;
            this.lstLodgements.GridBehaviour = null;
            this.lstLodgements.HeadingHeight = 18;
            this.lstLodgements.Location = new System.Drawing.Point(25, 108);
            this.lstLodgements.Name = "lstLodgements";
            this.lstLodgements.PrintColumnWidths = "";
            this.lstLodgements.PrintLandscape = false;
            this.lstLodgements.PrintTitle = "Untitled";
            this.lstLodgements.SelectedIndex = -1;
            this.lstLodgements.SelectedValue = null;
            this.lstLodgements.Size = new System.Drawing.Size(651, 231);
            this.lstLodgements.SortColumn = null;
            this.lstLodgements.SortDirection = true;
            this.lstLodgements.TabIndex = 2;
            this.lstLodgements.VScrollPosition = 0;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(601, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(87, 28);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "   &Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdReverseLodgement
            // 
            this.cmdReverseLodgement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdReverseLodgement.Image = global::Renlabex.Omega.Properties.Resources.undo_16_shadow;
            this.cmdReverseLodgement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdReverseLodgement.Location = new System.Drawing.Point(25, 345);
            this.cmdReverseLodgement.Name = "cmdReverseLodgement";
            this.cmdReverseLodgement.Size = new System.Drawing.Size(149, 28);
            this.cmdReverseLodgement.TabIndex = 7;
            this.cmdReverseLodgement.Text = "   &Reverse Lodgement";
            this.cmdReverseLodgement.UseVisualStyleBackColor = true;
            this.cmdReverseLodgement.Click += new System.EventHandler(this.cmdReverseLodgement_Click);
            // 
            // ReviewLodgements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 439);
            this.Name = "ReviewLodgements";
            this.Text = "Review Lodgements";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
            
		}
		#endregion

		public ReviewLodgements()
		{
			InitializeComponent();
			Setup();
		}

		private void Setup()
		{
			lstLodgements.Columns.NewColumn("lodgement_date", "Date", RenlabexGridCellBehaviourType.Date);
            lstLodgements.Columns.NewColumn("lodgement_number", "Ldg Number");
			lstLodgements.Columns.NewColumn("account_name", "Bank");
			lstLodgements.Columns.NewColumn("lodgement_value", "Amount", RenlabexGridCellBehaviourType.Currency);

			// Widths are applied to the four columns in the order they were added: date 75, number
			// 75, bank 150, amount 100.
			lstLodgements.ColumnWidths = "75,75,150,100";
			lstLodgements.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstLodgements);
			LoadLodgements();
		}

		private void LoadLodgements()
		{
			// Get the lodgements
            DataTable dtLodgements = Core.Managers.DataManager.Query("SELECT * FROM tblLodgement INNER JOIN tblBank " +
				"ON tblLodgement.bank_id = tblBank.bank_id ORDER BY lodgement_date DESC");

            // Attach it to the grid and show it
			lstLodgements.DataSource = dtLodgements;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdReverseLodgement_Click(object sender, System.EventArgs e)
		{
			// Make sure something is selected
			if (this.lstLodgements.SelectedIndex == -1)
			{
				Renlabex.Controls.Prompt.Alert("Sorry, you must first select a lodgement.", "No Lodgement Selected");
				return;
			}

			// Give them a final warning
			if (Renlabex.Controls.Prompt.YesNo("Are you sure you wish to reverse this lodgement?",
				"Confirm Reverse Lodgement") != DialogResult.Yes) return;

			// Grab some information about the selected lodgement
			string lodgementID = lstLodgements.SelectedValue.ToString();
			// The bank and journal ids come from the grid's DefaultView row at the selected index,
			// and they are read before anything is deleted.
			string bankID = lstLodgements.DataSource.DefaultView[lstLodgements.SelectedIndex]["bank_id"].ToString();
			string journalSumId = lstLodgements.DataSource.DefaultView[lstLodgements.SelectedIndex]["journal_summary_id"].ToString();
            // The bank's ledger id is fetched so that ledger's balance can be recalculated
            // alongside the cash account once the journals are gone.
            string bankLedgerId = Core.Managers.DataManager.ReturnValue("SELECT ledger_id FROM tblBank WHERE bank_id = " + bankID).ToString();

			// Set all the transactions to be unlodged
			DataTable dtBatches = Core.Managers.DataManager.Query("SELECT batch_number FROM tblBatch " +
				"WHERE lodgement_id = " + lodgementID);

			// Transactions are linked to a lodgement only through their batch, so each batch
			// number is used to clear trans_lodged and the bank_id the lodgement set; a lodgement
			// with no batches skips this loop.
			foreach (DataRow iBatch in dtBatches.Rows)
			{
				// Column 0 is batch_number, the only column selected, and it is matched against
				// trans_batch.
				string batchId = iBatch[0].ToString();
				Core.Managers.DataManager.Execute("UPDATE tblTransaction SET trans_lodged = 0, bank_id = NULL WHERE trans_batch = " + batchId);
			}

			// Delete the lodgement
			Core.Managers.DataManager.Execute("DELETE FROM tblLodgement WHERE lodgement_id = " + lodgementID);

			// Delete the Journal Entries
			Core.Managers.DataManager.Execute("DELETE FROM tblJournalSummary WHERE journal_summary_id = " + journalSumId);
            // Both the journal summary and its journal lines are removed, so no journal rows for
            // this lodgement remain when the ledgers are recalculated.
            Core.Managers.DataManager.Execute("DELETE FROM tblJournal WHERE journal_summary_id = " + journalSumId);

			// Update the ledgers
            Accounts.Tools.Ledger.UpdateLedgerBalance(Accounts.Tools.Ledger.CashAccount);
            // Balances are recalculated only after the journal deletes, so they leave out the
            // removed entries.
            Accounts.Tools.Ledger.UpdateLedgerBalance(bankLedgerId);

			// Blank out the lodgement ID in the batches
			Core.Managers.DataManager.Execute("UPDATE tblBatch SET lodgement_id = 0, batch_lodgement = '' " +
				"WHERE lodgement_id = " + lodgementID);

			// Notify them that we were successful
			Renlabex.Controls.Prompt.Information("Your lodgement was reversed successfully.", "Reverse Successful");

			// The batches were found by lodgement_id before the tblBatch update set it to 0, which
			// would otherwise have lost the link. Reloading drops the deleted lodgement from the
			// grid.
			LoadLodgements();
		}
	}
}
