/*
 * Lists every row of tblInvolvement in a grid, showing its most recent period and that period's
 * member and leader counts, and offers buttons to create, edit, remove, enrol and batch-create
 * periods. LoadInvolvements rebuilds the grid from the database. It runs at construction, after a
 * dialog returns OK, after a removal, and when ModuleManager signals that this screen's panel was
 * launched. Each grid row's Value holds the involvement_id, which the buttons read through
 * SelectedValue after checking that SelectedIndex is not -1.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Organisations;
using Renlabex.Omega.Core.Interfaces;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmInvolvements : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.RenlabexGrid lstInvolvements;
		private Renlabex.Omega.Controls.SecureButton cmdManageMemberships;
		private Renlabex.Omega.Controls.SecureButton cmdNewRecord;
		private System.Windows.Forms.Label label13;
		private Renlabex.Omega.Controls.SecureButton cmdEditRecord;
		private System.Windows.Forms.Label label2;
		private Renlabex.Omega.Controls.SecureButton cmdRemoveOrganisation;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private Renlabex.Controls.GroupBoxArea groupBoxArea5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdCreate;
		private Renlabex.Controls.ImageButton cmdActions;

		public frmInvolvements()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.lstInvolvements.Columns.NewColumn("Involvement Name");
            this.lstInvolvements.Columns.NewColumn("Most Recent Period");
            this.lstInvolvements.Columns.NewColumn("Members");
            this.lstInvolvements.Columns.NewColumn("Leaders");
            this.lstInvolvements.ColumnWidths = "100%,130,70,70";
            this.LoadInvolvements();

            // Lets the grid reload whenever ModuleManager reports this screen being launched
            // again; see ModuleManager_Signalled.
            ModuleManager.Signalled += new ModuleSignalEventHandler(ModuleManager_Signalled);

            Organisations.OrganisationsMenuStrip infoStrip = new Renlabex.Omega.Organisations.OrganisationsMenuStrip();
            this.cmdActions.ContextMenuStrip = infoStrip.MenuStrip;

		}

		/// <summary>
		/// Clears and refills the grid. For each organisation it runs three more queries: one for
		/// its periods, newest period_end first, and two counts for that newest period.
		/// </summary>
		private void LoadInvolvements()
		{
			// Get the most recent period for the Involvement
			string PeriodID = "0";
            this.lstInvolvements.Rows.Clear();

			DataTable RecNs = DataManager.Query("SELECT * FROM tblInvolvement ORDER BY involvement_name");
			foreach (DataRow Rec in RecNs.Rows) 
			{
				// PeriodID must be reset for each organisation. Otherwise an organisation with no
				// periods would keep the previous organisation's id and reach the else branch,
				// where RecPs.Rows[0] does not exist in its empty table.
				PeriodID = "0";
				DataTable RecPs = DataManager.Query("SELECT involvement_period_id, period_name FROM tblInvolvementPeriod WHERE involvement_id = " + Rec["involvement_id"].ToString() + " ORDER BY period_end DESC");
				if (RecPs.Rows.Count > 0) PeriodID = RecPs.Rows[0]["involvement_period_id"].ToString();

				RenlabexGridRow Row = this.lstInvolvements.Rows.NewRow();
				// The involvement_id stored here is what SelectedValue returns to the edit, remove
				// and enrolment handlers.
				Row.Value = Rec["involvement_id"].ToString();
				Row[0].Value = Rec["involvement_name"].ToString();
				if (PeriodID == "0") 
				{
					Row[1].Value = "No periods created";
				}
				else
				{
					Row[1].Value = RecPs.Rows[0]["period_name"].ToString();
				}
				// Members are rows with involvement_leader = 0 and leaders rows with 1, both
				// limited to the chosen period. For example, organisation 7 with newest period 12
				// counts rows where involvement_id = 7 and involvement_period = 12. With no
				// periods, PeriodID is "0" and the count uses involvement_period = 0.
				Row[2].Value = DataManager.ReturnValue("SELECT COUNT(*) FROM tblInvolvements WHERE involvement_id = " + Rec["involvement_id"].ToString() + " AND involvement_leader = 0 AND involvement_period = " + PeriodID);
				Row[3].Value = DataManager.ReturnValue("SELECT COUNT(*) FROM tblInvolvements WHERE involvement_id = " + Rec["involvement_id"].ToString() + " AND involvement_leader = 1 AND involvement_period = " + PeriodID);
			}

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvolvements));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.groupBoxArea5 = new Renlabex.Controls.GroupBoxArea();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdCreate = new System.Windows.Forms.Button();
			this.cmdActions = new Renlabex.Controls.ImageButton();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
			this.cmdRemoveOrganisation = new Renlabex.Omega.Controls.SecureButton();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.cmdEditRecord = new Renlabex.Omega.Controls.SecureButton();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.cmdNewRecord = new Renlabex.Omega.Controls.SecureButton();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.cmdManageMemberships = new Renlabex.Omega.Controls.SecureButton();
			this.label7 = new System.Windows.Forms.Label();
			this.lstInvolvements = new Renlabex.Controls.RenlabexGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlScreen.SuspendLayout();
			this.groupBoxArea5.SuspendLayout();
			this.groupBoxArea4.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.groupBoxArea5);
			this.pnlScreen.Controls.Add(this.cmdActions);
			this.pnlScreen.Controls.Add(this.infoImage1);
			this.pnlScreen.Controls.Add(this.groupBoxArea4);
			this.pnlScreen.Controls.Add(this.groupBoxArea3);
			this.pnlScreen.Controls.Add(this.groupBoxArea2);
			this.pnlScreen.Controls.Add(this.groupBoxArea1);
			this.pnlScreen.Controls.Add(this.lstInvolvements);
			this.pnlScreen.Controls.Add(this.label1);
			this.pnlScreen.HelpTopic = "";
			this.pnlScreen.Icon = Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
			this.pnlScreen.Location = new System.Drawing.Point(1, 2);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Organisation Setup";
			this.pnlScreen.SecurityCode = "Organisations\\Setup";
			this.pnlScreen.Size = new System.Drawing.Size(727, 521);
			this.pnlScreen.SplitPanelBorders = false;
			this.pnlScreen.TabIndex = 6;
			// 
			// groupBoxArea5
			// 
			this.groupBoxArea5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea5.BackColor = System.Drawing.Color.White;
			this.groupBoxArea5.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea5.Controls.Add(this.label3);
			this.groupBoxArea5.Controls.Add(this.cmdCreate);
			this.groupBoxArea5.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea5.Highlighted = false;
			this.groupBoxArea5.Location = new System.Drawing.Point(513, 428);
			this.groupBoxArea5.Name = "groupBoxArea5";
			this.groupBoxArea5.Size = new System.Drawing.Size(200, 84);
			this.groupBoxArea5.TabIndex = 43;
			this.groupBoxArea5.Title = "Batch Period Create";
			this.groupBoxArea5.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea5.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(189, 32);
			this.label3.TabIndex = 1;
			this.label3.Text = "Add the same period to a group of organisations";
			// 
			// cmdCreate
			// 
			this.cmdCreate.Image = Renlabex.Omega.Properties.Resources.calendar_preferences_plain_16;
			this.cmdCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCreate.Location = new System.Drawing.Point(107, 53);
			this.cmdCreate.Name = "cmdCreate";
			this.cmdCreate.Size = new System.Drawing.Size(84, 24);
			this.cmdCreate.TabIndex = 0;
			this.cmdCreate.Text = "    &Create";
			this.cmdCreate.UseVisualStyleBackColor = true;
			this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
			// 
			// cmdActions
			// 
			this.cmdActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdActions.BackColor = System.Drawing.Color.Transparent;
			this.cmdActions.BorderColor = System.Drawing.Color.Transparent;
			this.cmdActions.ButtonText = "Take me to...";
			this.cmdActions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdActions.ForeColor = System.Drawing.Color.DarkRed;
			this.cmdActions.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdActions.ImageOff")));
			this.cmdActions.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdActions.ImageOn")));
			this.cmdActions.Location = new System.Drawing.Point(601, 3);
			this.cmdActions.Name = "cmdActions";
			this.cmdActions.RollBorderColor = System.Drawing.Color.Black;
			this.cmdActions.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdActions.Size = new System.Drawing.Size(112, 27);
			this.cmdActions.TabIndex = 42;
			this.cmdActions.Tooltip = "";
			this.cmdActions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmdActions_MouseClick);
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(12, 52);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 41;
			this.infoImage1.Tooltip = "";
			// 
			// groupBoxArea4
			// 
			this.groupBoxArea4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea4.BackColor = System.Drawing.Color.White;
			this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea4.Controls.Add(this.cmdRemoveOrganisation);
			this.groupBoxArea4.Controls.Add(this.label5);
			this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea4.Highlighted = false;
			this.groupBoxArea4.Location = new System.Drawing.Point(513, 345);
			this.groupBoxArea4.Name = "groupBoxArea4";
			this.groupBoxArea4.Size = new System.Drawing.Size(200, 77);
			this.groupBoxArea4.TabIndex = 40;
			this.groupBoxArea4.Title = "Remove Organisation";
			this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdRemoveOrganisation
			// 
			this.cmdRemoveOrganisation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.cmdRemoveOrganisation.BackColor = System.Drawing.Color.Transparent;
			this.cmdRemoveOrganisation.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdRemoveOrganisation.Image = Renlabex.Omega.Properties.Resources.delete;
			this.cmdRemoveOrganisation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRemoveOrganisation.Location = new System.Drawing.Point(107, 45);
			this.cmdRemoveOrganisation.Name = "cmdRemoveOrganisation";
			this.cmdRemoveOrganisation.SecurityFunction = "Modules\\Involvements\\Features\\Remove Organisation";
			this.cmdRemoveOrganisation.Size = new System.Drawing.Size(84, 24);
			this.cmdRemoveOrganisation.TabIndex = 34;
			this.cmdRemoveOrganisation.Text = "    &Remove";
			this.cmdRemoveOrganisation.UseVisualStyleBackColor = false;
			this.cmdRemoveOrganisation.Click += new System.EventHandler(this.cmdRemoveOrganisation_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(194, 40);
			this.label5.TabIndex = 2;
			this.label5.Text = "Remove an organisation no longer needed.";
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.cmdEditRecord);
			this.groupBoxArea3.Controls.Add(this.label2);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(513, 262);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(200, 77);
			this.groupBoxArea3.TabIndex = 39;
			this.groupBoxArea3.Title = "Edit Organisation";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdEditRecord
			// 
			this.cmdEditRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdEditRecord.BackColor = System.Drawing.Color.Transparent;
			this.cmdEditRecord.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdEditRecord.Image = Renlabex.Omega.Properties.Resources.edit;
			this.cmdEditRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEditRecord.Location = new System.Drawing.Point(107, 44);
			this.cmdEditRecord.Name = "cmdEditRecord";
			this.cmdEditRecord.SecurityFunction = "Modules\\Involvements\\Features\\Edit Organisation";
			this.cmdEditRecord.Size = new System.Drawing.Size(84, 24);
			this.cmdEditRecord.TabIndex = 34;
			this.cmdEditRecord.Text = "    &Edit";
			this.cmdEditRecord.UseVisualStyleBackColor = false;
			this.cmdEditRecord.Click += new System.EventHandler(this.cmdEditRecord_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(194, 40);
			this.label2.TabIndex = 2;
			this.label2.Text = "Edit an organisation\'s details and periods";
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.cmdNewRecord);
			this.groupBoxArea2.Controls.Add(this.label13);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(513, 179);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(200, 77);
			this.groupBoxArea2.TabIndex = 38;
			this.groupBoxArea2.Title = "New Organisation";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdNewRecord
			// 
			this.cmdNewRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdNewRecord.BackColor = System.Drawing.Color.Transparent;
			this.cmdNewRecord.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdNewRecord.Image = Renlabex.Omega.Properties.Resources.add2;
			this.cmdNewRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdNewRecord.Location = new System.Drawing.Point(110, 44);
			this.cmdNewRecord.Name = "cmdNewRecord";
			this.cmdNewRecord.SecurityFunction = "Modules\\Involvements\\Features\\New Organisation";
			this.cmdNewRecord.Size = new System.Drawing.Size(81, 24);
			this.cmdNewRecord.TabIndex = 34;
			this.cmdNewRecord.Text = "    &New";
			this.cmdNewRecord.UseVisualStyleBackColor = false;
			this.cmdNewRecord.Click += new System.EventHandler(this.cmdNewRecord_Click);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(5, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(189, 40);
			this.label13.TabIndex = 2;
			this.label13.Text = "Enter new organisations and activities.";
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.cmdManageMemberships);
			this.groupBoxArea1.Controls.Add(this.label7);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(513, 86);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(200, 87);
			this.groupBoxArea1.TabIndex = 37;
			this.groupBoxArea1.Title = "Manage Enrolments";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdManageMemberships
			// 
			this.cmdManageMemberships.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdManageMemberships.BackColor = System.Drawing.Color.Transparent;
			this.cmdManageMemberships.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdManageMemberships.Image = Renlabex.Omega.Properties.Resources.user1_preferences_plain_16;
			this.cmdManageMemberships.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdManageMemberships.Location = new System.Drawing.Point(32, 56);
			this.cmdManageMemberships.Name = "cmdManageMemberships";
			this.cmdManageMemberships.SecurityFunction = "Modules\\Involvements\\Features\\Manage Memberships";
			this.cmdManageMemberships.Size = new System.Drawing.Size(162, 24);
			this.cmdManageMemberships.TabIndex = 20;
			this.cmdManageMemberships.Text = "    &Manage Enrolments";
			this.cmdManageMemberships.UseVisualStyleBackColor = false;
			this.cmdManageMemberships.Click += new System.EventHandler(this.cmdManageMemberships_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 22);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(191, 40);
			this.label7.TabIndex = 2;
			this.label7.Text = "Administrate members and leaders of the selected organisation.";
			// 
			// lstInvolvements
			// 
			this.lstInvolvements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstInvolvements.BackColor = System.Drawing.Color.White;
			this.lstInvolvements.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstInvolvements.BorderWidth = 1;
			this.lstInvolvements.DefaultColumnWidth = 100;
			this.lstInvolvements.DefaultRowHeight = 18;
			this.lstInvolvements.EmptyMessage = "No Organisations setup";
			this.lstInvolvements.FireEvents = true;
			this.lstInvolvements.GridBehaviour = null;
			this.lstInvolvements.HeadingHeight = 18;
			this.lstInvolvements.Location = new System.Drawing.Point(12, 86);
			this.lstInvolvements.Name = "lstInvolvements";
			this.lstInvolvements.PrintColumnWidths = "";
			this.lstInvolvements.PrintLandscape = false;
			this.lstInvolvements.PrintTitle = "Untitled";
			this.lstInvolvements.SelectedIndex = -1;
			this.lstInvolvements.SelectedValue = null;
			this.lstInvolvements.Size = new System.Drawing.Size(495, 427);
			this.lstInvolvements.SortColumn = null;
			this.lstInvolvements.SortDirection = false;
			this.lstInvolvements.TabIndex = 1;
			this.lstInvolvements.VScrollPosition = 0;
			this.lstInvolvements.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstInvolvements_RowSelected);
			this.lstInvolvements.DoubleClick += new System.EventHandler(this.lstInvolvements_DoubleClick);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(34, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(341, 23);
			this.label1.TabIndex = 19;
			this.label1.Text = "Select an organisation to manage enrolment details.";
			// 
			// frmInvolvements
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(731, 526);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmInvolvements";
			this.Text = "frm";
			this.pnlScreen.ResumeLayout(false);
			this.groupBoxArea5.ResumeLayout(false);
			this.groupBoxArea4.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        
		private void cmdNewRecord_Click(object sender, System.EventArgs e)
		{
			// The parameterless constructor opens the edit form for a new organisation, while the
			// edit handler passes an id. The grid reloads only on OK.
			frmInvolvementEdit f = new frmInvolvementEdit();
			if (f.ShowDialog() == DialogResult.OK) 
			{
				this.LoadInvolvements();
			}
		}

		private void cmdEditRecord_Click(object sender, System.EventArgs e)
		{
			if (this.lstInvolvements.SelectedIndex == -1) 
			{
				Renlabex.Controls.Prompt.Alert("Please select an organisation to edit", "Organisations");
				return;
			}
			
			// Passes the selected involvement_id so the form edits that organisation rather than
			// creating one.
			frmInvolvementEdit f = new frmInvolvementEdit(this.lstInvolvements.SelectedValue.ToString());
			if (f.ShowDialog() == DialogResult.OK) 
			{
				this.LoadInvolvements();
			}
		}

		private void lstInvolvements_RowSelected(Renlabex.Controls.RenlabexGridRow Row)
		{
		}

		private void cmdManageMemberships_Click(object sender, System.EventArgs e)
		{
			if (this.lstInvolvements.SelectedIndex == -1) 
			{
				MessageBox.Show("Please select an organisation from the list first.", "Organisations", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The organisation's members and leaders screen, whose Enrol buttons open the
			// enrolments screen for members or for leaders. The organisation is handed over by
			// setting InvolvementId after the launch.
			frmInvolvementMembership enrolDetail = (frmInvolvementMembership)ModuleManager.LaunchScreen("InvolvementMembership");

            enrolDetail.InvolvementId = this.lstInvolvements.SelectedValue.ToString();

		}

		private void cmdRemoveOrganisation_Click(object sender, System.EventArgs e)
		{
			if (this.lstInvolvements.SelectedIndex == -1) 
			{
				Renlabex.Controls.Prompt.Alert("Please select an organisation to remove", "Organisations");
				return;
			}

			// The dialog offers only Yes and No, so any answer other than No goes on to delete.
			if (MessageBox.Show("Are you sure you want to delete this organisation?", "Organisations", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
			{
				return;
			}

			// Removes the tblInvolvement row for the selected id, then rebuilds the grid so the
			// row disappears from the list.
			DataManager.Execute("DELETE FROM tblInvolvement WHERE involvement_id = " + this.lstInvolvements.SelectedValue.ToString());
			this.LoadInvolvements();
		
		}


		private void lstInvolvements_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click behaves exactly like Manage Enrolments, including the prompt when
			// nothing is selected.
			cmdManageMemberships_Click(sender, e);
		}

        private object ModuleManager_Signalled(string SignalCode, object SignalData)
        {
            switch (SignalCode)
            {
                // Reloads only when the signal data names this form's panel. Other signal codes
                // and data are ignored, and the handler always returns null.
                case "afterScreenLaunchedRef":
                    if (SignalData.ToString() == "Core.frmInvolvements.pnlScreen")
                    {
                        this.LoadInvolvements();
                    }
                    break;
            }
            return null;
        }


        private void cmdActions_MouseClick(object sender, MouseEventArgs e)
        {
            // Shows the menu taken from OrganisationsMenuStrip in the constructor, at the mouse
            // position rather than under the button.
            this.cmdActions.ContextMenuStrip.Show(Cursor.Position);

        }

        private void cmdCreate_Click(object sender, EventArgs e)
        {
            Organisations.BatchPeriodCreate f = new Renlabex.Omega.Organisations.BatchPeriodCreate();
            // The grid is rebuilt only when the batch dialog returns OK, so new period names and
            // counts appear straight away.
            if (f.ShowDialog() == DialogResult.OK) this.LoadInvolvements();
        }

    }
}
