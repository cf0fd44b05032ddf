/*
 * Lists the pastoral staff whose hide flag is false in a one-column grid, and lets the user add,
 * edit or hide entries through frmPastoralStaff dialogs. loadPastoralStaff queries the table and
 * replaces the grid's DataSource. A confirmed delete, or an add or edit dialog that returns OK,
 * calls it again, so the grid matches the table after each change. Edit and delete need a selected
 * row. Edit passes SelectedValue to the dialog, and delete uses SelectedRow.Value in an UPDATE.
 * The three buttons carry SecurityFunction paths, and the double-click handler tests the edit
 * privilege itself.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Core;


#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmAllStaff.
	/// </summary>
	public class frmAllStaff : Controls.OmegaBaseForm
	{
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private System.Windows.Forms.Label label9;
		private Omega.Controls.SecureButton cmdDelete;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label7;
		private Omega.Controls.SecureButton cmdEdit;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Omega.Controls.SecureButton cmdAdd;
		private System.Windows.Forms.Label label5;
		private Renlabex.Controls.RenlabexGrid lstPastoral;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdCancel;
		
		/// <summary>
		/// Stored and returned only through ScheduleID1; the loading and editing code in this form
		/// does not read it.
		/// </summary>
		private string ScheduleID;
		public string ScheduleID1
		{
			get{ return ScheduleID;}
			set {ScheduleID = value;}
		}

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The grid's column and data control are set up before the first load assigns DataSource.
		/// </summary>
		public frmAllStaff()
		{
			InitializeComponent();

			// Only the name column is shown, and "100%" lets it take the whole grid width. The
			// DataTable-based data control matches the DataTable that loadPastoralStaff assigns,
			// and loading here fills the grid before the form is shown.
			lstPastoral.Columns.NewColumn("pastoral_staff_name", "Name");
			lstPastoral.ColumnWidths = "100%";
			lstPastoral.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstPastoral);
			loadPastoralStaff();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAllStaff));
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.label9 = new System.Windows.Forms.Label();
			this.cmdDelete = new Omega.Controls.SecureButton();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.label7 = new System.Windows.Forms.Label();
			this.cmdEdit = new Omega.Controls.SecureButton();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.cmdAdd = new Omega.Controls.SecureButton();
			this.label5 = new System.Windows.Forms.Label();
			this.lstPastoral = new Renlabex.Controls.RenlabexGrid();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.infoImage1);
			this.screenPanel1.Controls.Add(this.groupBoxArea3);
			this.screenPanel1.Controls.Add(this.groupBoxArea2);
			this.screenPanel1.Controls.Add(this.groupBoxArea1);
			this.screenPanel1.Controls.Add(this.lstPastoral);
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.pastor_24_plain;
			this.screenPanel1.ScreenName = "Pastoral Team";
			this.screenPanel1.Size = new System.Drawing.Size(698, 363);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 363);
			this.pnlButtonBar.Size = new System.Drawing.Size(698, 50);
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(9, 44);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 42;
			this.infoImage1.Tooltip = "";
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.label9);
			this.groupBoxArea3.Controls.Add(this.cmdDelete);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(489, 265);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(200, 88);
			this.groupBoxArea3.TabIndex = 41;
			this.groupBoxArea3.Title = "Delete a staff member";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(3, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(194, 28);
			this.label9.TabIndex = 11;
			this.label9.Text = "Select the Staff Member from the list opposite and press \'Delete\'. ";
			// 
			// cmdDelete
			// 
			this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDelete.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDelete.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdDelete.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDelete.Location = new System.Drawing.Point(98, 55);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.SecurityFunction = "Modules\\Pastoral\\Features\\Delete Staff";
			this.cmdDelete.Size = new System.Drawing.Size(88, 24);
			this.cmdDelete.TabIndex = 10;
			this.cmdDelete.Text = "    &Delete";
			this.cmdDelete.UseVisualStyleBackColor = false;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.label7);
			this.groupBoxArea2.Controls.Add(this.cmdEdit);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(489, 172);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(200, 88);
			this.groupBoxArea2.TabIndex = 40;
			this.groupBoxArea2.Title = "Edit a staff member";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(194, 30);
			this.label7.TabIndex = 13;
			this.label7.Text = "Select the Staff Member from the list opposite and press \'Edit\'.";
			// 
			// cmdEdit
			// 
			this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEdit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdEdit.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
			this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEdit.Location = new System.Drawing.Point(98, 56);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.SecurityFunction = "Modules\\Pastoral\\Features\\Edit Staff";
			this.cmdEdit.Size = new System.Drawing.Size(88, 24);
			this.cmdEdit.TabIndex = 12;
			this.cmdEdit.Text = "    &Edit";
			this.cmdEdit.UseVisualStyleBackColor = false;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.cmdAdd);
			this.groupBoxArea1.Controls.Add(this.label5);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(489, 79);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(200, 88);
			this.groupBoxArea1.TabIndex = 39;
			this.groupBoxArea1.Title = "Add a new staff member";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAdd.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdAdd.Image = global::Renlabex.Omega.Properties.Resources.add2;
			this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdd.Location = new System.Drawing.Point(98, 57);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.SecurityFunction = "Modules\\Pastoral\\Features\\Add Staff";
			this.cmdAdd.Size = new System.Drawing.Size(88, 24);
			this.cmdAdd.TabIndex = 11;
			this.cmdAdd.Text = "    &Add";
			this.cmdAdd.UseVisualStyleBackColor = false;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(194, 39);
			this.label5.TabIndex = 12;
			this.label5.Text = "Press the \'Add\' button to enter a new Staff member.";
			// 
			// lstPastoral
			// 
			this.lstPastoral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstPastoral.AutoScroll = true;
			this.lstPastoral.BackColor = System.Drawing.Color.White;
			this.lstPastoral.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstPastoral.BorderWidth = 1;
			this.lstPastoral.DefaultColumnWidth = 100;
			this.lstPastoral.DefaultRowHeight = 18;
			this.lstPastoral.EmptyMessage = "No Pastoral Staff Members setup";
			this.lstPastoral.FireEvents = true;
			this.lstPastoral.GridBehaviour = null;
			this.lstPastoral.HeadingHeight = 18;
			this.lstPastoral.Location = new System.Drawing.Point(9, 79);
			this.lstPastoral.Name = "lstPastoral";
			this.lstPastoral.PrintColumnWidths = "";
			this.lstPastoral.PrintLandscape = false;
			this.lstPastoral.PrintTitle = "Untitled";
			this.lstPastoral.SelectedIndex = -1;
			this.lstPastoral.SelectedValue = null;
			this.lstPastoral.Size = new System.Drawing.Size(464, 275);
			this.lstPastoral.SortColumn = null;
			this.lstPastoral.SortDirection = false;
			this.lstPastoral.TabIndex = 37;
			this.lstPastoral.VScrollPosition = 0;
			this.lstPastoral.DoubleClick += new System.EventHandler(this.lstPastoral_DoubleClick);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(31, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(655, 32);
			this.label2.TabIndex = 38;
			this.label2.Text = "Below is a list of the Pastoral Staff Members you currently have set up. From her" +
				"e you can add, edit or delete staff members as required.";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(600, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 14;
			this.cmdCancel.Text = "    &Close";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// frmAllStaff
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(698, 413);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmAllStaff";
			this.Text = "Pastoral Team";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the grid with staff whose hide flag is false, ordered by name. Every add, edit or
		/// delete ends by calling this again.
		/// </summary>
		private void loadPastoralStaff()
		{
			// ReturnValueAsString with SqlType.SqlBit renders false as the database's bit literal.
			// The delete handler uses the same helper to write true.
			System.Data.DataTable objDataTable = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = " + 
				DataManager.ReturnValueAsString(false, SqlType.SqlBit) + " ORDER BY pastoral_staff_name ASC");

			// Each call runs a fresh query and assigns a new table, so changes made by the dialogs
			// show up here.
			lstPastoral.DataSource = objDataTable;
			
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// A SelectedIndex of -1 means no row is selected.
			if(lstPastoral.SelectedIndex.ToString() != "-1")
			{
				// Answering No leaves both the table and the grid untouched.
				if (MessageBox.Show("Are you sure you wish to delete selected Staff Member?", "Pastoral Team", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Deleting only sets the hide flag, so the row stays in the table. The reload
					// that follows drops it from the list.
					DataManager.Execute("UPDATE tblPastoralStaff SET pastoral_staff_hide = " + DataManager.ReturnValueAsString(true, SqlType.SqlBit) + " WHERE pastoral_staff_id = " + lstPastoral.SelectedRow.Value.ToString());

					// Reload Pastoral Staff
					loadPastoralStaff();
				}
			}
			else
			{
				MessageBox.Show("Select a Staff Member from the list opposite to delete!", "Pastoral Team", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
	
		}

        /// <summary>
        /// Add Pastoral Staff
        /// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// The parameterless constructor opens the dialog for a new record, while the edit
			// paths pass the selected id.
			frmPastoralStaff frmLeadershipRoles = new frmPastoralStaff();
			
			// The list is reloaded only when the dialog returns OK. Cancelling leaves the grid as
			// it was.
			if (frmLeadershipRoles.ShowDialog() == DialogResult.OK)
				// Reload Pastoral Staff List
				loadPastoralStaff();
		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			// This compares the index directly, while delete compares its string form; both treat
			// -1 as no selection.
			if (lstPastoral.SelectedIndex == -1)
				MessageBox.Show("Select a Pastoral Staff Member from the list opposite to edit!", "Pastoral Team", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
			{
				// The -1 test above runs first, so SelectedValue comes from a chosen row when its
				// id is passed to the dialog.
				frmPastoralStaff frmLeadershipRoles = new frmPastoralStaff(lstPastoral.SelectedValue.ToString());
				
				if (frmLeadershipRoles.ShowDialog() == DialogResult.OK)
					// Reload Pastoral Staff List
					loadPastoralStaff();
			}


		}

		/// <summary>
		/// Double-clicking bypasses the Edit button's SecurityFunction, so the same privilege is
		/// tested here. Only code "1000" lets the edit go ahead. The check runs before the
		/// selection test, so a denied user sees the message even with nothing selected.
		/// </summary>
		private void lstPastoral_DoubleClick(object sender, System.EventArgs e)
		{
			// Test Privilege
			if(Renlabex.Omega.Core.Managers.SecurityManager.TestPrivilege("Modules\\Pastoral\\Features\\Edit Staff", CurrentUser).Code != "1000")
			{
				// Same wording as the buttons' DeniedMessage, so both routes report a denial
				// alike.
				MessageBox.Show("You do not have sufficient privileges to access this function.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

            //open selected record
			if (lstPastoral.SelectedIndex == -1)
				return;

			// Follows the same flow as cmdEdit_Click: the grid reloads only when the dialog
			// returns OK.
			frmPastoralStaff frmLeadershipRoles = new frmPastoralStaff(lstPastoral.SelectedValue.ToString());
				
			if (frmLeadershipRoles.ShowDialog() == DialogResult.OK)
				// Reload Pastoral Staff List
				loadPastoralStaff();


		}

		/// <summary>
		/// cmdCancel is also the form's CancelButton, so pressing Escape clicks it and closes the
		/// form the same way.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
            //close
			this.Close();
		}
	}
}
