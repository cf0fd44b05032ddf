/*
 * Lists the label sheets in tblLabel in a grid and lets the user add, edit or delete a sheet, or
 * mark one as the default. Adding and editing go through the frmLabelSheetSetup dialog, while
 * delete and make-default run DataManager commands directly. After each change, loadLabels queries
 * the table again sorted by name and rebinds the grid. The selected row's value is used as the
 * label_id in the edit, delete and default commands, and a SelectedIndex of -1 means nothing is
 * selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Renlabex.Controls;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmLabelSheets.
	/// </summary>
	public class frmLabelSheets : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private Renlabex.Controls.RenlabexGrid lstLabels;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdAddLabel;
		private System.Windows.Forms.Button cmdEditLabel;
		private System.Windows.Forms.Button cmdMakeDefault;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdDelete;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmLabelSheets()
		{
			InitializeComponent();

			
			// format label list
			
			lstLabels.Columns.NewColumn ("label_name", "Name");
			lstLabels.Columns.NewColumn ("paper_name", "Paper Size");
			// Shows label_default as a tick box rather than as text.
			Renlabex.Controls.RenlabexGridColumn col = lstLabels.Columns.NewColumn ("label_default", "Default", RenlabexGridCellBehaviourType.TickBox);

			lstLabels.ColumnWidths = "100%,100,100";
			
			// shortcut for dealing with datatables
			lstLabels.DataControl = new RenlabexGridDataControlDataTable (lstLabels);
			
			loadLabels();
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLabelSheets));
			this.lstLabels = new Renlabex.Controls.RenlabexGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdMakeDefault = new System.Windows.Forms.Button();
			this.cmdAddLabel = new System.Windows.Forms.Button();
			this.cmdEditLabel = new System.Windows.Forms.Button();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.cmdDelete);
			this.screenPanel1.Controls.Add(this.lstLabels);
			this.screenPanel1.Controls.Add(this.cmdMakeDefault);
			this.screenPanel1.Controls.Add(this.cmdAddLabel);
			this.screenPanel1.Controls.Add(this.cmdEditLabel);
			this.screenPanel1.Icon = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.table_24_shadow));
			this.screenPanel1.ScreenName = "Label Sheets";
			this.screenPanel1.Size = new System.Drawing.Size(440, 435);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdClose);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 435);
			this.pnlButtonBar.Size = new System.Drawing.Size(440, 50);
			// 
			// lstLabels
			// 
			this.lstLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lstLabels.AutoScroll = true;
			this.lstLabels.BackColor = System.Drawing.Color.White;
			this.lstLabels.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstLabels.BorderWidth = 1;
			this.lstLabels.DefaultColumnWidth = 100;
			this.lstLabels.DefaultRowHeight = 18;
			this.lstLabels.EmptyMessage = "";
			this.lstLabels.FireEvents = true;
			this.lstLabels.GridBehaviour = null;
			this.lstLabels.HeadingHeight = 18;
			this.lstLabels.Location = new System.Drawing.Point(12, 60);
			this.lstLabels.Name = "lstLabels";
			this.lstLabels.PrintColumnWidths = "";
			this.lstLabels.PrintLandscape = false;
			this.lstLabels.PrintTitle = "Untitled";
			this.lstLabels.SelectedIndex = -1;
			this.lstLabels.SelectedValue = null;
			this.lstLabels.Size = new System.Drawing.Size(265, 369);
			this.lstLabels.SortColumn = null;
			this.lstLabels.SortDirection = false;
			this.lstLabels.TabIndex = 0;
			this.lstLabels.VScrollPosition = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 485);
			this.panel1.TabIndex = 1;
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdClose.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.check));
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdClose.Location = new System.Drawing.Point(314, 10);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(114, 28);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "   &Close";
			// 
			// cmdDelete
			// 
			this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDelete.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.table_delete_16_plain));
			this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDelete.Location = new System.Drawing.Point(283, 128);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(145, 28);
			this.cmdDelete.TabIndex = 7;
			this.cmdDelete.Text = "&Delete Label Sheet";
			this.cmdDelete.UseVisualStyleBackColor = true;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdMakeDefault
			// 
			this.cmdMakeDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdMakeDefault.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.table_preferences_16_plain));
			this.cmdMakeDefault.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdMakeDefault.Location = new System.Drawing.Point(283, 162);
			this.cmdMakeDefault.Name = "cmdMakeDefault";
			this.cmdMakeDefault.Size = new System.Drawing.Size(145, 28);
			this.cmdMakeDefault.TabIndex = 5;
			this.cmdMakeDefault.Text = "&Make Default";
			this.cmdMakeDefault.UseVisualStyleBackColor = true;
			this.cmdMakeDefault.Click += new System.EventHandler(this.cmdMakeDefault_Click);
			// 
			// cmdAddLabel
			// 
			this.cmdAddLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAddLabel.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.table_new_16_plain));
			this.cmdAddLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAddLabel.Location = new System.Drawing.Point(283, 60);
			this.cmdAddLabel.Name = "cmdAddLabel";
			this.cmdAddLabel.Size = new System.Drawing.Size(145, 28);
			this.cmdAddLabel.TabIndex = 2;
			this.cmdAddLabel.Text = "&New Label Sheet";
			this.cmdAddLabel.UseVisualStyleBackColor = true;
			this.cmdAddLabel.Click += new System.EventHandler(this.cmdAddLabel_Click);
			// 
			// cmdEditLabel
			// 
			this.cmdEditLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEditLabel.Image = ((System.Drawing.Image)(Renlabex.Omega.Properties.Resources.table_edit_16_plain));
			this.cmdEditLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEditLabel.Location = new System.Drawing.Point(283, 94);
			this.cmdEditLabel.Name = "cmdEditLabel";
			this.cmdEditLabel.Size = new System.Drawing.Size(145, 28);
			this.cmdEditLabel.TabIndex = 4;
			this.cmdEditLabel.Text = "&Edit Label Sheet";
			this.cmdEditLabel.UseVisualStyleBackColor = true;
			this.cmdEditLabel.Click += new System.EventHandler(this.cmdEditLabel_Click);
			// 
			// frmLabelSheets
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(440, 485);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLabelSheets";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Label Sheets";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.pnlButtonBar, 0);
			this.Controls.SetChildIndex(this.screenPanel1, 0);
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void loadLabels ()
		{
			// Clears the existing rows before the new table is bound.
			lstLabels.Rows.Clear();

			DataTable dt = DataManager.Query ("SELECT * FROM tblLabel ORDER BY label_name");
			lstLabels.DataSource = dt;
		}

		private void cmdAddLabel_Click(object sender, System.EventArgs e)
		{
			frmLabelSheetSetup lss = new frmLabelSheetSetup();
			
			// Reloads only when the setup dialog returns OK, so a cancel leaves the list
			// unchanged.
			if (lss.ShowDialog() == DialogResult.OK)
				loadLabels();
		}

		private void cmdEditLabel_Click(object sender, System.EventArgs e)
		{
			if (lstLabels.SelectedIndex == -1)
			{
				MessageBox.Show ("Please select a label from the list first.", 
					"Omega.NET", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
			}
			else
			{
				// The selected row's value is passed as text to tell the setup dialog which sheet
				// to edit.
				frmLabelSheetSetup lss = new frmLabelSheetSetup (lstLabels.SelectedRow.Value.ToString());
			
				if (lss.ShowDialog() == DialogResult.OK)
					loadLabels();
			}
		}

		/// <summary>
		/// The reload at the end runs in both branches, including after the no-selection warning.
		/// </summary>
		private void cmdMakeDefault_Click(object sender, System.EventArgs e)
		{
			// clear down default flag
			if (lstLabels.SelectedIndex != -1)
			{
				// Clears the flag on every row of the last loaded table, then sets it on the
				// selected row, so the selected sheet is the only flagged one among those rows.
				foreach (DataRow dr in lstLabels.DataSource.Rows)
					DataManager.Execute ("UPDATE tblLabel SET label_default = 0 WHERE label_id = " + dr["label_id"].ToString());
		
				// set flag on selected row
				DataManager.Execute ("UPDATE tblLabel SET label_default = 1 WHERE label_id = " + lstLabels.SelectedRow.Value);
			}
			else
				MessageBox.Show ("Please select a label from the list first.", 
					"Omega.NET", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);

			
			// refresh grid
			loadLabels();
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// Answering No returns before the reload. With no selection, a warning is shown and
			// the list is still reloaded.
			if (lstLabels.SelectedIndex != -1)
			{
				if (MessageBox.Show ("Are you sure you want to delete this label sheet?", 
					"Omega.NET", 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					DataManager.Execute ("DELETE FROM tblLabel WHERE label_id = " + lstLabels.SelectedRow.Value);
				}
				else
					return;
			}
			else
				MessageBox.Show ("Please select a label from the list first.", 
					"Omega.NET", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);

			
			// refresh grid
			loadLabels();
		}

	}
}
