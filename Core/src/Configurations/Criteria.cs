/*
 * Edits the voter and contributor criteria, which are stored as name/value rows in tblCriteria.
 * The constructor fills the controls from those rows. The check box handlers enable or clear the
 * dependent inputs whenever a state changes, including while the rows are loading. Either Save
 * button walks every text box and check box on both tabs and writes each one under its control
 * name. It then zeroes the attendance and contribution rows whose check box is off, and loading
 * reads those zeros back as unchecked.
 */
using System;

using System.Drawing;

using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for Criteria.
	/// </summary>
	public class Criteria : ConfigurationTool
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tbVoters;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tbContributors;
		/// <summary>
		/// The Name of each check box and text box doubles as its criteria_name key when saved, so
		/// renaming a control changes the stored key and the matching case in LoadParam.
		/// </summary>
		private System.Windows.Forms.CheckBox AttendComm;
		private System.Windows.Forms.CheckBox Communicant;
		private System.Windows.Forms.CheckBox ManualOverride;
		private System.Windows.Forms.CheckBox Contributor;
		private System.Windows.Forms.TextBox AttendCommPeriod;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox VoterContribPeriod;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox ContribPeriod;
		private System.Windows.Forms.RadioButton rbContribNoDate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rbContribDate;
		private Renlabex.Controls.IconImages.IconImage iconImage1;
		private Renlabex.Controls.IconImages.IconImage iconImage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cmdSaveVoterCriteria;
		private System.Windows.Forms.Button cmdSaveContribCriteria;
		private System.Windows.Forms.CheckBox GeneralVestry;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Criteria()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LoadParam();
		}

		private void LoadParam()
		{
			// Rows whose name matches no case are ignored, and a control with no row keeps its
			// designer default: Contributor checked, VoterContribPeriod "3" and ContribPeriod "0"
			// with rbContribNoDate selected.
			DataTable dt = DataManager.Query("SELECT * FROM tblCriteria");
            foreach (DataRow dr in dt.Rows)
            {
                string key = dr["criteria_name"].ToString();
                string value = dr["criteria_value"].ToString();
                switch (key)
                {
                    case "Communicant":
                        if (value == "1")
                            Communicant.Checked = true;
                        else
                            Communicant.Checked = false;
                        break;

                    // There is no case for AttendComm itself; its state comes from the period, so
                    // a stored "2" checks it and a stored "0" unchecks it.
                    case "AttendCommPeriod":
                        if (value != "0")
                            AttendComm.Checked = true;
                        else
                            AttendComm.Checked = false;
                        AttendCommPeriod.Text = value;
                        break;

                    case "GeneralVestry":
                        if (value != "0")
                            GeneralVestry.Checked = true;
                        else
                            GeneralVestry.Checked = false;
                        break;

                    // A value of "0" selects rbContribNoDate, whose handler also writes "0" into
                    // ContribPeriod before the text is assigned.
                    case "ContribPeriod":
                        if (value != "0")
                            rbContribDate.Checked = true;
                        else
                            rbContribNoDate.Checked = true;
                        ContribPeriod.Text = value;
                        break;

                    case "VoterContribPeriod":
                        if (value != "0")
                            Contributor.Checked = true;
                        else
                            Contributor.Checked = false;
                        VoterContribPeriod.Text = value;
                        break;

                    // Checking ManualOverride here runs chkManual_CheckedChanged, which clears the
                    // voter options and periods. Rows read after this one can still set their
                    // values again, because the SELECT has no ORDER BY.
                    case "ManualOverride":
                        if (value == "0")
                            ManualOverride.Checked = false;
                        else
                            ManualOverride.Checked = true;
                        break;
                }
            }
		}

        public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem
        {
            get
            {
                // A new item is built on every get, using the Title and Description that
                // InitializeComponent assigns.
                Renlabex.Controls.IconList.SmallIconListItem item = new Renlabex.Controls.IconList.SmallIconListItem();
                item.Image = Renlabex.Omega.Properties.Resources.involvements_shadow_24;
                item.Description = Description;
                item.Title = Title;
                item.Reference = this;

                return item;
            }
        }

		private void cmdSaveVoterCriteria_Click(object sender, System.EventArgs e)
		{
			Table tbl = (Table)RelationshipManager.Tables["tblCriteria"];
			// This saves both tabs, not only Voters, because the walk starts at the form itself.
			ProcessControls(this);
            // These run after ProcessControls so that they override its writes. For example, with
            // AttendComm unchecked and the period text "2", "2" is saved first and then replaced
            // by 0, which LoadParam later reads as unchecked.
            if (!AttendComm.Checked)
                DataManager.Execute("UPDATE tblCriteria SET criteria_value = 0 WHERE criteria_name = 'AttendComm' OR criteria_name = 'AttendCommPeriod'");
            if (!Contributor.Checked)
                DataManager.Execute("UPDATE tblCriteria SET criteria_value = 0 WHERE criteria_name = 'Contributor' OR criteria_name = 'VoterContribPeriod'");
            MessageBox.Show("Save Successful", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}


		private void ProcessControls( Control ctl )
		{
			// Only TextBox and CheckBox values are stored. RadioButton does not derive from
			// CheckBox, so the contributor choice is kept only through ContribPeriod.
			if( ctl is TextBox )
			{
				TextBox tb = ctl as TextBox ;
				this.ReplaceOrInsert( tb.Name, tb.Text );
			}

			if( ctl is CheckBox )
			{
				CheckBox cb = ctl as CheckBox ;
				this.ReplaceOrInsert( cb.Name, cb.Checked ? "1" : "0" );
			}

			if( ctl is TabControl )
			{
				TabControl tab = ctl as TabControl ;
				foreach( TabPage page in tab.TabPages )
				{
					ProcessControls( page );
				}
			}

			// Every child is visited recursively, so nested group boxes and tab pages are reached
			// at any depth.
			foreach( Control tctl in ctl.Controls )
			{
				ProcessControls( tctl );
			}
		}


		private void ReplaceOrInsert( string cKey, string cValue )
		{
			// The row count decides between INSERT and UPDATE. A name with no row yet is inserted,
			// so a new control creates its own criteria row on the first save.
			string exists = DataManager.ReturnValue("SELECT COUNT(*) FROM tblCriteria WHERE criteria_name = '" + cKey + "'").ToString();
			if( exists == "0" )
			{
				DataManager.Execute("INSERT INTO tblCriteria (criteria_name,criteria_value) " +
					" VALUES ('" + cKey + "'," + DataManager.ReturnValueAsString(cValue, SqlType.Char) + ")" );
			}
			else
			{
				// The value goes through DataManager.ReturnValueAsString as Char before it is
				// placed in the SQL.
				DataManager.Execute("UPDATE tblCriteria SET criteria_value = " + DataManager.ReturnValueAsString(cValue, SqlType.Char) +
					" WHERE criteria_name = '" + cKey + "'" );
			}
		}

        private void chkManual_CheckedChanged(object sender, System.EventArgs e)
        {
            // Clearing the options and setting both periods to "0" means the next save stores
            // zeros. Unchecking the box later re-enables the controls but does not restore their
            // earlier values.
            if (ManualOverride.Checked)
            {
                AttendComm.Enabled = false;
                GeneralVestry.Checked = false;
                GeneralVestry.Enabled = false;
                // Unchecking AttendComm also fires chkCommAttend_CheckedChanged, which disables
                // AttendCommPeriod again.
                AttendComm.Checked = false;
                Communicant.Enabled = false;
                Communicant.Checked = false;
                label2.Enabled = false;
                AttendCommPeriod.Enabled = false;
                Contributor.Enabled = false;
                Contributor.Checked = false;
                label2.Enabled = false;
                VoterContribPeriod.Enabled = false;
                AttendCommPeriod.Text = "0";
                VoterContribPeriod.Text = "0";
            }
            if (!ManualOverride.Checked)
            {
                AttendComm.Enabled = true;
                GeneralVestry.Enabled = true;
                Communicant.Enabled = true;
                label2.Enabled = true;
                AttendCommPeriod.Enabled = true;
                Contributor.Enabled = true;
                label2.Enabled = true;
                VoterContribPeriod.Enabled = true;
            }
        }

        private void rbContribNoDate_CheckedChanged( object sender, EventArgs e )
        {
            // Sets "0" so that a save with no date restriction stores 0, which LoadParam maps back
            // to this button. Choosing rbContribDate leaves the text unchanged.
            if( rbContribNoDate.Checked )
                ContribPeriod.Text = "0";
        }

        private void cmdSaveContribCriteria_Click(object sender, System.EventArgs e)
        {
            // The same steps as the Voters save. Both buttons store every criterion on both tabs.
            ProcessControls(this);
            if (!AttendComm.Checked)
                DataManager.Execute("UPDATE tblCriteria SET criteria_value = 0 WHERE criteria_name = 'AttendComm' OR criteria_name = 'AttendCommPeriod'");
            if (!Contributor.Checked)
                DataManager.Execute("UPDATE tblCriteria SET criteria_value = 0 WHERE criteria_name = 'Contributor' OR criteria_name = 'VoterContribPeriod'");
            MessageBox.Show("Save Successful", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void chkCommAttend_CheckedChanged(object sender, System.EventArgs e)
        {
			// The period box is editable only while its check box is checked.
			if( AttendComm.Checked )
                AttendCommPeriod.Enabled = true ;
			if( !AttendComm.Checked )
                AttendCommPeriod.Enabled = false ;
        }

        private void chkVoterContrib_CheckedChanged(object sender, System.EventArgs e)
        {
			// The same rule for the contribution period: VoterContribPeriod is editable only while
			// Contributor is checked.
			if( Contributor.Checked )
                VoterContribPeriod.Enabled = true ;
			if( !Contributor.Checked )
                VoterContribPeriod.Enabled = false ;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer assigns it, hence the null check.
			if( disposing && ( components != null ) )
			{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Criteria));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbVoters = new System.Windows.Forms.TabPage();
            this.cmdSaveVoterCriteria = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.GeneralVestry = new System.Windows.Forms.CheckBox();
            this.AttendCommPeriod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.VoterContribPeriod = new System.Windows.Forms.TextBox();
            this.Communicant = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ManualOverride = new System.Windows.Forms.CheckBox();
            this.Contributor = new System.Windows.Forms.CheckBox();
            this.AttendComm = new System.Windows.Forms.CheckBox();
            this.iconImage1 = new Renlabex.Controls.IconImages.IconImage();
            this.label1 = new System.Windows.Forms.Label();
            this.tbContributors = new System.Windows.Forms.TabPage();
            this.cmdSaveContribCriteria = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbContribNoDate = new System.Windows.Forms.RadioButton();
            this.ContribPeriod = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbContribDate = new System.Windows.Forms.RadioButton();
            this.iconImage2 = new Renlabex.Controls.IconImages.IconImage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tbVoters.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbContributors.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tbVoters);
            this.tabControl1.Controls.Add(this.tbContributors);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(356, 349);
            this.tabControl1.TabIndex = 0;
            // 
            // tbVoters
            // 
            this.tbVoters.BackColor = System.Drawing.SystemColors.Window;
            this.tbVoters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbVoters.Controls.Add(this.cmdSaveVoterCriteria);
            this.tbVoters.Controls.Add(this.groupBox2);
            this.tbVoters.Controls.Add(this.iconImage1);
            this.tbVoters.Controls.Add(this.label1);
            this.tbVoters.Location = new System.Drawing.Point(4, 25);
            this.tbVoters.Name = "tbVoters";
            this.tbVoters.Padding = new System.Windows.Forms.Padding(3);
            this.tbVoters.Size = new System.Drawing.Size(348, 320);
            this.tbVoters.TabIndex = 0;
            this.tbVoters.Text = "Voters";
            // 
            // cmdSaveVoterCriteria
            // 
            this.cmdSaveVoterCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveVoterCriteria.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdSaveVoterCriteria.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSaveVoterCriteria.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSaveVoterCriteria.Location = new System.Drawing.Point(243, 277);
            this.cmdSaveVoterCriteria.Name = "cmdSaveVoterCriteria";
            this.cmdSaveVoterCriteria.Size = new System.Drawing.Size(88, 28);
            this.cmdSaveVoterCriteria.TabIndex = 11;
            this.cmdSaveVoterCriteria.Text = "   &Save";
            this.cmdSaveVoterCriteria.UseVisualStyleBackColor = true;
            this.cmdSaveVoterCriteria.Click += new System.EventHandler(this.cmdSaveVoterCriteria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.GeneralVestry);
            this.groupBox2.Controls.Add(this.AttendCommPeriod);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.VoterContribPeriod);
            this.groupBox2.Controls.Add(this.Communicant);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.ManualOverride);
            this.groupBox2.Controls.Add(this.Contributor);
            this.groupBox2.Controls.Add(this.AttendComm);
            this.groupBox2.Location = new System.Drawing.Point(29, 61);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 210);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Voter";
            // 
            // GeneralVestry
            // 
            this.GeneralVestry.AutoSize = true;
            this.GeneralVestry.Location = new System.Drawing.Point(12, 91);
            this.GeneralVestry.Name = "GeneralVestry";
            this.GeneralVestry.Size = new System.Drawing.Size(245, 17);
            this.GeneralVestry.TabIndex = 9;
            this.GeneralVestry.Text = "Person is a General Vestry Member ( COI Only)";
            this.GeneralVestry.UseVisualStyleBackColor = true;
            // 
            // AttendCommPeriod
            // 
            this.AttendCommPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AttendCommPeriod.Location = new System.Drawing.Point(74, 62);
            this.AttendCommPeriod.Name = "AttendCommPeriod";
            this.AttendCommPeriod.Size = new System.Drawing.Size(27, 20);
            this.AttendCommPeriod.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "the last             year(s) ( PCI Only)";
            // 
            // VoterContribPeriod
            // 
            this.VoterContribPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.VoterContribPeriod.Location = new System.Drawing.Point(101, 139);
            this.VoterContribPeriod.Name = "VoterContribPeriod";
            this.VoterContribPeriod.Size = new System.Drawing.Size(27, 20);
            this.VoterContribPeriod.TabIndex = 8;
            this.VoterContribPeriod.Text = "3";
            // 
            // Communicant
            // 
            this.Communicant.AutoSize = true;
            this.Communicant.Location = new System.Drawing.Point(12, 23);
            this.Communicant.Name = "Communicant";
            this.Communicant.Size = new System.Drawing.Size(237, 17);
            this.Communicant.TabIndex = 2;
            this.Communicant.Text = "Person is a communicant member ( PCI Only)";
            this.Communicant.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(183, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "within the last             financial year(s)";
            // 
            // ManualOverride
            // 
            this.ManualOverride.Location = new System.Drawing.Point(6, 172);
            this.ManualOverride.Name = "ManualOverride";
            this.ManualOverride.Size = new System.Drawing.Size(258, 31);
            this.ManualOverride.TabIndex = 1;
            this.ManualOverride.Text = "I do not want to specify criteria, I will manage the voters manually";
            this.ManualOverride.UseVisualStyleBackColor = true;
            this.ManualOverride.CheckedChanged += new System.EventHandler(this.chkManual_CheckedChanged);
            // 
            // Contributor
            // 
            this.Contributor.Checked = true;
            this.Contributor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Contributor.Location = new System.Drawing.Point(12, 118);
            this.Contributor.Name = "Contributor";
            this.Contributor.Size = new System.Drawing.Size(258, 24);
            this.Contributor.TabIndex = 6;
            this.Contributor.Text = "Person has contributed to an \"eligible fund\" ";
            this.Contributor.UseVisualStyleBackColor = true;
            this.Contributor.CheckedChanged += new System.EventHandler(this.chkVoterContrib_CheckedChanged);
            // 
            // AttendComm
            // 
            this.AttendComm.Location = new System.Drawing.Point(12, 40);
            this.AttendComm.Name = "AttendComm";
            this.AttendComm.Size = new System.Drawing.Size(231, 30);
            this.AttendComm.TabIndex = 3;
            this.AttendComm.Text = "Person has attended communion within";
            this.AttendComm.UseVisualStyleBackColor = true;
            this.AttendComm.CheckedChanged += new System.EventHandler(this.chkCommAttend_CheckedChanged);
            // 
            // iconImage1
            // 
            this.iconImage1.BackColor = System.Drawing.Color.Transparent;
            this.iconImage1.Image = ((System.Drawing.Image)(resources.GetObject("iconImage1.Image")));
            this.iconImage1.Location = new System.Drawing.Point(7, 14);
            this.iconImage1.Name = "iconImage1";
            this.iconImage1.Size = new System.Drawing.Size(16, 16);
            this.iconImage1.TabIndex = 9;
            this.iconImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(313, 60);
            this.label1.TabIndex = 0;
            this.label1.Text = "Omega allows you to produce various voters lists, the contents of which can vary " +
                "across denominations and congregations. Use this panel to specify what criteria " +
                "makes a \"Voter\"";
            // 
            // tbContributors
            // 
            this.tbContributors.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tbContributors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbContributors.Controls.Add(this.cmdSaveContribCriteria);
            this.tbContributors.Controls.Add(this.groupBox1);
            this.tbContributors.Controls.Add(this.iconImage2);
            this.tbContributors.Controls.Add(this.label4);
            this.tbContributors.Location = new System.Drawing.Point(4, 25);
            this.tbContributors.Name = "tbContributors";
            this.tbContributors.Padding = new System.Windows.Forms.Padding(3);
            this.tbContributors.Size = new System.Drawing.Size(348, 320);
            this.tbContributors.TabIndex = 1;
            this.tbContributors.Text = "Contributors";
            // 
            // cmdSaveContribCriteria
            // 
            this.cmdSaveContribCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveContribCriteria.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdSaveContribCriteria.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSaveContribCriteria.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSaveContribCriteria.Location = new System.Drawing.Point(239, 275);
            this.cmdSaveContribCriteria.Name = "cmdSaveContribCriteria";
            this.cmdSaveContribCriteria.Size = new System.Drawing.Size(88, 28);
            this.cmdSaveContribCriteria.TabIndex = 12;
            this.cmdSaveContribCriteria.Text = "   &Save";
            this.cmdSaveContribCriteria.UseVisualStyleBackColor = true;
            this.cmdSaveContribCriteria.Click += new System.EventHandler(this.cmdSaveContribCriteria_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbContribNoDate);
            this.groupBox1.Controls.Add(this.ContribPeriod);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.rbContribDate);
            this.groupBox1.Location = new System.Drawing.Point(35, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(282, 134);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Contributor";
            // 
            // rbContribNoDate
            // 
            this.rbContribNoDate.Checked = true;
            this.rbContribNoDate.Location = new System.Drawing.Point(6, 19);
            this.rbContribNoDate.Name = "rbContribNoDate";
            this.rbContribNoDate.Size = new System.Drawing.Size(266, 37);
            this.rbContribNoDate.TabIndex = 1;
            this.rbContribNoDate.TabStop = true;
            this.rbContribNoDate.Text = "A person who has contributed to the church (no date restrictions)";
            this.rbContribNoDate.UseVisualStyleBackColor = true;
            this.rbContribNoDate.CheckedChanged += new System.EventHandler(this.rbContribNoDate_CheckedChanged);
            // 
            // ContribPeriod
            // 
            this.ContribPeriod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ContribPeriod.Location = new System.Drawing.Point(92, 76);
            this.ContribPeriod.Name = "ContribPeriod";
            this.ContribPeriod.Size = new System.Drawing.Size(27, 20);
            this.ContribPeriod.TabIndex = 3;
            this.ContribPeriod.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "within the last           year(s)";
            // 
            // rbContribDate
            // 
            this.rbContribDate.Location = new System.Drawing.Point(6, 52);
            this.rbContribDate.Name = "rbContribDate";
            this.rbContribDate.Size = new System.Drawing.Size(266, 32);
            this.rbContribDate.TabIndex = 2;
            this.rbContribDate.Text = "A person who has contributed to the church";
            this.rbContribDate.UseVisualStyleBackColor = true;
            // 
            // iconImage2
            // 
            this.iconImage2.BackColor = System.Drawing.Color.Transparent;
            this.iconImage2.Image = ((System.Drawing.Image)(resources.GetObject("iconImage2.Image")));
            this.iconImage2.Location = new System.Drawing.Point(8, 15);
            this.iconImage2.Name = "iconImage2";
            this.iconImage2.Size = new System.Drawing.Size(16, 16);
            this.iconImage2.TabIndex = 5;
            this.iconImage2.Tooltip = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(31, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(296, 58);
            this.label4.TabIndex = 0;
            this.label4.Text = "Omega allows you to bring out if a person is a \"Contributor\" to the church on a " +
                "wide variety of reports. Use the option below to specify what makes a \"Contribut" +
                "or\"";
            // 
            // Criteria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Description = "Allows you to specify various criteria used in some Omega reports";
            this.Name = "Criteria";
            this.Priority = 80;
            this.SecurityCode = "Membership\\Administration";
            this.Size = new System.Drawing.Size(356, 374);
            this.Title = "Reporting Criteria";
            this.tabControl1.ResumeLayout(false);
            this.tbVoters.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbContributors.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
