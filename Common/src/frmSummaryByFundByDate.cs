/*
 * Provides the report launcher form for the fund date analysis. The user picks a date range, and
 * may open an advanced criteria dialog. That dialog shares one criteria object with this form, and
 * the date control and the criteria are kept in step both ways. LaunchReport copies the dates into
 * the criteria and then shows the built report in a modal print preview.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega.Controls ;
using Renlabex.Omega.Core ;
using Renlabex.Reports.Layout;


namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmSummaryByFundByDate : Renlabex.Omega.Controls.OmegaReport
	{
		private Renlabex.Omega.Controls.DateRangeSetting dateRangeSetting1;
		private System.Windows.Forms.Button cmdAdvanced;
		private Renlabex.Controls.IconImages.LifebeltImage lifeBeltImage1;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One criteria object, created with the form, carries choices between the advanced dialog
		/// and the report.
		/// </summary>
		private Renlabex.Omega.Controls.SelectedIncomeCriteria userSelectedIncomeCriteria = new Renlabex.Omega.Controls.SelectedIncomeCriteria();
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSummaryByFundByDate));
			this.dateRangeSetting1 = new Renlabex.Omega.Controls.DateRangeSetting();
			this.cmdAdvanced = new System.Windows.Forms.Button();
			this.lifeBeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBoxArea1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.screenPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.Controls.Add(this.label3);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.Controls.Add(this.cmdAdvanced);
			this.groupBoxArea1.Controls.Add(this.lifeBeltImage1);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.dateRangeSetting1);
			this.groupBoxArea1.Size = new System.Drawing.Size(416, 156);
			// 
			// splitContainer1
			// 
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Size = new System.Drawing.Size(416, 156);
			// 
			// screenPanel1
			// 
			this.screenPanel1.ScreenName = "Fund Date Analysis";
			this.screenPanel1.Size = new System.Drawing.Size(431, 205);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 205);
			this.pnlButtonBar.Size = new System.Drawing.Size(431, 50);
			// 
			// dateRangeSetting1
			// 
			this.dateRangeSetting1.DateValues = ((Renlabex.Omega.Controls.DateRangeValues)(resources.GetObject("dateRangeSetting1.DateValues")));
			this.dateRangeSetting1.EndDate = new System.DateTime(2007, 7, 17, 0, 0, 0, 0);
			this.dateRangeSetting1.Location = new System.Drawing.Point(3, 78);
			this.dateRangeSetting1.Name = "dateRangeSetting1";
			this.dateRangeSetting1.Size = new System.Drawing.Size(408, 32);
			this.dateRangeSetting1.StartDate = new System.DateTime(2007, 7, 17, 0, 0, 0, 0);
			this.dateRangeSetting1.TabIndex = 0;
			// 
			// cmdAdvanced
			// 
			this.cmdAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdAdvanced.Image = global::Renlabex.Omega.Properties.Resources.gear_shadow_16;
			this.cmdAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdvanced.Location = new System.Drawing.Point(263, 123);
			this.cmdAdvanced.Name = "cmdAdvanced";
			this.cmdAdvanced.Size = new System.Drawing.Size(135, 23);
			this.cmdAdvanced.TabIndex = 8;
			this.cmdAdvanced.Text = "    Advanced Options";
			this.cmdAdvanced.UseVisualStyleBackColor = true;
			this.cmdAdvanced.Click += new System.EventHandler(this.cmdAdvanced_Click);
			// 
			// lifeBeltImage1
			// 
			this.lifeBeltImage1.BackColor = System.Drawing.Color.Transparent;
			this.lifeBeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifeBeltImage1.Image")));
			this.lifeBeltImage1.Location = new System.Drawing.Point(11, 127);
			this.lifeBeltImage1.Name = "lifeBeltImage1";
			this.lifeBeltImage1.Size = new System.Drawing.Size(16, 16);
			this.lifeBeltImage1.TabIndex = 7;
			this.lifeBeltImage1.Tooltip = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(33, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "For more advanced search features click here";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 13);
			this.label1.TabIndex = 9;
			this.label1.Text = "Date Range:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(406, 27);
			this.label3.TabIndex = 10;
			this.label3.Text = "This report shows the amount contributed to each fund for each date entered, tota" +
				"lling by date and fund, for the criteria you have selected.";
			// 
			// frmSummaryByFundByDate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(431, 255);
			this.Name = "frmSummaryByFundByDate";
			this.ReportText = "Fund Date Analysis";
			this.Text = "Fund Date Analysis";
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.screenPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		public frmSummaryByFundByDate()
		{
			InitializeComponent();
			this.IconImage = Renlabex.Omega.Properties.Resources.money2_16_plain; 
			this.reportName = "Fund Date Analysis";
			this.categoryName = "Finance";
			this.securityCode = "Finance\\Income Recording\\View";
		}

		public override OmegaReportItem ReportItem  
		{									
			get
			{
				Renlabex.Omega.Controls.OmegaReportItem returnItem = new OmegaReportItem( this );
				return returnItem;
			}
		}

		protected override void LaunchReport()
		{
			//form required elements of lookup
			userSelectedIncomeCriteria.DateValues = dateRangeSetting1.DateValues ;
					
			IncomeRecording.Reports.FundDateAnalysis selectedReport;
			selectedReport = new IncomeRecording.Reports.FundDateAnalysis(userSelectedIncomeCriteria);
			
			Renlabex.Reports.Layout.PrintPreviewDialog report = new Renlabex.Reports.Layout.PrintPreviewDialog();
			report.Document = selectedReport;
			report.ShowDialog();
		}

		private void cmdAdvanced_Click(object sender, System.EventArgs e)
		{
			// The dates go in before the dialog opens and its date tab is hidden, so dates are
			// edited only through this form's control.
			this.userSelectedIncomeCriteria.DateValues = this.dateRangeSetting1.DateValues ;
			this.userSelectedIncomeCriteria.HideDateTab = true ;
			IncomeRecording.Reports.frmAdvancedCriteria adv = new IncomeRecording.Reports.frmAdvancedCriteria();
			adv.SelectedIncomeCriteria = this.userSelectedIncomeCriteria ;
			if( adv.ShowDialog() == DialogResult.OK )
			{
				// Only on OK is the dialog's criteria taken back and the date control refreshed
				// from it.
				userSelectedIncomeCriteria = adv.SelectedIncomeCriteria ;
				this.dateRangeSetting1.DateValues = userSelectedIncomeCriteria.DateValues ;

			}

		}
	}
}
