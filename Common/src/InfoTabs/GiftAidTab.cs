/*
 * Edits one contact's gift aid declaration through a single Table object. The constructor fills
 * the type list with three coded choices and looks the table up by name. LoadRecord queries by
 * record id and either copies the row into the controls or falls back to New, and Save gathers the
 * control values back before saving. The check box and type handlers show or hide panels, relabel
 * the date and call SwitchPrintButtons to decide which print button appears. The newRecord flag
 * controls both whether Save stamps record_id and whether any print button can show.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.SecurityManagement;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for GiftAidTab.
	/// </summary>
	public class GiftAidTab : Omega.Controls.InfoTab
	{
		private Table			tblGiftAid;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Panel pnlGiftAidSettings;
		private System.Windows.Forms.CheckBox gift_aid_giftaided;
		private System.Windows.Forms.ComboBox gift_aid_type;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblSV;
		private Renlabex.Controls.RenlabexCalendarTextBox gift_aid_end_date;
		private System.Windows.Forms.Label lblPostDate;
		private Renlabex.Controls.RenlabexCalendarTextBox gift_aid_post_date;
		private System.Windows.Forms.Label label8;
		private Renlabex.Controls.RenlabexCalendarTextBox gift_aid_sv_date;
		private Renlabex.Controls.RenlabexCalendarTextBox gift_aid_start_date;
		private System.Windows.Forms.CheckBox gift_aid_nontaxpayer;
		private Renlabex.Controls.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdPrintSigned;
		private System.Windows.Forms.Button cmdPrintDeclaration;
		/// <summary>
		/// Set true by New and false by LoadRecord. While it is true, Save writes record_id and
		/// SwitchPrintButtons hides both print buttons.
		/// </summary>
		private bool			newRecord = false;
		/// <summary>
		/// Set by LoadRecord and passed to the printed declarations. It stays "" if LoadRecord has
		/// not run.
		/// </summary>
		private string			recordId = "";
		private System.Windows.Forms.Panel pnlDeclarationDetails;
		private Renlabex.Controls.HelpButton helpButton2;
		private System.Windows.Forms.Panel pnlCharityOptions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox gift_aid_display_name;
		private System.Windows.Forms.CheckBox gift_aid_joint;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public GiftAidTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// create a datatable to hold the gift aid types
			DataTable dt = new DataTable();
			// The "key" column holds the one-letter code that the handlers compare against ("S",
			// "V", "I"). The "value" column holds the text shown. ValueMember and DisplayMember
			// below depend on these column names.
			dt.Columns.Add("key");
			dt.Columns.Add("value");

			DataRow dr = dt.NewRow();
			dr[0]	= "S";
			dr[1]	= "Signed";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr[0]	= "V";
			dr[1]	= "Verbal";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr[0]	= "I";
			dr[1]	= "Internet";
			dt.Rows.Add(dr);

			this.gift_aid_type.DataSource		= dt;
			this.gift_aid_type.DisplayMember	= "value";
			this.gift_aid_type.ValueMember		= "key";

			// Every New, LoadRecord and Save on this tab goes through this one object, looked up
			// by name.
			this.tblGiftAid			= RelationshipManager.Tables["tblGiftAid"];

			LicenseManagement lm = new LicenseManagement();

			// The joint-declaration and claim-form-name options appear only when the license
			// product code is "CY". Otherwise they stay hidden, as InitializeComponent sets them.
			if(lm.CurrentLicense.Product == "CY")
			{
				this.pnlCharityOptions.Visible = true;
			}
		}

		#region Info Tab overrides
		/// <summary>
		/// Starts a blank row, pushes its values into the controls, then hides both print buttons
		/// because newRecord is now true.
		/// </summary>
		public override void New() {
			newRecord		= true;
			this.tblGiftAid.NewRecord();
			this.tblGiftAid.PopulateControlData(this);
			SwitchPrintButtons();
		}

		public override void LoadRecord(string recordID) {
			this.recordId	= recordID;
			this.newRecord	= false;

			// The filter is built by appending recordId. No matching row means the contact has no
			// gift aid data yet, so New runs and sets newRecord back to true.
			this.tblGiftAid.Query("record_id = " + recordId);

			if(this.tblGiftAid.Data.Rows.Count == 0)
				New();
			else this.tblGiftAid.PopulateControlData(this);
		}

		public override void Save() {

			// A new row takes its owner id from ApplicationData["recordID"], not from the recordId
			// field. This happens before GatherControlData, and existing rows keep their stored
			// record_id.
			if(this.newRecord)
				this.tblGiftAid.CurrentRow["record_id"] = ApplicationData["recordID"].ToString();

			this.tblGiftAid.GatherControlData(this);
			this.tblGiftAid.Save();
		}

		public override string[] SupportedRecordTypes 
		{
			get 
			{
				// The tab is offered only for record type "1". A new array is returned on each
				// read.
				string[] supported = {"1"};
				return supported;
			} 
		}
		#endregion

		#region events

		private void gift_aid_nontaxpayer_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ticking non-taxpayer hides the whole settings panel, including the declaration box
			// and both print buttons.
			this.pnlGiftAidSettings.Visible = !this.gift_aid_nontaxpayer.Checked;
		}

		private void gift_aid_giftaided_CheckedChanged(object sender, System.EventArgs e)
		{
			// While a declaration is in place, the non-taxpayer option and its help are hidden.
			this.gift_aid_nontaxpayer.Visible		= !this.gift_aid_giftaided.Checked;
			this.helpButton1.Visible				= !this.gift_aid_giftaided.Checked;

			if(this.gift_aid_giftaided.Checked)
			{
				// prepopulate the start date with 6 years ago
				if(this.gift_aid_start_date.Text == "")
				{
					// The default start date is six years before today. If that falls earlier than
					// this fixed earliest date, the fixed date is used instead. An existing start
					// date is never replaced.
					DateTime minDate = DateTime.Parse("06/04/2000");

					DateTime sixYearsAgo = DateTime.Today.AddYears(-6);

					this.gift_aid_start_date.Date = sixYearsAgo > minDate ? sixYearsAgo : minDate;
				}

				this.pnlDeclarationDetails.Visible = true;
				// The post date is reset to now every time the box is ticked, overwriting any
				// earlier value.
				this.gift_aid_post_date.Date = DateTime.Now;
			}
			else
			{
				this.pnlDeclarationDetails.Visible = false;
			}

			SwitchPrintButtons();
		}

		private void SwitchPrintButtons()
		{
			// An unsaved record has no recordId to print against, so both buttons are hidden.
			if(this.newRecord)
			{
				this.cmdPrintSigned.Visible		= false;
				this.cmdPrintDeclaration.Visible= false;
				return;
			}

			if(this.gift_aid_giftaided.Checked) 
			{

				// we have a gift aid declaration in place
				this.cmdPrintSigned.Visible		= false;

				// Only the "V" and "I" types get the printable declaration. When no declaration is
				// ticked, this button is hidden anyway by its parent panel.
				if(this.gift_aid_type.SelectedValue.ToString() != "S") 
				{
					// and we're a verbal/internet declaration
					this.cmdPrintDeclaration.Visible	= true;
				}
				else 
				{
					// a signed declaration
					this.cmdPrintDeclaration.Visible= false;
				}
			}
			else 
			{
				// no gift aid declaration in place
				this.cmdPrintSigned.Visible		= true;
			}
		}

		private void gift_aid_start_date_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{

			// A blank start date is accepted. Setting Cancel keeps focus in the box until the date
			// is corrected.
			if(this.gift_aid_start_date.Text == "") return;

			if(this.gift_aid_start_date.Date.CompareTo(DateTime.Parse("06/04/2000")) < 0) 
			{
				MessageBox.Show("The start date cannot be before 06/04/2000!", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.Cancel = true;
			}
		}

		private void gift_aid_sv_date_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A date equal to DateTime.MinValue counts as blank. The designer initialises these
			// boxes to DateTime(0), which is that value.
			if(this.gift_aid_sv_date.Date.CompareTo(DateTime.MinValue) == 0) return;

			if(this.gift_aid_sv_date.Date.CompareTo(DateTime.Parse("06/04/2000")) < 0) 
			{
				MessageBox.Show("S/V Date cannot be before 06/04/2000!", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
				e.Cancel = true;
			}
		}

		private void gift_aid_post_date_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.gift_aid_post_date.Date.CompareTo(DateTime.MinValue) == 0) return;

			if(this.gift_aid_post_date.Date.CompareTo(DateTime.Parse("06/04/2000")) < 0) 
			{
				MessageBox.Show("Post Date cannot be before 06/04/2000!", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
				e.Cancel = true;
			}
		}

		private void gift_aid_type_SelectedValueChanged(object sender, System.EventArgs e)
		{

			// "S" hides the post date and relabels the date as signed. Any other code shows the
			// post date. "I" gets the internet label and every remaining code gets the verbal
			// label.
			if(this.gift_aid_type.SelectedValue.ToString() == "S") 
			{
				this.gift_aid_post_date.Visible	= false;
				this.lblPostDate.Visible		= false;
				this.lblSV.Text					= "Signed Date:";
			}
			else 
			{
				this.gift_aid_post_date.Visible	= true;
				this.lblPostDate.Visible		= true;
				if(this.gift_aid_type.SelectedValue.ToString() == "I")
					this.lblSV.Text				= "Internet Date:";
				else this.lblSV.Text			= "Verbal Date:";
			}

			SwitchPrintButtons();
		}

		private void cmdPrintSigned_Click(object sender, System.EventArgs e)
		{
			// Opens a preview of the signup form for the loaded record.
			Omega.GiftAid.DeclarationSigned doc = new Omega.GiftAid.DeclarationSigned(recordId);
			Renlabex.Reports.Layout.PrintPreviewDialog pp = new Renlabex.Reports.Layout.PrintPreviewDialog();
			pp.Document = doc;
			pp.ShowDialog();
		}

		private void cmdPrintDeclaration_Click(object sender, System.EventArgs e)
		{
			// Both documents are built, but only the one matching the type code is assigned to the
			// preview. The button is visible only for "V" and "I".
			Omega.GiftAid.DeclarationInternet doc = new Omega.GiftAid.DeclarationInternet(recordId);
			Omega.GiftAid.DeclarationVerbal doc2 = new Omega.GiftAid.DeclarationVerbal(recordId);

			Renlabex.Reports.Layout.PrintPreviewDialog pp = new Renlabex.Reports.Layout.PrintPreviewDialog();

			if(this.gift_aid_type.SelectedValue.ToString() == "V") 
				pp.Document = doc2;
			else if(this.gift_aid_type.SelectedValue.ToString() == "I")
				pp.Document = doc;

			pp.ShowDialog();
		}

		private void gift_aid_joint_CheckedChanged(object sender, System.EventArgs e)
		{
			this.label1.Visible					= this.gift_aid_joint.Checked;
			this.gift_aid_display_name.Visible	= this.gift_aid_joint.Checked;

			// Unticking clears the claim-form name, so no hidden name is left in the box.
			if(!this.gift_aid_joint.Checked) 
			{
				this.gift_aid_display_name.Text = "";
			}
		}

		private void GiftAidTab_Load(object sender, System.EventArgs e)
		{
		}
		#endregion
	
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal, while the base class
			// is always called.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GiftAidTab));
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.pnlGiftAidSettings = new System.Windows.Forms.Panel();
			this.cmdPrintSigned = new System.Windows.Forms.Button();
			this.gift_aid_giftaided = new System.Windows.Forms.CheckBox();
			this.pnlDeclarationDetails = new System.Windows.Forms.Panel();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.cmdPrintDeclaration = new System.Windows.Forms.Button();
			this.gift_aid_type = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblSV = new System.Windows.Forms.Label();
			this.gift_aid_end_date = new Renlabex.Controls.RenlabexCalendarTextBox();
			this.lblPostDate = new System.Windows.Forms.Label();
			this.gift_aid_post_date = new Renlabex.Controls.RenlabexCalendarTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.gift_aid_sv_date = new Renlabex.Controls.RenlabexCalendarTextBox();
			this.gift_aid_start_date = new Renlabex.Controls.RenlabexCalendarTextBox();
			this.gift_aid_nontaxpayer = new System.Windows.Forms.CheckBox();
			this.pnlCharityOptions = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.gift_aid_display_name = new System.Windows.Forms.TextBox();
			this.gift_aid_joint = new System.Windows.Forms.CheckBox();
			this.groupBoxArea1.SuspendLayout();
			this.pnlGiftAidSettings.SuspendLayout();
			this.pnlDeclarationDetails.SuspendLayout();
			this.pnlCharityOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.helpButton1);
			this.groupBoxArea1.Controls.Add(this.pnlGiftAidSettings);
			this.groupBoxArea1.Controls.Add(this.gift_aid_nontaxpayer);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(13, 13);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(338, 326);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "Edit this contact\'s gift aid status";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "If this person is not a UK tax payer tick this box to ensure that this person is " +
				"not considered as a target for Gift Aid literature.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(207, 33);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 27;
			this.helpButton1.TabStop = false;
			this.helpButton1.Tooltip = "";
			// 
			// pnlGiftAidSettings
			// 
			this.pnlGiftAidSettings.Controls.Add(this.cmdPrintSigned);
			this.pnlGiftAidSettings.Controls.Add(this.gift_aid_giftaided);
			this.pnlGiftAidSettings.Controls.Add(this.pnlDeclarationDetails);
			this.pnlGiftAidSettings.Location = new System.Drawing.Point(15, 56);
			this.pnlGiftAidSettings.Name = "pnlGiftAidSettings";
			this.pnlGiftAidSettings.Size = new System.Drawing.Size(308, 267);
			this.pnlGiftAidSettings.TabIndex = 26;
			// 
			// cmdPrintSigned
			// 
			this.cmdPrintSigned.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdPrintSigned.Image = global::Renlabex.Omega.Properties.Resources.printer3_plain_16;
			this.cmdPrintSigned.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPrintSigned.Location = new System.Drawing.Point(81, 35);
			this.cmdPrintSigned.Name = "cmdPrintSigned";
			this.cmdPrintSigned.Size = new System.Drawing.Size(161, 32);
			this.cmdPrintSigned.TabIndex = 24;
			this.cmdPrintSigned.Text = "     Print &Signup Declaration";
			this.cmdPrintSigned.UseVisualStyleBackColor = true;
			this.cmdPrintSigned.Click += new System.EventHandler(this.cmdPrintSigned_Click);
			// 
			// gift_aid_giftaided
			// 
			this.gift_aid_giftaided.AutoSize = true;
			this.gift_aid_giftaided.Location = new System.Drawing.Point(20, 12);
			this.gift_aid_giftaided.Name = "gift_aid_giftaided";
			this.gift_aid_giftaided.Size = new System.Drawing.Size(157, 17);
			this.gift_aid_giftaided.TabIndex = 11;
			this.gift_aid_giftaided.Text = "Gift Aid Declaration in place";
			this.gift_aid_giftaided.UseVisualStyleBackColor = true;
			this.gift_aid_giftaided.CheckedChanged += new System.EventHandler(this.gift_aid_giftaided_CheckedChanged);
			// 
			// pnlDeclarationDetails
			// 
			this.pnlDeclarationDetails.Controls.Add(this.pnlCharityOptions);
			this.pnlDeclarationDetails.Controls.Add(this.helpButton2);
			this.pnlDeclarationDetails.Controls.Add(this.cmdPrintDeclaration);
			this.pnlDeclarationDetails.Controls.Add(this.gift_aid_type);
			this.pnlDeclarationDetails.Controls.Add(this.label5);
			this.pnlDeclarationDetails.Controls.Add(this.label9);
			this.pnlDeclarationDetails.Controls.Add(this.lblSV);
			this.pnlDeclarationDetails.Controls.Add(this.gift_aid_end_date);
			this.pnlDeclarationDetails.Controls.Add(this.lblPostDate);
			this.pnlDeclarationDetails.Controls.Add(this.gift_aid_post_date);
			this.pnlDeclarationDetails.Controls.Add(this.label8);
			this.pnlDeclarationDetails.Controls.Add(this.gift_aid_sv_date);
			this.pnlDeclarationDetails.Controls.Add(this.gift_aid_start_date);
			this.pnlDeclarationDetails.Location = new System.Drawing.Point(20, 37);
			this.pnlDeclarationDetails.Name = "pnlDeclarationDetails";
			this.pnlDeclarationDetails.Size = new System.Drawing.Size(285, 227);
			this.pnlDeclarationDetails.TabIndex = 25;
			this.pnlDeclarationDetails.Visible = false;
			// 
			// helpButton2
			// 
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "If a donor notifies you that they wish to stop their declaration, enter the effec" +
				"tive date here.";
			this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
			this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
			this.helpButton2.Location = new System.Drawing.Point(211, 84);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size(16, 16);
			this.helpButton2.TabIndex = 28;
			this.helpButton2.TabStop = false;
			this.helpButton2.Tooltip = "";
			// 
			// cmdPrintDeclaration
			// 
			this.cmdPrintDeclaration.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdPrintDeclaration.Image = global::Renlabex.Omega.Properties.Resources.printer3_plain_16;
			this.cmdPrintDeclaration.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPrintDeclaration.Location = new System.Drawing.Point(61, 107);
			this.cmdPrintDeclaration.Name = "cmdPrintDeclaration";
			this.cmdPrintDeclaration.Size = new System.Drawing.Size(161, 32);
			this.cmdPrintDeclaration.TabIndex = 24;
			this.cmdPrintDeclaration.Text = "Print &Declaration";
			this.cmdPrintDeclaration.UseVisualStyleBackColor = true;
			this.cmdPrintDeclaration.Visible = false;
			this.cmdPrintDeclaration.Click += new System.EventHandler(this.cmdPrintDeclaration_Click);
			// 
			// gift_aid_type
			// 
			this.gift_aid_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gift_aid_type.FormattingEnabled = true;
			this.gift_aid_type.Location = new System.Drawing.Point(78, 29);
			this.gift_aid_type.Name = "gift_aid_type";
			this.gift_aid_type.Size = new System.Drawing.Size(128, 21);
			this.gift_aid_type.TabIndex = 23;
			this.gift_aid_type.SelectedValueChanged += new System.EventHandler(this.gift_aid_type_SelectedValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "Start Date";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 84);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(52, 13);
			this.label9.TabIndex = 22;
			this.label9.Text = "End Date";
			// 
			// lblSV
			// 
			this.lblSV.AutoSize = true;
			this.lblSV.Location = new System.Drawing.Point(3, 58);
			this.lblSV.Name = "lblSV";
			this.lblSV.Size = new System.Drawing.Size(52, 13);
			this.lblSV.TabIndex = 15;
			this.lblSV.Text = "S/V Date";
			// 
			// gift_aid_end_date
			// 
			this.gift_aid_end_date.Date = new System.DateTime(((long)(0)));
			this.gift_aid_end_date.Location = new System.Drawing.Point(76, 81);
			this.gift_aid_end_date.Name = "gift_aid_end_date";
			this.gift_aid_end_date.ProcessKeyUp = false;
			this.gift_aid_end_date.Size = new System.Drawing.Size(129, 20);
			this.gift_aid_end_date.TabIndex = 21;
			// 
			// lblPostDate
			// 
			this.lblPostDate.AutoSize = true;
			this.lblPostDate.Location = new System.Drawing.Point(3, 148);
			this.lblPostDate.Name = "lblPostDate";
			this.lblPostDate.Size = new System.Drawing.Size(66, 13);
			this.lblPostDate.TabIndex = 16;
			this.lblPostDate.Text = "Date Posted";
			// 
			// gift_aid_post_date
			// 
			this.gift_aid_post_date.Date = new System.DateTime(((long)(0)));
			this.gift_aid_post_date.Location = new System.Drawing.Point(78, 145);
			this.gift_aid_post_date.Name = "gift_aid_post_date";
			this.gift_aid_post_date.ProcessKeyUp = false;
			this.gift_aid_post_date.Size = new System.Drawing.Size(128, 20);
			this.gift_aid_post_date.TabIndex = 20;
			this.gift_aid_post_date.Validating += new System.ComponentModel.CancelEventHandler(this.gift_aid_post_date_Validating);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(3, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(31, 13);
			this.label8.TabIndex = 17;
			this.label8.Text = "Type";
			// 
			// gift_aid_sv_date
			// 
			this.gift_aid_sv_date.Date = new System.DateTime(((long)(0)));
			this.gift_aid_sv_date.Location = new System.Drawing.Point(78, 55);
			this.gift_aid_sv_date.Name = "gift_aid_sv_date";
			this.gift_aid_sv_date.ProcessKeyUp = false;
			this.gift_aid_sv_date.Size = new System.Drawing.Size(128, 20);
			this.gift_aid_sv_date.TabIndex = 19;
			this.gift_aid_sv_date.Validating += new System.ComponentModel.CancelEventHandler(this.gift_aid_sv_date_Validating);
			// 
			// gift_aid_start_date
			// 
			this.gift_aid_start_date.Date = new System.DateTime(((long)(0)));
			this.gift_aid_start_date.Location = new System.Drawing.Point(78, 7);
			this.gift_aid_start_date.Name = "gift_aid_start_date";
			this.gift_aid_start_date.ProcessKeyUp = false;
			this.gift_aid_start_date.Size = new System.Drawing.Size(128, 20);
			this.gift_aid_start_date.TabIndex = 18;
			this.gift_aid_start_date.Validating += new System.ComponentModel.CancelEventHandler(this.gift_aid_start_date_Validating);
			// 
			// gift_aid_nontaxpayer
			// 
			this.gift_aid_nontaxpayer.AutoSize = true;
			this.gift_aid_nontaxpayer.Location = new System.Drawing.Point(14, 33);
			this.gift_aid_nontaxpayer.Name = "gift_aid_nontaxpayer";
			this.gift_aid_nontaxpayer.Size = new System.Drawing.Size(187, 17);
			this.gift_aid_nontaxpayer.TabIndex = 25;
			this.gift_aid_nontaxpayer.Text = "This person is not a UK Tax Payer";
			this.gift_aid_nontaxpayer.UseVisualStyleBackColor = true;
			this.gift_aid_nontaxpayer.CheckedChanged += new System.EventHandler(this.gift_aid_nontaxpayer_CheckedChanged);
			// 
			// pnlCharityOptions
			// 
			this.pnlCharityOptions.Controls.Add(this.label1);
			this.pnlCharityOptions.Controls.Add(this.gift_aid_display_name);
			this.pnlCharityOptions.Controls.Add(this.gift_aid_joint);
			this.pnlCharityOptions.Location = new System.Drawing.Point(0, 175);
			this.pnlCharityOptions.Name = "pnlCharityOptions";
			this.pnlCharityOptions.Size = new System.Drawing.Size(282, 55);
			this.pnlCharityOptions.TabIndex = 30;
			this.pnlCharityOptions.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 13);
			this.label1.TabIndex = 28;
			this.label1.Text = "Name on claim form:";
			this.label1.Visible = false;
			// 
			// gift_aid_display_name
			// 
			this.gift_aid_display_name.Location = new System.Drawing.Point(113, 24);
			this.gift_aid_display_name.Name = "gift_aid_display_name";
			this.gift_aid_display_name.Size = new System.Drawing.Size(166, 20);
			this.gift_aid_display_name.TabIndex = 27;
			this.gift_aid_display_name.Visible = false;
			// 
			// gift_aid_joint
			// 
			this.gift_aid_joint.AutoSize = true;
			this.gift_aid_joint.Location = new System.Drawing.Point(6, 3);
			this.gift_aid_joint.Name = "gift_aid_joint";
			this.gift_aid_joint.Size = new System.Drawing.Size(142, 17);
			this.gift_aid_joint.TabIndex = 26;
			this.gift_aid_joint.Text = "This is a joint declaration";
			this.gift_aid_joint.UseVisualStyleBackColor = true;
			this.gift_aid_joint.CheckedChanged += new System.EventHandler(this.gift_aid_joint_CheckedChanged);
			// 
			// GiftAidTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxArea1);
			this.Description = "Edit this contact\'s gift aid status";
			this.Name = "GiftAidTab";
			this.Priority = 14;
			this.SecurityCode = "Finance\\Gift Aid\\Membership Settings";
			this.Size = new System.Drawing.Size(363, 342);
			this.Title = "Gift Aid";
			this.Load += new System.EventHandler(this.GiftAidTab_Load);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.pnlGiftAidSettings.ResumeLayout(false);
			this.pnlGiftAidSettings.PerformLayout();
			this.pnlDeclarationDetails.ResumeLayout(false);
			this.pnlDeclarationDetails.PerformLayout();
			this.pnlCharityOptions.ResumeLayout(false);
			this.pnlCharityOptions.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
