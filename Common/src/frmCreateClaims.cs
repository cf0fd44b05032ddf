/*
 * Shows a Windows Forms screen for Gift Aid claims. When the module manager signals that this
 * screen was launched, it lists each yearly period from 6 April 2000 up to today that has
 * transactions. The user picks a row or types a custom date range into the shared from/to pickers,
 * then previews or creates a claim. Creating a claim looks up the tax rate for the period's tax
 * year, saves a report header, marks and itemises each transaction, prints the report and reloads
 * the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.GiftAid;
using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmCreateClaims : System.Windows.Forms.Form
	{
		private RenlabexGrid lstNewClaim;
		private SecureButton cmdPreview;
		private SecureButton cmdCreateReport;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.IconImages.LifebeltImage lifeBeltImage1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
	public ScreenPanel pnlScreen;
		private FocusArea focusArea1;
		private Renlabex.Controls.ImageButton cmdChange;
		private System.Windows.Forms.DateTimePicker to;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.DateTimePicker from;
		private System.Windows.Forms.Label lblFrom;
		private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
		private System.Windows.Forms.Label lblCustomise;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private Renlabex.Controls.ImageButton cmdTaxRates;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateClaims));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.cmdTaxRates = new Renlabex.Controls.ImageButton();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.cmdCreateReport = new Renlabex.Omega.Controls.SecureButton();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdPreview = new Renlabex.Omega.Controls.SecureButton();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.lstNewClaim = new Renlabex.Controls.RenlabexGrid();
			this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
			this.cmdChange = new Renlabex.Controls.ImageButton();
			this.to = new System.Windows.Forms.DateTimePicker();
			this.lblTo = new System.Windows.Forms.Label();
			this.from = new System.Windows.Forms.DateTimePicker();
			this.lblFrom = new System.Windows.Forms.Label();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
			this.lblCustomise = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lifeBeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
			this.pnlScreen.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.focusArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.cmdTaxRates);
			this.pnlScreen.Controls.Add(this.groupBoxArea3);
			this.pnlScreen.Controls.Add(this.groupBoxArea2);
			this.pnlScreen.Controls.Add(this.groupBoxArea1);
			this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScreen.HelpTopic = "";
			this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.mail_new_shadow_24;
			this.pnlScreen.Location = new System.Drawing.Point(0, 0);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Create New Gift Aid Claims";
			this.pnlScreen.SecurityCode = "Finance\\Gift Aid\\View";
			this.pnlScreen.Size = new System.Drawing.Size(762, 439);
			this.pnlScreen.SplitPanelBorders = false;
			this.pnlScreen.TabIndex = 0;
			// 
			// cmdTaxRates
			// 
			this.cmdTaxRates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdTaxRates.BackColor = System.Drawing.Color.Transparent;
			this.cmdTaxRates.BorderColor = System.Drawing.Color.Transparent;
			this.cmdTaxRates.ButtonText = "Configure Tax Rates";
			this.cmdTaxRates.ImageOff = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.line_chart_24_shadow));
			this.cmdTaxRates.ImageOn = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.line_chart_24_plain));
			this.cmdTaxRates.Location = new System.Drawing.Point(621, 4);
			this.cmdTaxRates.Name = "cmdTaxRates";
			this.cmdTaxRates.RollBorderColor = System.Drawing.Color.Black;
			this.cmdTaxRates.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdTaxRates.Size = new System.Drawing.Size(138, 28);
			this.cmdTaxRates.TabIndex = 14;
			this.cmdTaxRates.Tooltip = "";
			this.cmdTaxRates.Click += new System.EventHandler(this.cmdTaxRates_Click);
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.cmdCreateReport);
			this.groupBoxArea3.Controls.Add(this.label4);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(401, 266);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(349, 167);
			this.groupBoxArea3.TabIndex = 13;
			this.groupBoxArea3.Title = "Step 3. Create your claim";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdCreateReport
			// 
			this.cmdCreateReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCreateReport.BackColor = System.Drawing.Color.Transparent;
			this.cmdCreateReport.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdCreateReport.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdCreateReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCreateReport.Location = new System.Drawing.Point(207, 116);
			this.cmdCreateReport.Name = "cmdCreateReport";
			this.cmdCreateReport.SecurityFunction = "Modules\\GiftAid\\Features\\Create Claim";
			this.cmdCreateReport.Size = new System.Drawing.Size(128, 32);
			this.cmdCreateReport.TabIndex = 2;
			this.cmdCreateReport.Text = "&Create Claim";
			this.cmdCreateReport.UseVisualStyleBackColor = false;
			this.cmdCreateReport.Click += new System.EventHandler(this.cmdCreateReport_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(18, 35);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(317, 34);
			this.label4.TabIndex = 2;
			this.label4.Text = "When you are ready press the Create button to generate your claim. This can take " +
				"some time while your data is updated.";
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)
									| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.label3);
			this.groupBoxArea2.Controls.Add(this.label2);
			this.groupBoxArea2.Controls.Add(this.cmdPreview);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(12, 266);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(373, 167);
			this.groupBoxArea2.TabIndex = 12;
			this.groupBoxArea2.Title = "Step 2. Preview your claim.";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(18, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(340, 22);
			this.label3.TabIndex = 2;
			this.label3.Text = "You can run the preview as many times as you like.";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(18, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(340, 34);
			this.label2.TabIndex = 2;
			this.label2.Text = "Previewing a claim is important to verify everything is as it should be before yo" +
				"u process your claim.";
			// 
			// cmdPreview
			// 
			this.cmdPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdPreview.BackColor = System.Drawing.Color.Transparent;
			this.cmdPreview.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdPreview.Image = global::Renlabex.Omega.Properties.Resources.view_16_plain;
			this.cmdPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPreview.Location = new System.Drawing.Point(230, 116);
			this.cmdPreview.Name = "cmdPreview";
			this.cmdPreview.SecurityFunction = "Modules\\GiftAid\\Features\\Preview Claim";
			this.cmdPreview.Size = new System.Drawing.Size(128, 32);
			this.cmdPreview.TabIndex = 1;
			this.cmdPreview.Text = "&Preview Claim";
			this.cmdPreview.UseVisualStyleBackColor = false;
			this.cmdPreview.Click += new System.EventHandler(this.cmdPreview_Click);
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.lstNewClaim);
			this.groupBoxArea1.Controls.Add(this.focusArea1);
			this.groupBoxArea1.Controls.Add(this.infoImage1);
			this.groupBoxArea1.Controls.Add(this.linkLabel1);
			this.groupBoxArea1.Controls.Add(this.ideaImage1);
			this.groupBoxArea1.Controls.Add(this.lblCustomise);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.Controls.Add(this.lifeBeltImage1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(12, 49);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(738, 208);
			this.groupBoxArea1.TabIndex = 11;
			this.groupBoxArea1.Title = "Step 1. Select the appropriate tax year.";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// lstNewClaim
			// 
			this.lstNewClaim.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lstNewClaim.BackColor = System.Drawing.Color.White;
			this.lstNewClaim.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstNewClaim.BorderWidth = 1;
			this.lstNewClaim.DefaultColumnWidth = 100;
			this.lstNewClaim.DefaultRowHeight = 18;
			this.lstNewClaim.EmptyMessage = "No New Gift Aid Claims";
			this.lstNewClaim.FireEvents = true;
			this.lstNewClaim.GridBehaviour = null;
			this.lstNewClaim.HeadingHeight = 18;
			this.lstNewClaim.Location = new System.Drawing.Point(13, 27);
			this.lstNewClaim.Name = "lstNewClaim";
			this.lstNewClaim.PrintColumnWidths = "";
			this.lstNewClaim.PrintLandscape = false;
			this.lstNewClaim.PrintTitle = "Untitled";
			this.lstNewClaim.SelectedIndex = -1;
			this.lstNewClaim.SelectedValue = null;
			this.lstNewClaim.Size = new System.Drawing.Size(542, 101);
			this.lstNewClaim.SortColumn = null;
			this.lstNewClaim.SortDirection = false;
			this.lstNewClaim.TabIndex = 0;
			this.lstNewClaim.VScrollPosition = 0;
			this.lstNewClaim.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstNewClaim_RowSelected);
			// 
			// focusArea1
			// 
			this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.focusArea1.BackColor = System.Drawing.Color.Transparent;
			this.focusArea1.BarColor = System.Drawing.Color.Teal;
			this.focusArea1.Controls.Add(this.cmdChange);
			this.focusArea1.Controls.Add(this.to);
			this.focusArea1.Controls.Add(this.lblTo);
			this.focusArea1.Controls.Add(this.from);
			this.focusArea1.Controls.Add(this.lblFrom);
			this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea1.Icon = global::Renlabex.Omega.Properties.Resources.calendar_31_24_shadow;
			this.focusArea1.Location = new System.Drawing.Point(13, 134);
			this.focusArea1.Name = "focusArea1";
			this.focusArea1.Size = new System.Drawing.Size(424, 64);
			this.focusArea1.TabIndex = 3;
			this.focusArea1.Title = "Chosen Date Period";
			this.focusArea1.TitleColor = System.Drawing.Color.White;
			this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.focusArea1.Visible = false;
			// 
			// cmdChange
			// 
			this.cmdChange.BackColor = System.Drawing.Color.Transparent;
			this.cmdChange.BorderColor = System.Drawing.Color.Transparent;
			this.cmdChange.ButtonText = "";
			this.cmdChange.ImageOff = global::Renlabex.Omega.Properties.Resources.replace2;
			this.cmdChange.ImageOn = global::Renlabex.Omega.Properties.Resources.replace2_16_plain;
			this.cmdChange.Location = new System.Drawing.Point(394, 37);
			this.cmdChange.Name = "cmdChange";
			this.cmdChange.RollBorderColor = System.Drawing.Color.Transparent;
			this.cmdChange.RollOverBackColor = System.Drawing.Color.Transparent;
			this.cmdChange.Size = new System.Drawing.Size(16, 16);
			this.cmdChange.TabIndex = 3;
			this.cmdChange.Tooltip = "";
			this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
			// 
			// to
			// 
			this.to.Location = new System.Drawing.Point(255, 36);
			this.to.Name = "to";
			this.to.Size = new System.Drawing.Size(126, 20);
			this.to.TabIndex = 0;
			this.to.Visible = false;
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(196, 38);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(185, 23);
			this.lblTo.TabIndex = 2;
			this.lblTo.Text = "To";
			// 
			// from
			// 
			this.from.Location = new System.Drawing.Point(64, 36);
			this.from.Name = "from";
			this.from.Size = new System.Drawing.Size(126, 20);
			this.from.TabIndex = 0;
			this.from.Visible = false;
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(5, 38);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(185, 23);
			this.lblFrom.TabIndex = 1;
			this.lblFrom.Text = "From";
			// 
			// infoImage1
			// 
			this.infoImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(13, 179);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 6;
			this.infoImage1.Tooltip = "";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(35, 182);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(213, 13);
			this.linkLabel1.TabIndex = 5;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "To choose a custom date range, click here.";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// ideaImage1
			// 
			this.ideaImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
			this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
			this.ideaImage1.Location = new System.Drawing.Point(454, 147);
			this.ideaImage1.Name = "ideaImage1";
			this.ideaImage1.Size = new System.Drawing.Size(16, 16);
			this.ideaImage1.TabIndex = 4;
			this.ideaImage1.Tooltip = "";
			this.ideaImage1.Visible = false;
			// 
			// lblCustomise
			// 
			this.lblCustomise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCustomise.Location = new System.Drawing.Point(476, 147);
			this.lblCustomise.Name = "lblCustomise";
			this.lblCustomise.Size = new System.Drawing.Size(141, 47);
			this.lblCustomise.TabIndex = 2;
			this.lblCustomise.Text = "Customise your date range by pressing the two arrows button opposite.";
			this.lblCustomise.Visible = false;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(583, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 58);
			this.label1.TabIndex = 2;
			this.label1.Text = "Only tax years which contain claimable donations will be presented in the list op" +
				"posite.";
			// 
			// lifeBeltImage1
			// 
			this.lifeBeltImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lifeBeltImage1.BackColor = System.Drawing.Color.Transparent;
			this.lifeBeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifeBeltImage1.Image")));
			this.lifeBeltImage1.Location = new System.Drawing.Point(561, 27);
			this.lifeBeltImage1.Name = "lifeBeltImage1";
			this.lifeBeltImage1.Size = new System.Drawing.Size(16, 16);
			this.lifeBeltImage1.TabIndex = 1;
			this.lifeBeltImage1.Tooltip = "";
			// 
			// frmCreateClaims
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(762, 439);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCreateClaims";
			this.Text = "frmCreateClaims";
			this.pnlScreen.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.focusArea1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		#region Construction / Destruction

		/// <summary>
		/// Starts false and becomes true once the date area is first revealed; CheckPeriod refuses
		/// to preview until then.
		/// </summary>
		private bool showDates = false;

		/// <summary>
		/// The first column width "100%" takes the space the other four leave. The extra 45 pixels
		/// fill the room of the hidden date area, and ShowDates takes them back when it reveals
		/// that area.
		/// </summary>
		public frmCreateClaims()
		{
			InitializeComponent();
			lstNewClaim.Columns.NewColumn("Period");
			lstNewClaim.Columns.NewColumn("Transactions");
			lstNewClaim.Columns.NewColumn("Records");
			lstNewClaim.Columns.NewColumn("amount", "Donated Amount", RenlabexGridCellBehaviourType.Numeric);
			lstNewClaim.Columns.NewColumn("claim", "Claim Amount (22%)", RenlabexGridCellBehaviourType.Numeric);
			lstNewClaim.ColumnWidths = "100%,100,100,100,150";
			lstNewClaim.Height += 45;
			ModuleManager.Signalled += new Renlabex.Omega.Core.Interfaces.ModuleSignalEventHandler(ModuleManager_Signalled);
			
		}

		/// <summary>
		/// Loads periods only for the launch signal that names this screen's panel, and returns
		/// null for every signal.
		/// </summary>
		private object ModuleManager_Signalled(string SignalCode, object SignalData)
		{
			if(SignalCode == "screenLaunchedRef" && SignalData.ToString() == "Common.frmCreateClaims.pnlScreen")
				LoadClaimablePeriods();
			return null;
		}

		#endregion
		#region Main Implementation

		/// <summary>
		/// Walks tax years a year at a time. The first pass covers 06/04/2000 to 05/04/2001 and the
		/// next covers 06/04/2001 to 05/04/2002. DateTime.Parse reads these strings in the current
		/// culture's date order. Each period is queried at a rate of 22, which matches the column
		/// heading. Only periods with transactions get a row, and Data1/Data2 keep the dates for
		/// RowSelected.
		/// </summary>
		private void LoadClaimablePeriods()
		{
			lstNewClaim.Rows.Clear();

			DateTime start	= DateTime.Parse( "06/04/2000 00:00:00" );
			DateTime finish = DateTime.Parse( "05/04/2001 23:59:59" );
			bool look		= false;
			while( look == false )
			{
				GiftAidPeriod t = new GiftAidPeriod( start, finish, 22 );
				t.QueryData();
				if( t.Transactions > 0 )
				{			
					RenlabexGridRow r = lstNewClaim.Rows.NewRow();
					r[0].Value	 = start.ToShortDateString() + " to " + finish.ToShortDateString();
					r[1].Value	 = t.Transactions.ToString();
					r[2].Value	 = t.UniqueRecords.ToString();
					r[3].Value	 = t.TransactionTotal.ToString();
					r[4].Value	 = t.GiftAidTotal.ToString();
					r.Data1		 = start;
					r.Data2		 = finish;

					
				}
				start = start.AddYears(1);
				finish = finish.AddYears(1);
				// Clamps the current year's end to now, so the last listed period is partial. The
				// loop ends only once start passes now.
				if(finish > DateTime.Now)
				{
					finish = DateTime.Now;
				}
				if(start > DateTime.Now)
				{
					look = true;
				}
			}
		}

		#endregion
		#region GridControl Event Handlers

		/// <summary>
		/// Leaves custom mode, which also reveals the date area the first time. It copies the row's
		/// dates into the pickers and shows them in the labels.
		/// </summary>
		private void lstNewClaim_RowSelected(RenlabexGridRow Row)
		{
			Customized = false;
			from.Value = (System.DateTime)Row.Data1;
			to.Value = (System.DateTime)Row.Data2;
			lblFrom.Text = "From             " +  from.Value.ToShortDateString();
			lblTo.Text = "To                "  +  to.Value.ToShortDateString();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Customized = true;
		}

		/// <summary>
		/// The setter reveals the date area and shrinks the grid only while showDates is still
		/// false, so the 45 pixel change happens once. Setting it false never hides the area again.
		/// </summary>
		private bool ShowDates
		{
			get
			{
				return showDates;
			}
			set
			{
				if(!showDates)
				{
					focusArea1.Visible = true;
					lstNewClaim.Height -= 45;
				}
				showDates = value;
			}
		}

		private bool customized = false;

		/// <summary>
		/// True shows the editable pickers over the date labels. False hides them and shows the
		/// hint and change button. Either value forces ShowDates on.
		/// </summary>
		private bool Customized
		{
			get
			{
				return customized;
			}
			set
			{
				ShowDates = true;
				customized = value;
				ideaImage1.Visible = !value;
				lblCustomise.Visible = !value;
				cmdChange.Visible = !value;
				from.Visible = value;
				to.Visible = value;
			}
		}

		private void cmdChange_Click(object sender, System.EventArgs e)
		{
			Customized = true;
		}

		#endregion

		#region previewing/creating your claim

		/// <summary>
		/// Finds the tax year start that contains from. For a from date of 1 March 2005 that is 6
		/// April 2004, while 10 May 2005 gives 6 April 2005.
		/// </summary>
		private double TaxRate
		{
			get
			{
				bool look = false;
				string rate = "";
				DateTime beginning = new DateTime( from.Value.Year, 4, 6);
				if(from.Value < beginning)
				{
					beginning = new DateTime( beginning.Year - 1, 4, 6);
				}
				while(look == false)
				{
					try
					{
						string strSql = "SELECT tax_rate FROM tblTaxRate WHERE tax_start_date = '" + beginning.ToShortDateString() + "'";
						// A failed query, an empty result or "0" all count as no rate.
						rate = DataManager.ReturnValue( strSql ).ToString();
					}
					catch(System.Exception)
					{
						rate = "";
					}
					if(rate == "" || rate == "0")
					{
						Prompt.Alert("Sorry, there is no tax rate setup for this period. Please setup a tax rate in the following screen.","No Tax Rate Found");
						frmAddTaxRate frm = new frmAddTaxRate(beginning.Year);
						// OK loops back to query again. Cancelling throws
						// OperationCanceledException, which both callers catch to abandon the
						// action.
						if(frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							look = false;
						}
						else
						{
							throw new System.OperationCanceledException();
						}
					}
					else
						look = true;
				}
				return Double.Parse(rate);
			}
		}

		/// <summary>
		/// Validates the dates first. If the user cancels the tax rate lookup, the preview is
		/// skipped without a message.
		/// </summary>
		private void cmdPreview_Click(object sender, System.EventArgs e)
		{
			if(CheckPeriod())
			{
				try
				{
					GiftAidPeriod period = new GiftAidPeriod( from.Value, to.Value, TaxRate);
					frmPreviewClaim frm = new frmPreviewClaim(period);
					frm.ShowDialog();
				}
				catch(OperationCanceledException)
				{
					
				}


			}
		}

		/// <summary>
		/// Passes only after a period row or custom range has revealed the dates and from is not
		/// later than to.
		/// </summary>
		private bool CheckPeriod()
		{
			if(!showDates)
			{
				Prompt.Alert("Sorry, you must first select a period.","Gift Aid");
				return false;
			}
			if(from.Value > to.Value)
			{
				Prompt.Alert("Sorry, this date range is invalid.","Gift Aid");
				return false;
			}
			return true;
		}

		#endregion

		private void cmdTaxRates_Click(object sender, System.EventArgs e)
		{
			frmTaxRates frm = new frmTaxRates();
			frm.ShowDialog();
		}


		/// <summary>
		/// Needs a list row to be selected, but the claim itself uses whatever dates the pickers
		/// hold, including custom edits.
		/// </summary>
		private void cmdCreateReport_Click(object sender, System.EventArgs e)
		{
			if(lstNewClaim.SelectedIndex == -1)
			{
				Prompt.Alert("Sorry you must first select a period from the list above.","Create Claim");
			}
			else
			{
				if(Prompt.YesNo("Are you sure you want to create this claim now? This action cannot be reversed.","Create Claim") == DialogResult.Yes)
				{
					int report_no;
					try
					{
						// The next report number is the current maximum plus one. If the lookup
						// throws, numbering starts at 1.
						report_no = Convert.ToInt32(DataManager.ReturnValue( "SELECT MAX(gift_aid_report_no) FROM tblGiftAidReport" ) );

					}
					catch(Exception)
					{
						report_no = 0;
					}
					report_no++;
					double taxRate = 0;
					try
					{
						taxRate =  TaxRate;
					}
					catch(OperationCanceledException)
					{
						return;
					}
					// Re-queries the chosen range so the claim covers its transactions as they
					// stand now.
					GiftAidPeriod period = new GiftAidPeriod( from.Value, to.Value , taxRate);

					period.QueryData();
					// The header is saved before the loop because every item insert reads
					// gift_aid_report_id from this row.
					Table t			 = RelationshipManager.Tables["tblGiftAidReport"];
					t.NewRecord();					
					t.CurrentRow["gift_aid_report_no"]	   = report_no.ToString();
					t.CurrentRow["gift_aid_report_date"]   = DateTime.Now;
					t.CurrentRow["gift_aid_report_from"]   = from.Value;
					t.CurrentRow["gift_aid_report_to"]	   = to.Value;
					t.CurrentRow["gift_aid_report_rate"]   = taxRate.ToString();
					t.CurrentRow["gift_aid_report_value"]  = period.TransactionTotal;
					t.Save();
					decimal claimValue = 0;
					foreach(DataRow r in period.TransData.Rows) {
						//Gift Aid value = ((gift aid rate percentage) / (100 - gift aid rate percentage)) * Transaction amount. So assuming that there is gift aid is 22 percent, the gift aid applied to a donation of £78 would be £22.00.
						decimal amt = 0;
						// An amount that does not parse stays 0, so that transaction is recorded
						// with a Gift Aid value of 0.
						decimal.TryParse(r["trans_amount"].ToString(), out amt);
						// Rounds each transaction to two places. For example, a rate of 20 and an
						// amount of 100 give 20/80*100 = 25.00.
						decimal giftaid = Math.Round((decimal) taxRate/ (100 -(decimal)taxRate) * amt, 2);
						claimValue += giftaid;

						// Marks the transaction with this report number, rate and value.
						DataManager.Execute("UPDATE tblTransaction SET trans_gift_aid_reported = 1, gift_aid_report_no = " + report_no + ", gift_aid_rate = " + taxRate + ", gift_aid_value = " + giftaid + "  WHERE trans_id = " + r["trans_id"].ToString());

						DataManager.Execute("INSERT INTO tblGiftAidReportItem ( gift_aid_report_id, gift_aid_report_no, trans_id, gift_aid_value ) VALUES ( " + t.CurrentRow["gift_aid_report_id"].ToString() + ", " + report_no +", " + r["trans_id"].ToString() + "," + giftaid + " )");
					}

					// Stores the period's GiftAidTotal as the report's claim value.
					DataManager.Execute("UPDATE tblGiftAidReport SET gift_aid_report_claim_value = " + period.GiftAidTotal + " WHERE gift_aid_report_no = " + report_no );
					Prompt.Information("Your claim has been created successfully. The claim is number " + report_no + ". \r\nThe claim will now be displayed.","Claim Created Successfully");
					GiftAidReport rpt = new GiftAidReport( t.CurrentRow["gift_aid_report_id"].ToString() );
					Renlabex.Reports.Layout.PrintPreviewDialog frm = new Renlabex.Reports.Layout.PrintPreviewDialog();
					frm.Document = rpt;
					frm.ShowDialog();
					// Rebuilds the period list after the transactions have been updated.
					LoadClaimablePeriods();
				}
			}
		}
	
	}
}
