/*
 * Shows the members and the leaders of one activity in two grids and lets the user enrol, edit and
 * remove them. Setting InvolvementId primes the organisation-and-period selector and then loads
 * both grids, and each later period change reloads them. LoadMembers and LoadLeaders build the
 * same join over tblInvolvements, tblRecord and tblInvolvementPeriod; the two queries differ only
 * in the involvement_leader flag, and DataManager runs them. Every id spliced into SQL text passes
 * through SqlNumber first. Removals and edits act on the selected value of one grid and reload
 * only that grid.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	public class frmInvolvementMembership : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds every other control on the form; LoadMembers replaces its designer ScreenName with
		/// the activity name once an organisation is set.
		/// </summary>
		public Renlabex.Omega.Controls.ScreenPanel pnlScreen;

		/// <summary>
		/// Columns are defined after InitializeComponent has created the grids. Each column key
		/// names a field the load queries return: record_name and period_name are selected by name,
		/// and involvement_start and involvement_end arrive through tblInvolvements.*. Each width
		/// string has four entries, matching the four columns created before it.
		/// </summary>
		public frmInvolvementMembership()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//Members
			// Create Columns
			lstPeople.Columns.NewColumn("record_name", "Name");
			lstPeople.Columns.NewColumn("period_name", "Period");
			// Start and End use date behaviour, and the cast on the next line reaches its
			// date-time settings to show the date only.
			Renlabex.Controls.RenlabexGridColumn mcolStart = lstPeople.Columns.NewColumn("involvement_start", "Start", Renlabex.Controls.RenlabexGridCellBehaviourType.Date);
			((Renlabex.Controls.RenlabexGridCellBehaviourDateTime)mcolStart.ColumnBehaviour).Format = Renlabex.Controls.RenlabexGridDateTimeFormat.Date;
			Renlabex.Controls.RenlabexGridColumn mcolEnd = lstPeople.Columns.NewColumn("involvement_end", "End", Renlabex.Controls.RenlabexGridCellBehaviourType.Date);
			((Renlabex.Controls.RenlabexGridCellBehaviourDateTime)mcolEnd.ColumnBehaviour).Format = Renlabex.Controls.RenlabexGridDateTimeFormat.Date;
			// Set defaults
			lstPeople.ColumnWidths = "100%,120,80,80";

			// Data control
			lstPeople.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstPeople);
		

			//Leaders
			// Create Columns
			lstLeaders.Columns.NewColumn("record_name", "Name");
			// The leaders grid gets the same four columns as the members grid, because both are
			// bound to the same query shape.
			lstLeaders.Columns.NewColumn("period_name", "Period");
			Renlabex.Controls.RenlabexGridColumn mcolStart2 = lstLeaders.Columns.NewColumn("involvement_start", "Start", Renlabex.Controls.RenlabexGridCellBehaviourType.Date);
			((Renlabex.Controls.RenlabexGridCellBehaviourDateTime)mcolStart2.ColumnBehaviour).Format = Renlabex.Controls.RenlabexGridDateTimeFormat.Date;
			Renlabex.Controls.RenlabexGridColumn mcolEnd2 = lstLeaders.Columns.NewColumn("involvement_end", "End", Renlabex.Controls.RenlabexGridCellBehaviourType.Date);
			((Renlabex.Controls.RenlabexGridCellBehaviourDateTime)mcolEnd2.ColumnBehaviour).Format = Renlabex.Controls.RenlabexGridDateTimeFormat.Date;
			// Set defaults
			lstLeaders.ColumnWidths = "100%,120,80,80";

			// Data control
			lstLeaders.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstLeaders);

             //Create the right click menus
            Renlabex.Omega.Organisations.OrganisationsMenuStrip mtmpActionMenu = new Renlabex.Omega.Organisations.OrganisationsMenuStrip();

            //Assign them to the buttons
            this.cmdActions.ContextMenuStrip = mtmpActionMenu.MenuStrip;

		}

		/// <summary>
		/// Setting this fills the form. The period drop-down is given the id and rebuilt with Setup
		/// before LoadMembers and LoadLeaders read its selection, so moving the loads earlier would
		/// query against the old period list. The organisation drop-down also receives the same id,
		/// and LoadMembers uses it for the heading.
		/// </summary>
		public string InvolvementId
		{
			get { return mstrInvolvementId; }
			set 
			{ 
				mstrInvolvementId = value;
                organisationPeriod1.periodDropDown1.InvolvementID = mstrInvolvementId;
                organisationPeriod1.periodDropDown1.Setup();
                organisationPeriod1.organisationsDropDown1.OrganisationID = mstrInvolvementId;

                LoadMembers();
				LoadLeaders();
			}
		}

		#region Data

		/// <summary>
		/// Turns a value into a canonical integer literal for SQL text, or the word NULL when the
		/// value does not parse as a 64-bit integer. Integer style allows surrounding spaces and a
		/// leading sign, so " 42 " gives 42 and "-7" gives -7, while null, "4.5" or "abc" give
		/// NULL. A test such as involvement_id = NULL matches no row.
		/// </summary>
		private static string SqlNumber(string value)
		{
			long number;
			if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		/// <summary>
		/// Fills the members grid with rows whose involvement_leader is 0, ordered by name and then
		/// period. The SelectedValue of the period drop-down picks the query. Null does nothing at
		/// all, and "0" leaves the grid as it was. "-1" lists every period, and any other value
		/// filters on the drop-down's PeriodID.
		/// </summary>
		private void LoadMembers()
		{
			string mstrfilter = "";

			if(organisationPeriod1.periodDropDown1.SelectedValue != null)
			{
				if(organisationPeriod1.periodDropDown1.SelectedValue.ToString() != "0")
				{
					if(organisationPeriod1.periodDropDown1.SelectedValue.ToString() != "-1")
					{
                        mstrfilter = "SELECT tblInvolvements.id, tblInvolvements.*, tblRecord.record_name, tblInvolvementPeriod.period_name FROM tblInvolvements INNER JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id LEFT JOIN tblInvolvementPeriod ON tblInvolvementPeriod.involvement_period_id = tblInvolvements.involvement_period WHERE tblInvolvements.involvement_id = " + SqlNumber(mstrInvolvementId) + " AND involvement_leader = 0 AND involvement_period = " + SqlNumber(organisationPeriod1.periodDropDown1.PeriodID) + " ORDER BY record_name, involvement_period";
					}
					else
						mstrfilter = "SELECT tblInvolvements.id, tblInvolvements.*, tblRecord.record_name, tblInvolvementPeriod.period_name FROM tblInvolvements INNER JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id LEFT JOIN tblInvolvementPeriod ON tblInvolvementPeriod.involvement_period_id = tblInvolvements.involvement_period WHERE tblInvolvements.involvement_id = " + SqlNumber(mstrInvolvementId) + " AND involvement_leader = 0 ORDER BY record_name, involvement_period";

					DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query(mstrfilter);
					lstPeople.DataSource = dt;
				}

	            // The heading is refreshed even when the period is "0", but only when an
	            // organisation other than "0" is set; its name comes from a single-value lookup on
	            // tblInvolvement.
	            if ((organisationPeriod1.organisationsDropDown1.OrganisationID != null) && (organisationPeriod1.organisationsDropDown1.OrganisationID != "0"))
	                pnlScreen.ScreenName = "Membership Activity for: " + Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT involvement_name FROM tblInvolvement WHERE involvement_id = " + SqlNumber(organisationPeriod1.organisationsDropDown1.OrganisationID));		
			}
		}			

		/// <summary>
		/// Mirrors LoadMembers for rows with involvement_leader = 1 and follows the same period
		/// rules, but it does not touch the screen heading.
		/// </summary>
		private void LoadLeaders()
		{
			string mstrfilter = "";
			if(organisationPeriod1.periodDropDown1.SelectedValue != null)
			{
				if(organisationPeriod1.periodDropDown1.SelectedValue.ToString() != "0")
				{

					if(organisationPeriod1.periodDropDown1.SelectedValue.ToString() != "-1")
					{
                        mstrfilter = "SELECT tblInvolvements.id, tblInvolvements.*, tblRecord.record_name, tblInvolvementPeriod.period_name FROM tblInvolvements INNER JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id LEFT JOIN tblInvolvementPeriod ON tblInvolvementPeriod.involvement_period_id = tblInvolvements.involvement_period WHERE tblInvolvements.involvement_id = " + SqlNumber(mstrInvolvementId) + " AND involvement_leader = 1 AND involvement_period = " + SqlNumber(organisationPeriod1.periodDropDown1.PeriodID) + " ORDER BY record_name, involvement_period";
					}
					else
						mstrfilter = "SELECT tblInvolvements.id, tblInvolvements.*, tblRecord.record_name, tblInvolvementPeriod.period_name FROM tblInvolvements INNER JOIN tblRecord ON tblInvolvements.record_id = tblRecord.record_id LEFT JOIN tblInvolvementPeriod ON tblInvolvementPeriod.involvement_period_id = tblInvolvements.involvement_period WHERE tblInvolvements.involvement_id = " + SqlNumber(mstrInvolvementId) + " AND involvement_leader = 1 ORDER BY record_name, involvement_period";

					DataTable dt = Renlabex.Omega.Core.Managers.DataManager.Query(mstrfilter);
					lstLeaders.DataSource = dt;
				}
			}			
		}
		
		#endregion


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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmInvolvementMembership));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.cmdActions = new Renlabex.Controls.ImageButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
            this.lstPeople = new Renlabex.Controls.RenlabexGrid();
            this.cmdAddMember = new System.Windows.Forms.Button();
            this.cmdRemoveMembership = new System.Windows.Forms.Button();
            this.cmdEditMember = new System.Windows.Forms.Button();
            this.focusArea3 = new Renlabex.Omega.Controls.FocusArea();
            this.lstLeaders = new Renlabex.Controls.RenlabexGrid();
            this.cmdAddLeadership = new System.Windows.Forms.Button();
            this.cmdEditLeadership = new System.Windows.Forms.Button();
            this.cmdRemoveLeader = new System.Windows.Forms.Button();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.cmdNewPeriod = new System.Windows.Forms.Button();
            this.smartDateTimePicker2 = new Renlabex.Controls.SmartDateTimePicker();
            this.organisationPeriod1 = new Renlabex.Omega.Controls.OrganisationPeriod();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlScreen.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.focusArea2.SuspendLayout();
            this.focusArea3.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.cmdActions);
            this.pnlScreen.Controls.Add(this.splitContainer1);
            this.pnlScreen.Controls.Add(this.focusArea1);
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.user1_preferences_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Organisation Activity For: ";
            this.pnlScreen.Size = new System.Drawing.Size(764, 606);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 7;
            // 
            // cmdActions
            // 
            this.cmdActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdActions.BackColor = System.Drawing.Color.Transparent;
            this.cmdActions.BorderColor = System.Drawing.Color.Transparent;
            this.cmdActions.ButtonText = "Take me to...";
            this.cmdActions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdActions.ForeColor = System.Drawing.Color.DarkRed;
            this.cmdActions.ImageOff = ((System.Drawing.Image)(resources.GetObject("cmdActions.ImageOff")));
            this.cmdActions.ImageOn = ((System.Drawing.Image)(resources.GetObject("cmdActions.ImageOn")));
            this.cmdActions.Location = new System.Drawing.Point(632, 4);
            this.cmdActions.Name = "cmdActions";
            this.cmdActions.RollBorderColor = System.Drawing.Color.Black;
            this.cmdActions.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdActions.Size = new System.Drawing.Size(122, 27);
            this.cmdActions.TabIndex = 53;
            this.cmdActions.Tooltip = "";
            this.cmdActions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmdActions_MouseClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(6, 113);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.focusArea2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.focusArea3);
            this.splitContainer1.Size = new System.Drawing.Size(748, 481);
            this.splitContainer1.SplitterDistance = 374;
            this.splitContainer1.TabIndex = 52;
            // 
            // focusArea2
            // 
            this.focusArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea2.BackColor = System.Drawing.Color.Transparent;
            this.focusArea2.BarColor = System.Drawing.Color.Teal;
            this.focusArea2.Controls.Add(this.lstPeople);
            this.focusArea2.Controls.Add(this.cmdAddMember);
            this.focusArea2.Controls.Add(this.cmdRemoveMembership);
            this.focusArea2.Controls.Add(this.cmdEditMember);
            this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea2.Icon = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.focusArea2.Location = new System.Drawing.Point(0, 8);
            this.focusArea2.Name = "focusArea2";
            this.focusArea2.Size = new System.Drawing.Size(371, 470);
            this.focusArea2.TabIndex = 56;
            this.focusArea2.Title = "Members involved in the above activity";
            this.focusArea2.TitleColor = System.Drawing.Color.White;
            this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lstPeople
            // 
            this.lstPeople.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPeople.BackColor = System.Drawing.Color.White;
            this.lstPeople.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstPeople.BorderWidth = 1;
            this.lstPeople.DefaultColumnWidth = 100;
            this.lstPeople.DefaultRowHeight = 18;
            this.lstPeople.EmptyMessage = "";
            this.lstPeople.FireEvents = true;
            this.lstPeople.GridBehaviour = null;
            this.lstPeople.HeadingHeight = 18;
            this.lstPeople.Location = new System.Drawing.Point(5, 36);
            this.lstPeople.Name = "lstPeople";
            this.lstPeople.PrintColumnWidths = "";
            this.lstPeople.PrintLandscape = false;
            this.lstPeople.PrintTitle = "Untitled";
            this.lstPeople.SelectedIndex = -1;
            this.lstPeople.SelectedValue = null;
            this.lstPeople.Size = new System.Drawing.Size(362, 396);
            this.lstPeople.SortColumn = null;
            this.lstPeople.SortDirection = false;
            this.lstPeople.TabIndex = 44;
            this.lstPeople.VScrollPosition = 0;
            // 
            // cmdAddMember
            // 
            this.cmdAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAddMember.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddMember.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAddMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddMember.Location = new System.Drawing.Point(5, 438);
            this.cmdAddMember.Name = "cmdAddMember";
            this.cmdAddMember.Size = new System.Drawing.Size(82, 28);
            this.cmdAddMember.TabIndex = 43;
            this.cmdAddMember.Text = "    Enrol";
            this.cmdAddMember.UseVisualStyleBackColor = false;
            this.cmdAddMember.Click += new System.EventHandler(this.cmdAddMember_Click_1);
            // 
            // cmdRemoveMembership
            // 
            this.cmdRemoveMembership.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRemoveMembership.BackColor = System.Drawing.Color.Transparent;
            this.cmdRemoveMembership.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdRemoveMembership.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemoveMembership.Location = new System.Drawing.Point(181, 438);
            this.cmdRemoveMembership.Name = "cmdRemoveMembership";
            this.cmdRemoveMembership.Size = new System.Drawing.Size(82, 28);
            this.cmdRemoveMembership.TabIndex = 42;
            this.cmdRemoveMembership.Text = "    Remove";
            this.cmdRemoveMembership.UseVisualStyleBackColor = false;
            this.cmdRemoveMembership.Click += new System.EventHandler(this.cmdRemoveMembership_Click);
            // 
            // cmdEditMember
            // 
            this.cmdEditMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdEditMember.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditMember.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEditMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditMember.Location = new System.Drawing.Point(93, 438);
            this.cmdEditMember.Name = "cmdEditMember";
            this.cmdEditMember.Size = new System.Drawing.Size(82, 28);
            this.cmdEditMember.TabIndex = 45;
            this.cmdEditMember.Text = "    Edit";
            this.cmdEditMember.UseVisualStyleBackColor = false;
            this.cmdEditMember.Click += new System.EventHandler(this.cmdEditMember_Click);
            // 
            // focusArea3
            // 
            this.focusArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea3.BackColor = System.Drawing.Color.Transparent;
            this.focusArea3.BarColor = System.Drawing.Color.Teal;
            this.focusArea3.Controls.Add(this.lstLeaders);
            this.focusArea3.Controls.Add(this.cmdAddLeadership);
            this.focusArea3.Controls.Add(this.cmdEditLeadership);
            this.focusArea3.Controls.Add(this.cmdRemoveLeader);
            this.focusArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea3.Icon = global::Renlabex.Omega.Properties.Resources.checkbox_shadow_24;
            this.focusArea3.Location = new System.Drawing.Point(3, 8);
            this.focusArea3.Name = "focusArea3";
            this.focusArea3.Size = new System.Drawing.Size(364, 470);
            this.focusArea3.TabIndex = 57;
            this.focusArea3.Title = "Leaders involved in the above activity";
            this.focusArea3.TitleColor = System.Drawing.Color.White;
            this.focusArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lstLeaders
            // 
            this.lstLeaders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLeaders.BackColor = System.Drawing.Color.White;
            this.lstLeaders.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstLeaders.BorderWidth = 1;
            this.lstLeaders.DefaultColumnWidth = 100;
            this.lstLeaders.DefaultRowHeight = 18;
            this.lstLeaders.EmptyMessage = "";
            this.lstLeaders.FireEvents = true;
            this.lstLeaders.GridBehaviour = null;
            this.lstLeaders.HeadingHeight = 18;
            this.lstLeaders.Location = new System.Drawing.Point(4, 35);
            this.lstLeaders.Name = "lstLeaders";
            this.lstLeaders.PrintColumnWidths = "";
            this.lstLeaders.PrintLandscape = false;
            this.lstLeaders.PrintTitle = "Untitled";
            this.lstLeaders.SelectedIndex = -1;
            this.lstLeaders.SelectedValue = null;
            this.lstLeaders.Size = new System.Drawing.Size(357, 397);
            this.lstLeaders.SortColumn = null;
            this.lstLeaders.SortDirection = false;
            this.lstLeaders.TabIndex = 21;
            this.lstLeaders.VScrollPosition = 0;
            // 
            // cmdAddLeadership
            // 
            this.cmdAddLeadership.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAddLeadership.BackColor = System.Drawing.Color.Transparent;
            this.cmdAddLeadership.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAddLeadership.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddLeadership.Location = new System.Drawing.Point(4, 438);
            this.cmdAddLeadership.Name = "cmdAddLeadership";
            this.cmdAddLeadership.Size = new System.Drawing.Size(82, 28);
            this.cmdAddLeadership.TabIndex = 1;
            this.cmdAddLeadership.Text = "    Enrol";
            this.cmdAddLeadership.UseVisualStyleBackColor = false;
            this.cmdAddLeadership.Click += new System.EventHandler(this.cmdAddLeadership_Click);
            // 
            // cmdEditLeadership
            // 
            this.cmdEditLeadership.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdEditLeadership.BackColor = System.Drawing.Color.Transparent;
            this.cmdEditLeadership.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEditLeadership.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEditLeadership.Location = new System.Drawing.Point(92, 438);
            this.cmdEditLeadership.Name = "cmdEditLeadership";
            this.cmdEditLeadership.Size = new System.Drawing.Size(82, 28);
            this.cmdEditLeadership.TabIndex = 1;
            this.cmdEditLeadership.Text = "    Edit";
            this.cmdEditLeadership.UseVisualStyleBackColor = false;
            this.cmdEditLeadership.Click += new System.EventHandler(this.cmdEditLeadership_Click);
            // 
            // cmdRemoveLeader
            // 
            this.cmdRemoveLeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRemoveLeader.BackColor = System.Drawing.Color.Transparent;
            this.cmdRemoveLeader.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdRemoveLeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemoveLeader.Location = new System.Drawing.Point(180, 438);
            this.cmdRemoveLeader.Name = "cmdRemoveLeader";
            this.cmdRemoveLeader.Size = new System.Drawing.Size(82, 28);
            this.cmdRemoveLeader.TabIndex = 1;
            this.cmdRemoveLeader.Text = "    Remove";
            this.cmdRemoveLeader.UseVisualStyleBackColor = false;
            this.cmdRemoveLeader.Click += new System.EventHandler(this.cmdRemoveLeader_Click);
            // 
            // focusArea1
            // 
            this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.label2);
            this.focusArea1.Controls.Add(this.label1);
            this.focusArea1.Controls.Add(this.organisationPeriod1);
            this.focusArea1.Controls.Add(this.cmdNewPeriod);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.find_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(6, 43);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(742, 81);
            this.focusArea1.TabIndex = 46;
            this.focusArea1.Title = "Display Options";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdNewPeriod
            // 
            this.cmdNewPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdNewPeriod.BackColor = System.Drawing.Color.Transparent;
            this.cmdNewPeriod.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdNewPeriod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdNewPeriod.Location = new System.Drawing.Point(299, 46);
            this.cmdNewPeriod.Name = "cmdNewPeriod";
            this.cmdNewPeriod.Size = new System.Drawing.Size(114, 24);
            this.cmdNewPeriod.TabIndex = 50;
            this.cmdNewPeriod.Text = "    Add New Period";
            this.cmdNewPeriod.UseVisualStyleBackColor = false;
            this.cmdNewPeriod.Click += new System.EventHandler(this.cmdNewPeriod_Click);
            // 
            // smartDateTimePicker2
            // 
            this.smartDateTimePicker2.Location = new System.Drawing.Point(220, 7);
            this.smartDateTimePicker2.Name = "smartDateTimePicker2";
            this.smartDateTimePicker2.Size = new System.Drawing.Size(139, 20);
            this.smartDateTimePicker2.TabIndex = 52;
            // 
            // organisationPeriod1
            // 
            this.organisationPeriod1.Location = new System.Drawing.Point(5, 44);
            this.organisationPeriod1.Name = "organisationPeriod1";
            this.organisationPeriod1.Size = new System.Drawing.Size(290, 28);
            this.organisationPeriod1.TabIndex = 47;
            this.organisationPeriod1.PeriodChanged += new System.EventHandler(this.organisationPeriod1_PeriodChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(169, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 52;
            this.label2.Text = "Period ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Organisation";
            // 
            // frmInvolvementMembership
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(764, 606);
            this.Controls.Add(this.pnlScreen);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInvolvementMembership";
            this.Text = "frmInvolvementMembership";
            this.pnlScreen.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.focusArea2.ResumeLayout(false);
            this.focusArea3.ResumeLayout(false);
            this.focusArea1.ResumeLayout(false);
            this.focusArea1.PerformLayout();
            this.ResumeLayout(false);

		}
		#region Local Variables

		/// <summary>
		/// Opens the membership creation dialog for this activity and reloads the members after the
		/// dialog closes, whatever its result. The Enrol button's Click is wired to
		/// cmdAddMember_Click_1 instead.
		/// </summary>
		private void cmdAddMember_Click(object sender, System.EventArgs e)
		{
			frmMembershipCreate fmc = new frmMembershipCreate(mstrInvolvementId);
			fmc.ShowDialog();

			this.LoadMembers();
		}

		/// <summary>
		/// Removal needs a selected row and a Yes answer. The selected value is taken as the
		/// tblInvolvements id, passed through SqlNumber and deleted, and then only the members grid
		/// is reloaded.
		/// </summary>
		private void cmdRemoveMembership_Click(object sender, System.EventArgs e)
		{
			if(lstPeople.SelectedIndex == -1)
			{
				System.Windows.Forms.MessageBox.Show("Please select a membership to remove from the list.","Omega.NET",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete this membership?","Omega.NET",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
                    Renlabex.Omega.Core.Managers.DataManager.Execute("DELETE FROM tblInvolvements WHERE id = " + SqlNumber(lstPeople.SelectedValue.ToString()));
					LoadMembers();
				}
			}
		}

		/// <summary>
		/// Reloads the members grid only when the edit dialog returns OK, so a cancelled edit
		/// leaves the current rows in place.
		/// </summary>
		private void cmdEditMember_Click(object sender, System.EventArgs e)
		{
			if(lstPeople.SelectedIndex == -1)
			{
				System.Windows.Forms.MessageBox.Show("Please select a membership to edit from the list.","Omega.NET",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				frmMembershipEdit fme = new frmMembershipEdit(lstPeople.SelectedValue.ToString());
				if(fme.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					LoadMembers();
				}
			}
		}

		/// <summary>
		/// Opens the enrolments screen through ModuleManager, casts it to frmRenewEnrollment and
		/// sets it to enrol leaders for this activity. No result is awaited and neither grid is
		/// reloaded here; the grids refresh on the next period change or InvolvementId assignment.
		/// </summary>
		private void cmdAddLeadership_Click(object sender, System.EventArgs e)
		{
            frmRenewEnrollment frmR = (frmRenewEnrollment)Renlabex.Omega.Core.Managers.ModuleManager.LaunchScreen("EnrolmentsScreen");
			frmR.InvolvementID = mstrInvolvementId;
            frmR.EnrolLeaders = true;
		}

		/// <summary>
		/// Follows the same confirm-then-delete flow as member removal, applied to the leaders
		/// grid, and reloads only the leaders.
		/// </summary>
		private void cmdRemoveLeader_Click(object sender, System.EventArgs e)
		{
			if(lstLeaders.SelectedIndex == -1)
			{
				System.Windows.Forms.MessageBox.Show("Please select a leadership to remove from the list.","Omega.NET",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete this leadership?","Omega.NET",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
                    Renlabex.Omega.Core.Managers.DataManager.Execute("DELETE FROM tblInvolvements WHERE id = " + SqlNumber(lstLeaders.SelectedValue.ToString()));
					LoadLeaders();
				}
			}
		}

		/// <summary>
		/// Opens the leadership editor with the selected id and null as its second argument, and
		/// reloads the leaders only when the editor returns OK.
		/// </summary>
		private void cmdEditLeadership_Click(object sender, System.EventArgs e)
		{
			if(lstLeaders.SelectedIndex == -1)
			{
				System.Windows.Forms.MessageBox.Show("Please select a leadership to remove from the list.","Omega.NET",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				frmLeadershipEdit fle = new frmLeadershipEdit(lstLeaders.SelectedValue.ToString(),null);
				if(fle.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					LoadLeaders();
				}
			}

		}

		/// <summary>
		/// Launches the enrolments screen for this activity and leaves EnrolLeaders untouched.
		/// </summary>
		private void cmdRenewEnrollment_Click(object sender, System.EventArgs e)
		{
            frmRenewEnrollment frmR = (frmRenewEnrollment)Renlabex.Omega.Core.Managers.ModuleManager.LaunchScreen("EnrolmentsScreen");
			frmR.InvolvementID = mstrInvolvementId;
		}

		/// <summary>
		/// Shows a modal dialog keyed by the activity id; neither grid is reloaded afterwards.
		/// </summary>
		private void cmdConsentForms_Click(object sender, System.EventArgs e)
		{
			Organisations.ConsentForms fcf = new Organisations.ConsentForms(mstrInvolvementId);
			fcf.ShowDialog();
		}

		/// <summary>
		/// Shows a modal listing dialog for this activity; neither grid is reloaded afterwards.
		/// </summary>
		private void cmdMembershipListing_Click(object sender, System.EventArgs e)
		{
			frmListingReports f = new frmListingReports(mstrInvolvementId);
			f.ShowDialog();
		}

		#endregion

		#region field declarations

		private System.Windows.Forms.SplitContainer splitContainer1;
		private Renlabex.Omega.Controls.FocusArea focusArea2;
		private Renlabex.Controls.RenlabexGrid lstPeople;
		private System.Windows.Forms.Button cmdAddMember;
		private System.Windows.Forms.Button cmdRemoveMembership;
		private System.Windows.Forms.Button cmdEditMember;
		private Renlabex.Omega.Controls.FocusArea focusArea3;
		private Renlabex.Controls.RenlabexGrid lstLeaders;
		private System.Windows.Forms.Button cmdAddLeadership;
		private System.Windows.Forms.Button cmdEditLeadership;
		private System.Windows.Forms.Button cmdRemoveLeader;
		private Renlabex.Omega.Controls.FocusArea focusArea1;
		private System.Windows.Forms.Button cmdNewPeriod;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the activity id behind InvolvementId. It stays null until that setter runs, and
		/// SqlNumber turns a null into NULL in the queries.
		/// </summary>
		private string mstrInvolvementId;
		/// <summary>
		/// The period, start-date and end-date handlers each rerun both loads, members first, so
		/// the heading and both grids stay in step.
		/// </summary>
		private void periodDropDown1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			LoadMembers();
			LoadLeaders();
		}

		private void startDate_ValueChanged(object sender, System.EventArgs e)
		{
			LoadMembers();
			LoadLeaders();
		}

		private void endDate_ValueChanged(object sender, System.EventArgs e)
		{
			LoadMembers();
			LoadLeaders();
		}

		/// <summary>
		/// Wired to the Enrol button under the members grid. It launches the enrolments screen for
		/// this activity with EnrolLeaders off, so the screen enrols members, and it does not
		/// reload the grid.
		/// </summary>
		private void cmdAddMember_Click_1(object sender, System.EventArgs e)
		{
            frmRenewEnrollment frmR = (frmRenewEnrollment)Renlabex.Omega.Core.Managers.ModuleManager.LaunchScreen("EnrolmentsScreen");
			frmR.InvolvementID = mstrInvolvementId;
            frmR.EnrolLeaders = false;
		}
		private Renlabex.Controls.SmartDateTimePicker smartDateTimePicker2;
		private Renlabex.Controls.ImageButton cmdActions;

        /// <summary>
        /// After the new-period dialog closes, Setup rebuilds the period drop-down so that the new
        /// period can be picked. This handler does not reload the grids itself.
        /// </summary>
        private void cmdNewPeriod_Click(object sender, System.EventArgs e)
        {
            // Show the new screen
            Renlabex.Omega.Organisations.frmNewPeriod frmN = new Renlabex.Omega.Organisations.frmNewPeriod(mstrInvolvementId);
            frmN.ShowDialog();
            this.organisationPeriod1.periodDropDown1.Setup();

        }

        /// <summary>
        /// Shows the menu strip that the constructor attached to this button, at the cursor
        /// position, so an ordinary click also opens it.
        /// </summary>
        private void cmdActions_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            cmdActions.ContextMenuStrip.Show(Cursor.Position);
        }

        /// <summary>
        /// PeriodChanged from the organisation-and-period selector is the event wired in
        /// InitializeComponent, and it reloads both grids.
        /// </summary>
        private void organisationPeriod1_PeriodChanged(object sender, System.EventArgs e)
        {
            LoadMembers();
            LoadLeaders();
        }

        #endregion
        private Renlabex.Omega.Controls.OrganisationPeriod organisationPeriod1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

	}
}
