/*
 * A dialog form for the "Summary By Fund" report. It gathers a date range and optional advanced
 * income criteria into one SelectedIncomeCriteria object. On launch it builds a SummaryByFund
 * report from that object and shows it in a print preview. The date range control and the criteria
 * object's DateValues are synced both ways: the control is copied into the object before the
 * advanced dialog or the report uses it, and the advanced dialog's dates are copied back into the
 * control when it is accepted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.IncomeRecording.Reports;
using Renlabex.Reports.Layout;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Properties;

namespace Renlabex.Omega
{
	public class frmReportTotalByFund : OmegaReport
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private Renlabex.Omega.Controls.DateRangeSetting dateRangeSetting2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdAdvanced;
		private Renlabex.Controls.IconImages.LifebeltImage lifeBeltImage1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// This one criteria object is shared by the advanced dialog and the report; the advanced
		/// dialog may replace it with the instance it returns.
		/// </summary>
		private SelectedIncomeCriteria userSelectedIncomeCriteria = new SelectedIncomeCriteria();
		private System.Windows.Forms.Label label3;
		public frmReportTotalByFund()
		{
			InitializeComponent();
			IconImage = Resources.money2_edit_plain_24;
			reportName = "Summary By Fund";
			categoryName = "Finance";
			securityCode = "Finance\\Income Recording\\View";
		}

		#region Creating the ReportItem object
		public override OmegaReportItem ReportItem
		{
			get
			{
				//Create a generic omega report item
				OmegaReportItem reportItem = new OmegaReportItem( this );
				return reportItem;
			}
		}
		#endregion
		#region Launch the report

		/// <summary>
		/// The dates are copied again here because the user may have changed the date control since
		/// the advanced dialog last closed.
		/// </summary>
		protected override void LaunchReport()
		{
			//Assign the date values to user selected income criteria
			userSelectedIncomeCriteria.DateValues = dateRangeSetting2.DateValues;

			//Create new object to hold the funds
			IncomeReportCriteria incomeReportCriteria = new IncomeReportCriteria();
			incomeReportCriteria.SelectedIncomeCriteria = userSelectedIncomeCriteria;

			// The report takes the criteria object directly and is shown as the document of a
			// modal print preview.
			SummaryByFund report = new SummaryByFund(userSelectedIncomeCriteria);
            Renlabex.Reports.Layout.PrintPreviewDialog previewDialog = new Renlabex.Reports.Layout.PrintPreviewDialog();
            previewDialog.Document = report;
            previewDialog.ShowDialog();
		}
		#endregion
		#region Advanced Menu
		private void cmdAdvanced_Click(object sender, System.EventArgs e)
		{
			//Set the selected income as the dates
			userSelectedIncomeCriteria.DateValues = dateRangeSetting2.DateValues;

			//Hide the dates
			userSelectedIncomeCriteria.HideDateTab = true;

			// On Cancel the criteria and dates stay as they were; on OK the dialog's criteria
			// replace this form's and their dates are shown in the date control.
			frmAdvancedCriteria ac = new frmAdvancedCriteria();
			ac.SelectedIncomeCriteria = userSelectedIncomeCriteria;

			//Display the advanced criteria dialog 
			if( ac.ShowDialog() == DialogResult.OK )
			{
				//Retrieve the selected income criteria
				userSelectedIncomeCriteria = ac.SelectedIncomeCriteria;

				//Reload the date into dates
				dateRangeSetting2.DateValues = userSelectedIncomeCriteria.DateValues;
			}
		}
		#endregion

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
		/// Designer layout code; groupBoxArea1, splitContainer1, screenPanel1 and pnlButtonBar come
		/// from the base report form, and the Advanced button's Click is wired to cmdAdvanced_Click
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
			Renlabex.Omega.Controls.DateRangeValues dateRangeValues2 = new Renlabex.Omega.Controls.DateRangeValues();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportTotalByFund));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateRangeSetting2 = new Renlabex.Omega.Controls.DateRangeSetting();
            this.lifeBeltImage1 = new Renlabex.Controls.IconImages.LifebeltImage();
            this.cmdAdvanced = new System.Windows.Forms.Button();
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
            this.groupBoxArea1.Controls.Add(this.cmdAdvanced);
            this.groupBoxArea1.Controls.Add(this.lifeBeltImage1);
            this.groupBoxArea1.Controls.Add(this.dateRangeSetting2);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Size = new System.Drawing.Size(416, 175);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(416, 175);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Summary By Fund";
            this.screenPanel1.Size = new System.Drawing.Size(431, 224);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 224);
            this.pnlButtonBar.Size = new System.Drawing.Size(431, 50);

			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(366, 271);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "    Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdOK.Image = ((System.Drawing.Image)(resources.GetObject("cmdOK.Image")));
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(285, 271);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "    OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 71);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Date Range:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(29, 145);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "For more advanced search features click here";
			//
			// dateRangeSetting2
			//
			this.dateRangeSetting2.DateValues = dateRangeValues2;
			this.dateRangeSetting2.EndDate = new System.DateTime(2007, 2, 28, 0, 0, 0, 0);
			this.dateRangeSetting2.Location = new System.Drawing.Point(3, 87);
			this.dateRangeSetting2.Name = "dateRangeSetting2";
			this.dateRangeSetting2.Size = new System.Drawing.Size(408, 32);
			this.dateRangeSetting2.StartDate = new System.DateTime(2007, 2, 1, 0, 0, 0, 0);
			this.dateRangeSetting2.TabIndex = 2;
			// 
			// lifeBeltImage1
			// 
			this.lifeBeltImage1.BackColor = System.Drawing.Color.Transparent;
			this.lifeBeltImage1.Image = ((System.Drawing.Image)(resources.GetObject("lifeBeltImage1.Image")));
			this.lifeBeltImage1.Location = new System.Drawing.Point(7, 144);
			this.lifeBeltImage1.Name = "lifeBeltImage1";
			this.lifeBeltImage1.Size = new System.Drawing.Size(16, 16);
			this.lifeBeltImage1.TabIndex = 4;
			this.lifeBeltImage1.Tooltip = "";
			// 
			// cmdAdvanced
			// 
			this.cmdAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdAdvanced.Image = global::Renlabex.Omega.Properties.Resources.gear_shadow_16;
			this.cmdAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdvanced.Location = new System.Drawing.Point(259, 140);
			this.cmdAdvanced.Name = "cmdAdvanced";
			this.cmdAdvanced.Size = new System.Drawing.Size(135, 23);
			this.cmdAdvanced.TabIndex = 5;
			this.cmdAdvanced.Text = "    Advanced Options";
			this.cmdAdvanced.UseVisualStyleBackColor = true;
			this.cmdAdvanced.Click += new System.EventHandler(this.cmdAdvanced_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(390, 32);
			this.label3.TabIndex = 6;
			this.label3.Text = "This report shows a total per fund for all the transactions matching the crit" +
    "eria you have selected.";
			// 
			// frmReportTotalByFund
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(431, 274);
			this.Name = "frmReportTotalByFund";
			this.ReportText = "Summary By Fund";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Summary By Fund";
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.screenPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
