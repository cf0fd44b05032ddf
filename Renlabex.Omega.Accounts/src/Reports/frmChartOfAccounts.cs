/*
 * Lists the charts of accounts in tblChartAccounts sorted by title and lets the user create, edit
 * or delete them. LoadChartAccounts requeries and rebinds the grid at construction, after a
 * confirmed create and after a delete. Creating opens frmChartAccount, then selects the new chart
 * and goes straight into the edit handler, which opens EditChartOfAccounts for the selected row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Controls;
using System.Data;

namespace Renlabex.Omega.Accounts.Reports
{
	/// <summary>
	/// Grid lines showing the list of currently defined
	/// Chart of Accounts.
	/// </summary>
	public class frmChartOfAccounts : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.Button cmdClose;
		private ImageButton cmdNewChartAccount;
		private RenlabexGrid lstChartAccounts;
		private ImageButton cmdEditChartAcount;
		private ImageButton cmdDeleteChartAccount;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.IconImages.LifebeltImage lifebeltImage1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartOfAccounts));
            this.lstChartAccounts = new Renlabex.Controls.RenlabexGrid();
            this.cmdDeleteChartAccount = new Renlabex.Controls.ImageButton();
            this.cmdEditChartAcount = new Renlabex.Controls.ImageButton();
            this.cmdNewChartAccount = new Renlabex.Controls.ImageButton();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lifebeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.label1 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.lifebeltImage1);
            this.screenPanel1.Controls.Add(this.lstChartAccounts);
            this.screenPanel1.Controls.Add(this.cmdDeleteChartAccount);
            this.screenPanel1.Controls.Add(this.cmdEditChartAcount);
            this.screenPanel1.Controls.Add(this.cmdNewChartAccount);
            this.screenPanel1.Icon = global::Renlabex.Omega.Accounts.Properties.Resources.address_book_24_shadow;
            this.screenPanel1.ScreenName = "Chart of Accounts";
            this.screenPanel1.Size = new System.Drawing.Size(590, 283);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 283);
            this.pnlButtonBar.Size = new System.Drawing.Size(590, 50);
            // 
            // lstChartAccounts
            // 
            this.lstChartAccounts.BackColor = System.Drawing.Color.White;
            this.lstChartAccounts.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstChartAccounts.BorderWidth = 1;
            this.lstChartAccounts.DefaultColumnWidth = 100;
            this.lstChartAccounts.DefaultRowHeight = 18;
            this.lstChartAccounts.EmptyMessage = "There are currently no Charts of Accounts configured. Click the new button to create one now.";
            this.lstChartAccounts.FireEvents = true;
            this.lstChartAccounts.GridBehaviour = null;
            this.lstChartAccounts.HeadingHeight = 18;
            this.lstChartAccounts.Location = new System.Drawing.Point(21, 131);
            this.lstChartAccounts.Name = "lstChartAccounts";
            this.lstChartAccounts.PrintColumnWidths = "";
            this.lstChartAccounts.PrintLandscape = false;
            this.lstChartAccounts.PrintTitle = "Untitled";
            this.lstChartAccounts.SelectedIndex = -1;
            this.lstChartAccounts.SelectedValue = null;
            this.lstChartAccounts.Size = new System.Drawing.Size(320, 133);
            this.lstChartAccounts.SortColumn = null;
            this.lstChartAccounts.SortDirection = true;
            this.lstChartAccounts.TabIndex = 0;
            this.lstChartAccounts.VScrollPosition = 0;
            // 
            // cmdDeleteChartAccount
            // 
            this.cmdDeleteChartAccount.BackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteChartAccount.BorderColor = System.Drawing.Color.Transparent;
            this.cmdDeleteChartAccount.ButtonText = "Remove the selected Chart.";
            this.cmdDeleteChartAccount.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.delete_shadow_24;
            this.cmdDeleteChartAccount.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.delete_24_plain;
            this.cmdDeleteChartAccount.Location = new System.Drawing.Point(359, 226);
            this.cmdDeleteChartAccount.Name = "cmdDeleteChartAccount";
            this.cmdDeleteChartAccount.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdDeleteChartAccount.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdDeleteChartAccount.Size = new System.Drawing.Size(196, 24);
            this.cmdDeleteChartAccount.TabIndex = 4;
            this.cmdDeleteChartAccount.Tooltip = "Click to Delete the selected Chart Account";
            this.cmdDeleteChartAccount.Click += new System.EventHandler(this.cmdDeleteChartAccount_Click);
            // 
            // cmdEditChartAcount
            // 
            this.cmdEditChartAcount.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditChartAcount.BorderColor = System.Drawing.Color.Transparent;
            this.cmdEditChartAcount.ButtonText = "Edit the selected Chart";
            this.cmdEditChartAcount.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.edit_24_shadow;
            this.cmdEditChartAcount.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.edit_24_plain;
            this.cmdEditChartAcount.Location = new System.Drawing.Point(359, 183);
            this.cmdEditChartAcount.Name = "cmdEditChartAcount";
            this.cmdEditChartAcount.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdEditChartAcount.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdEditChartAcount.Size = new System.Drawing.Size(151, 24);
            this.cmdEditChartAcount.TabIndex = 3;
            this.cmdEditChartAcount.Tooltip = "Click to Edit the selected Chart Account";
            this.cmdEditChartAcount.Click += new System.EventHandler(this.cmdEditChartAcount_Click);
            // 
            // cmdNewChartAccount
            // 
            this.cmdNewChartAccount.BackColor = System.Drawing.Color.Transparent;
            this.cmdNewChartAccount.BorderColor = System.Drawing.Color.Transparent;
            this.cmdNewChartAccount.ButtonText = "Create a new Chart of Accounts";
            this.cmdNewChartAccount.ImageOff = global::Renlabex.Omega.Accounts.Properties.Resources.add2_shadow_24;
            this.cmdNewChartAccount.ImageOn = global::Renlabex.Omega.Accounts.Properties.Resources.add2_plain_24;
            this.cmdNewChartAccount.Location = new System.Drawing.Point(359, 140);
            this.cmdNewChartAccount.Name = "cmdNewChartAccount";
            this.cmdNewChartAccount.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdNewChartAccount.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdNewChartAccount.Size = new System.Drawing.Size(196, 24);
            this.cmdNewChartAccount.TabIndex = 2;
            this.cmdNewChartAccount.Tooltip = "Click to Add a new Chart Acount";
            this.cmdNewChartAccount.Click += new System.EventHandler(this.cmdNewChartAccount_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(490, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 28);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "    &Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lifebeltImage1
            // 
            this.lifebeltImage1.BackColor = System.Drawing.Color.Transparent;
            this.lifebeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifebeltImage1.Image")));
            this.lifebeltImage1.Location = new System.Drawing.Point(21, 59);
            this.lifebeltImage1.Name = "lifebeltImage1";
            this.lifebeltImage1.Size = new System.Drawing.Size(16, 16);
            this.lifebeltImage1.TabIndex = 5;
            this.lifebeltImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(52, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(448, 39);
            this.label1.TabIndex = 6;
            this.label1.Text = "A Chart of Accounts describes how your accounting codes are laid out on accounting reports.\r\n\r\nTo edit a chart, simply select one from the list and click Edit or click New to create a new one.";
            // 
            // frmChartOfAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(590, 333);
            this.Name = "frmChartOfAccounts";
            this.Text = "Chart of Accounts";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Constructor for this form
		/// </summary>
		public frmChartOfAccounts()
		{
			InitializeComponent();

			lstChartAccounts.Columns.NewColumn("chart_title", "Chart Title");
			lstChartAccounts.ColumnWidths="100%";
			// The column and the data control are set up before LoadChartAccounts assigns the
			// first DataSource.
			lstChartAccounts.DataControl = new RenlabexGridDataControlDataTable(lstChartAccounts);
	
			LoadChartAccounts();
		}

		/// <summary>
		/// Get and populate the grid of defined Chart of 
		/// Accounts.
		/// </summary>
		private void LoadChartAccounts()
		{
			DataTable chartsOfAccounts = Core.Managers.DataManager.Query("SELECT * FROM tblChartAccounts ORDER BY chart_title");
			lstChartAccounts.DataSource = chartsOfAccounts;
		}

		/// <summary>
		/// Returns the id as a number for use in SQL, or NULL
		/// when it is not a valid number.
		/// </summary>
		private static string SqlId(string value)
		{
			long id;
			// A non-numeric id becomes NULL, so the DELETE statements that use it match no rows.
			return long.TryParse(value, out id) ? id.ToString() : "NULL";
		}

		#region Cmd - New Chart of Accounts

		private void cmdNewChartAccount_Click(object sender, EventArgs e)
		{
			frmChartAccount ifrmChartAccount = new frmChartAccount();
			if ( ifrmChartAccount.ShowDialog() == DialogResult.OK )
			{
				LoadChartAccounts();

				// Make sure this new chart of accounts is
				// selected in the list when the chart of
				// account grid is reloaded.
				System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty(ifrmChartAccount.ChartID), "!string.IsNullOrEmpty( ifrmChartAccount.ChartID )" );
				// If no row ends up selected, the edit handler below shows its "No chart selected"
				// alert instead of opening the editor.
				lstChartAccounts.SelectedValue = ifrmChartAccount.ChartID;

				// Edit this new chart immediately
				cmdEditChartAcount_Click(sender, e);
			}
		}

		#endregion

		#region Cmd - Edit Chart of Accounts

		private void cmdEditChartAcount_Click(object sender, EventArgs e)
		{
			// -1 means no row is selected; the delete handler makes the same check before it reads
			// SelectedRow.
			if ( lstChartAccounts.SelectedIndex == -1 )
			{
				Renlabex.Controls.Prompt.Alert("Sorry you must select an item from the list to continue.", "No chart selected");
				return;
			}

			// Edit the chart currently selected.
			EditChartOfAccounts ieditchartofacounts = 
				new EditChartOfAccounts(lstChartAccounts.SelectedValue.ToString());
			// The editor is modal, and the grid keeps the rows it had before the dialog opened.
			ieditchartofacounts.ShowDialog();
		}

		#endregion

		#region Cmd - Delete Chart of Accounts

		private void cmdDeleteChartAccount_Click(object sender, EventArgs e)
		{
			if ( lstChartAccounts.SelectedIndex == -1 )
			{
				Renlabex.Controls.Prompt.Alert("You have not selected a chart of account to delete.", "Delete Chart");
				return;
			}

			// Any answer other than No goes on to delete.
			if ( Renlabex.Controls.Prompt.YesNo("Are you sure you want to delete this chart of account? This action cannot be undone.", "Delete Chart") == DialogResult.No )
				return;

			// Items are removed before their chart, so no tblChartItems row is left referring to a
			// deleted chart_id.
			Core.Managers.DataManager.Execute("DELETE FROM tblChartItems WHERE chart_id = "+SqlId(lstChartAccounts.SelectedRow.Value.ToString()));
			Core.Managers.DataManager.Execute("DELETE FROM tblChartAccounts WHERE chart_id = "+SqlId(lstChartAccounts.SelectedRow.Value.ToString()));
			// Requeries, so the removed chart drops out of the grid.
			LoadChartAccounts();
		}

		#endregion

		private void cmdClose_Click(object sender, EventArgs e)
		{
			// cmdClose also carries DialogResult.Cancel; Close ends the form whether it was shown
			// modally or not.
			this.Close();
		}
		
	}
}
