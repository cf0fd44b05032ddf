using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using System.Data;

namespace Renlabex.Omega.GiftAid
{
	using static Renlabex.Omega.Core.Managers;
    public partial class frmDetailedPreview : OmegaBaseForm
    {
        #region Fields (2)

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private Button cmdSave;
        private Button cmdExport; 

        #endregion Fields

        #region Methods (2)

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Private Methods (1) 

        private void InitializeComponent()
        {
            this.cmdSave = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmdExport = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.dataGridView1);
            this.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.table_24_shadow;
            this.screenPanel1.ScreenName = "Detailed Gift Aid Preview";
            this.screenPanel1.Size = new System.Drawing.Size(715, 373);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdExport);
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 373);
            this.pnlButtonBar.Size = new System.Drawing.Size(715, 50);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdSave.Image = Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(594, 9);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(109, 29);
            this.cmdSave.TabIndex = 3;
            this.cmdSave.Text = "&Close";
            this.cmdSave.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 51);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(691, 306);
            this.dataGridView1.TabIndex = 0;
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdExport.Image = Renlabex.Omega.Properties.Resources.data_into_16_plain;
            this.cmdExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdExport.Location = new System.Drawing.Point(12, 9);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(100, 29);
            this.cmdExport.TabIndex = 4;
            this.cmdExport.Text = " &Export";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // frmDetailedPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 423);
            this.Name = "frmDetailedPreview";
            this.Text = "Detailed Gift Aid Preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code 

        #endregion Methods
    }

    partial class frmDetailedPreview
    {
        #region Fields (3)

        Dictionary<string, string> fundNames = new Dictionary<string, string>();
        private DataTable reportData;
        private GiftAidPeriod period; 

        #endregion Fields

        #region Constructors (1)

        public frmDetailedPreview(GiftAidPeriod period)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            this.period = period;

            /**
             * Data grid display:
             * Reference	Record Name	[Fund A Name]	[Fund B Name]	[Fund C Name]	Total Gift Aid	Total Donations
             * 
             * Column names always include totals
             */

            reportData = new DataTable();
            reportData.Columns.Add("RecordNumber", typeof(int));
            reportData.Columns.Add("Donor");

            // Get fund data
            DataTable fundData = DataManager.Query("SELECT fund_id, fund_name FROM tblFund");
            foreach (DataRow row in fundData.Rows)
            {
                fundNames.Add(row[0].ToString(), row[1].ToString());
            }

            // Build report
            DataView view = new DataView(reportData);           // To test for record number

            DataTable data = period.TransData;

            decimal taxRate = (decimal)period.TaxRate;

            foreach (DataRow row in data.Rows)
            {
                decimal value = (decimal)row["trans_amount"];
                decimal tax = taxRate / (100 - taxRate) * value;

                tax = Math.Round(tax, 2);

                row["gift_aid_value"] = tax;
            }
            
            period.TransData.DefaultView.Sort = "record_name ASC";
            
            
            foreach (DataRowView projectedRow in period.TransData.DefaultView)
            {
                
                DataRow row = projectedRow.Row;
                
                view.RowFilter = "RecordNumber = " + row["gift_id"];

                if (view.Count == 0)
                {
                    // Record number not included
                    DataRow newRow = reportData.NewRow();
                    newRow["RecordNumber"] = row["gift_id"].ToString();
                    newRow["Donor"] = row["record_name"].ToString();

                    reportData.Rows.Add(newRow);
                }

                // Add value (and gift aid) to record number row
                AddAmountToDonor(view[0].Row, (decimal)row["trans_amount"], row["trans_fund"].ToString(),
                    (decimal)row["gift_aid_value"]);
            }

            // Set columns
            if (reportData.Columns.Contains("Total Gift Aid"))
            {
                reportData.Columns["Total Gift Aid"].SetOrdinal(reportData.Columns.Count - 1);
                reportData.Columns["Total Donations"].SetOrdinal(reportData.Columns.Count - 1);
            }
            

            // Set data source
            dataGridView1.DataSource = reportData;
        }

        private void AddAmountToDonor(DataRow donorRow, decimal amount, string fund, decimal tax)
        {
            AddToColumn(donorRow, fundNames[fund], amount);

            // Add totals
            AddToColumn(donorRow, "Total Donations", amount);
            AddToColumn(donorRow, "Total Gift Aid", tax);
        }

        private void AddToColumn(DataRow row, string field, decimal amount)
        {
            // Add fund column if it doesn't exist already
            if (!reportData.Columns.Contains(field))
            {
                reportData.Columns.Add(field, typeof(decimal));
            }

            decimal fundValue = 0;
            if (row[field] != DBNull.Value)
            {
                fundValue = (decimal)row[field];
            }
            fundValue += amount;
            row[field] = fundValue;
        }

        #endregion Constructors

        #region Methods (1)

        // Private Methods (1) 

        private void cmdExport_Click(object sender, EventArgs e)
        {
            Renlabex.Reports.Data.CsvExport export = new Renlabex.Reports.Data.CsvExport();

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add((dataGridView1.DataSource as DataTable).Copy());

            export.Export(dataSet);

            System.Diagnostics.Process.Start(export.FilePath);
        }

        #endregion Methods
    }
}
