/*
 * A dialog for editing one fund record in the shared tblFund table. The parameterless constructor
 * starts a new record, and the id constructor loads an existing one into the controls inside
 * groupBoxArea1. Setup fills the fund type drop-down from tblFundType. Save checks the type and
 * name, copies the controls back into the table, saves, and closes with OK. Cancel closes through
 * the button's DialogResult without writing anything.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	public class frmFund : Form
	{
		Core.Table tblFund;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.TextBox fund_name;
		private GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.CheckBox fund_sundry;
		private System.Windows.Forms.CheckBox fund_eligible;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.TextBox fund_extra;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private HelpButton helpButton3;
		private HelpButton helpButton2;
		private HelpButton helpButton1;
		private System.Windows.Forms.ComboBox fund_type;
		private System.Windows.Forms.Label label5;
		private HelpButton helpButton4;
		private NumericTextBox fund_priority;
		private System.ComponentModel.IContainer components = null;

		public frmFund()
		{
			InitializeComponent();
			// Setup assigns tblFund, so it must run before NewRecord or Query.
			Setup();
			tblFund.NewRecord();
		}

		public frmFund( string fundId )
		{
			InitializeComponent();
			Setup();
			long id;
			// If parsing fails, id stays 0, so an input like "abc" runs the query "fund_id = 0".
			long.TryParse( fundId, out id );
			tblFund.Query( "fund_id = " + id );
			tblFund.PopulateControlData( groupBoxArea1 );
		}

		private void Setup()
		{
			tblFund = RelationshipManager.Tables[ "tblFund" ];

			DataTable leftBanks = DataManager.Query( "SELECT fund_type, fund_type_name FROM tblFundType" );
			fund_type.DisplayMember = "fund_type_name";
			fund_type.ValueMember = "fund_type";
			fund_type.DataSource = Omega.Controls.Service.ReturnBlankRowDataTable( leftBanks );
		}

		#region "Events..."

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// The checks return at the first failure, so each click shows at most one alert.
			if ( fund_type.SelectedValue.ToString() == "0" )
			{
				Prompt.Alert( "Sorry, you must select a fund type to continue. If you are unsure, choose Restricted.", "No Fund Type" );
				return;
			}
			else if ( fund_name.Text.Trim() == "" )
			{
				Prompt.Alert( "Sorry, you must enter a fund name to continue.", "No Fund Name" );
				return;
			}

			// The controls are copied into the record only after both checks pass.
			tblFund.GatherControlData( groupBoxArea1 );
			tblFund.Save();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdAddBank_Click(object sender, System.EventArgs e)
		{
			frmBank f = new frmBank();
			f.ShowDialog();
		}

		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFund));
			this.label1 = new System.Windows.Forms.Label();
			this.fund_name = new System.Windows.Forms.TextBox();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.fund_priority = new Renlabex.Controls.NumericTextBox();
			this.helpButton4 = new Renlabex.Controls.HelpButton();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.fund_type = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.helpButton3 = new Renlabex.Controls.HelpButton();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.fund_extra = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.fund_eligible = new System.Windows.Forms.CheckBox();
			this.fund_sundry = new System.Windows.Forms.CheckBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fund Name";
			// 
			// fund_name
			// 
			this.fund_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fund_name.Location = new System.Drawing.Point(88, 28);
			this.fund_name.Name = "fund_name";
			this.fund_name.Size = new System.Drawing.Size(192, 20);
			this.fund_name.TabIndex = 1;
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.fund_priority);
			this.groupBoxArea1.Controls.Add(this.helpButton4);
			this.groupBoxArea1.Controls.Add(this.helpButton1);
			this.groupBoxArea1.Controls.Add(this.fund_type);
			this.groupBoxArea1.Controls.Add(this.label5);
			this.groupBoxArea1.Controls.Add(this.helpButton3);
			this.groupBoxArea1.Controls.Add(this.helpButton2);
			this.groupBoxArea1.Controls.Add(this.fund_extra);
			this.groupBoxArea1.Controls.Add(this.label4);
			this.groupBoxArea1.Controls.Add(this.label3);
			this.groupBoxArea1.Controls.Add(this.fund_eligible);
			this.groupBoxArea1.Controls.Add(this.fund_sundry);
			this.groupBoxArea1.Controls.Add(this.fund_name);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(12, 12);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(296, 196);
			this.groupBoxArea1.TabIndex = 2;
			this.groupBoxArea1.Title = "Fund Details";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// fund_priority
			// 
			this.fund_priority.AllowDecimalValues = false;
			this.fund_priority.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fund_priority.Location = new System.Drawing.Point(87, 95);
			this.fund_priority.Name = "fund_priority";
			this.fund_priority.Size = new System.Drawing.Size(42, 20);
			this.fund_priority.TabIndex = 3;
			this.fund_priority.Text = "0";
			this.fund_priority.TreatBlankAsZero = false;
			// 
			// helpButton4
			// 
			this.helpButton4.BackColor = System.Drawing.Color.Transparent;
			this.helpButton4.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton4.ButtonText = "";
			this.helpButton4.HelpText = "Ticking this means that this fund can only receive sundry donations, i.e. donatio" +
    "ns not attributed to a person (e.g. loose collections).";
			this.helpButton4.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton4.ImageOff")));
			this.helpButton4.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton4.ImageOn")));
			this.helpButton4.Location = new System.Drawing.Point(119, 162);
			this.helpButton4.Name = "helpButton4";
			this.helpButton4.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton4.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton4.Size = new System.Drawing.Size(16, 16);
			this.helpButton4.TabIndex = 19;
			this.helpButton4.TabStop = false;
			this.helpButton4.Tooltip = "";
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = resources.GetString("helpButton1.HelpText");
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(245, 63);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 18;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "The correct sofa classification must be chosen.";
			// 
			// fund_type
			// 
			this.fund_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fund_type.FormattingEnabled = true;
			this.fund_type.Location = new System.Drawing.Point(88, 60);
			this.fund_type.Name = "fund_type";
			this.fund_type.Size = new System.Drawing.Size(149, 21);
			this.fund_type.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 63);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Fund Type";
			// 
			// helpButton3
			// 
			this.helpButton3.BackColor = System.Drawing.Color.Transparent;
			this.helpButton3.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton3.ButtonText = "";
			this.helpButton3.HelpText = "The priority of this fund. The higher the number, the higher this fund will appe" +
    "ar in drop down options and in reports on income";
			this.helpButton3.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOff")));
			this.helpButton3.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton3.ImageOn")));
			this.helpButton3.Location = new System.Drawing.Point(141, 97);
			this.helpButton3.Name = "helpButton3";
			this.helpButton3.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton3.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton3.Size = new System.Drawing.Size(16, 16);
			this.helpButton3.TabIndex = 15;
			this.helpButton3.TabStop = false;
			this.helpButton3.Tooltip = "";
			// 
			// helpButton2
			// 
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "You can enter additional information relating to this fund, such as a description" +
    " ";
			this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
			this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
			this.helpButton2.Location = new System.Drawing.Point(238, 129);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size(16, 16);
			this.helpButton2.TabIndex = 14;
			this.helpButton2.TabStop = false;
			this.helpButton2.Tooltip = "";
			// 
			// fund_extra
			// 
			this.fund_extra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fund_extra.Location = new System.Drawing.Point(87, 126);
			this.fund_extra.Name = "fund_extra";
			this.fund_extra.Size = new System.Drawing.Size(145, 20);
			this.fund_extra.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 131);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = "Extra Info";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 97);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(38, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Priority";
			// 
			// fund_eligible
			// 
			this.fund_eligible.AutoSize = true;
			this.fund_eligible.Location = new System.Drawing.Point(154, 162);
			this.fund_eligible.Name = "fund_eligible";
			this.fund_eligible.Size = new System.Drawing.Size(107, 17);
			this.fund_eligible.TabIndex = 6;
			this.fund_eligible.Text = "Eligible for Voting";
			this.fund_eligible.UseVisualStyleBackColor = true;
			// 
			// fund_sundry
			// 
			this.fund_sundry.AutoSize = true;
			this.fund_sundry.Location = new System.Drawing.Point(11, 162);
			this.fund_sundry.Name = "fund_sundry";
			this.fund_sundry.Size = new System.Drawing.Size(110, 17);
			this.fund_sundry.TabIndex = 5;
			this.fund_sundry.Text = "Sundry Fund Only";
			this.fund_sundry.UseVisualStyleBackColor = true;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(198, 221);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(110, 29);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(83, 221);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(109, 29);
			this.cmdSave.TabIndex = 4;
			this.cmdSave.Text = "&Save";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// frmFund
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(323, 261);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.groupBoxArea1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFund";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Fund Setup";
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
