/*
 * Filter panel for financial transaction reports, covering batch number, fund, an optional
 * transaction date range and gift aid claim status with an optional claim number. The constructor
 * loads funds and gift aid claim numbers from the database into combo data sources and adds
 * sentinel rows around them. SelectQuery and ReportQuery read the same controls and build the same
 * AND-joined condition. One uses table column names and 1/0 flags; the other uses report column
 * names and 'Yes'/'No'. The Set methods restore a saved filter, and the hidden fundString text box
 * carries a comma-separated custom fund list between the selection dialog and query building.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


using Renlabex.Controls;
using Renlabex.Reports.Controls;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.FilterControls
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Summary description for ctlFilterFinancial.
    /// </summary>
    public class FilterFinancial : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkTransactionDate;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox cmbFund;
        private System.Windows.Forms.TextBox txtBatchNo;
        private System.Windows.Forms.ComboBox cmbClaimNo;
        private System.Windows.Forms.Label lblIn;
        private System.Windows.Forms.ComboBox ClaimStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdSelectFunds;
        private System.Windows.Forms.TextBox fundString;
        private DateRangeSetting dateRange;


        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FilterFinancial()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Load Funds
            try
            {
                // The fund and claim loads share one try block. If any step throws, loading stops
                // at that point, the exception is discarded, and the combos not yet bound keep no
                // data source.
                DataTable dtFunds = DataManager.Query("SELECT fund_id, fund_name FROM tblFund ORDER BY fund_name");
                // Columns added by name alone hold strings, so SelectedValue later reads as text
                // such as "0" or "12". The query code compares those strings against the
                // sentinels.
                DataTable newTable = new DataTable();
                newTable.Columns.Add("fund_id");
                newTable.Columns.Add("fund_name");


                // Sentinel 0 comes first and means all funds. Both query properties add no fund
                // condition when the selected value is "0".
                DataRow newRow = newTable.NewRow();
                newRow["fund_id"] = 0;
                newRow["fund_name"] = "All Funds";
                newTable.Rows.Add(newRow);
                foreach (DataRow row in dtFunds.Rows)
                {
                    newTable.ImportRow(row);
                }

                // Sentinel -1 comes last and means a custom list. The queries then read
                // fundString, and cmbFund_SelectedValueChanged shows the "..." button.
                newRow = newTable.NewRow();
                newRow["fund_id"] = -1;
                newRow["fund_name"] = "Custom Selection";
                newTable.Rows.Add(newRow);

                // DisplayMember and ValueMember are set before DataSource, so the binding uses
                // these columns from the start.
                cmbFund.DisplayMember = "fund_name";
                cmbFund.ValueMember = "fund_id";
                cmbFund.DataSource = newTable;

                DataTable datatable = new DataTable();
                datatable.Columns.Add("key");
                datatable.Columns.Add("value");

                // Key 0 means any claim, and the queries skip the claim-number condition for it.
                newRow = datatable.NewRow();
                newRow["key"] = 0;
                newRow["value"] = "Any Claim";
                datatable.Rows.Add(newRow);

                // Claim numbers are listed highest first. For example, report number 12 becomes
                // key "12" with the text "Claim #12".
                DataTable dt = DataManager.Query("SELECT gift_aid_report_no FROM tblGiftAidReport ORDER BY gift_aid_report_no DESC");
                foreach (DataRow rw in dt.Rows)
                {
                    newRow = datatable.NewRow();
                    newRow["key"] = rw["gift_aid_report_no"].ToString();
                    newRow["value"] = "Claim #" + rw["gift_aid_report_no"].ToString();
                    datatable.Rows.Add(newRow);
                }



                cmbClaimNo.DisplayMember = "value";
                cmbClaimNo.ValueMember = "key";
                cmbClaimNo.DataSource = datatable;

                Service.SelectItemInCombo(cmbClaimNo, "0");
            }
            catch (Exception)
            {

            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

        }

        /// <summary>
        /// True when the claim status text starts with "unclaimed", ignoring case. That holds for
        /// all three Unclaimed options and fails for "Claimed" and "Claimed or Unclaimed".
        /// </summary>
        public bool NeedsGiftAided
        {
            get
            {
                if (ClaimStatus.Text.ToLower().IndexOf("unclaimed") == 0) return true;
                else return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBatchNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkTransactionDate = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbClaimNo = new System.Windows.Forms.ComboBox();
            this.lblIn = new System.Windows.Forms.Label();
            this.ClaimStatus = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmdSelectFunds = new System.Windows.Forms.Button();
            this.cmbFund = new System.Windows.Forms.ComboBox();
            this.fundString = new System.Windows.Forms.TextBox();
            this.dateRange = new Renlabex.Omega.Controls.DateRangeSetting();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBatchNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Batch Details";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "(Leave blank to ignore)";
            // 
            // txtBatchNo
            // 
            this.txtBatchNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBatchNo.Location = new System.Drawing.Point(96, 32);
            this.txtBatchNo.Name = "txtBatchNo";
            this.txtBatchNo.TabIndex = 1;
            this.txtBatchNo.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Batch No";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateRange);
            this.groupBox2.Controls.Add(this.chkTransactionDate);
            this.groupBox2.Location = new System.Drawing.Point(8, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(440, 80);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Transaction Date Options";
            // 
            // chkTransactionDate
            // 
            this.chkTransactionDate.Location = new System.Drawing.Point(8, 16);
            this.chkTransactionDate.Name = "chkTransactionDate";
            this.chkTransactionDate.TabIndex = 2;
            this.chkTransactionDate.Text = "Filter by date";
            this.chkTransactionDate.CheckedChanged += new System.EventHandler(this.chkTransactionDate_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbClaimNo);
            this.groupBox4.Controls.Add(this.lblIn);
            this.groupBox4.Controls.Add(this.ClaimStatus);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(8, 192);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(440, 56);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Gift Aid Status:";
            // 
            // cmbClaimNo
            // 
            this.cmbClaimNo.Location = new System.Drawing.Point(280, 24);
            this.cmbClaimNo.Name = "cmbClaimNo";
            this.cmbClaimNo.Size = new System.Drawing.Size(152, 21);
            this.cmbClaimNo.TabIndex = 6;
            this.cmbClaimNo.Visible = false;
            // 
            // lblIn
            // 
            this.lblIn.Location = new System.Drawing.Point(256, 24);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(32, 23);
            this.lblIn.TabIndex = 7;
            this.lblIn.Text = "in";
            this.lblIn.Visible = false;
            // 
            // ClaimStatus
            // 
            this.ClaimStatus.Items.AddRange(new object[] {
            "Claimed or Unclaimed",
            "Claimed",
            "Unclaimed (Eligible)",
            "Unclaimed (Ineligible)",
            "Unclaimed (Both)"});
            this.ClaimStatus.Location = new System.Drawing.Point(136, 24);
            this.ClaimStatus.Name = "ClaimStatus";
            this.ClaimStatus.Size = new System.Drawing.Size(112, 21);
            this.ClaimStatus.TabIndex = 5;
            this.ClaimStatus.Text = "Claimed or Unclaimed";
            this.ClaimStatus.SelectedIndexChanged += new System.EventHandler(this.ClaimStatus_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 23);
            this.label4.TabIndex = 4;
            this.label4.Text = "Where transactions are";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmdSelectFunds);
            this.groupBox5.Controls.Add(this.cmbFund);
            this.groupBox5.Location = new System.Drawing.Point(232, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(216, 56);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Fund:";
            // 
            // cmdSelectFunds
            // 
            this.cmdSelectFunds.Location = new System.Drawing.Point(176, 24);
            this.cmdSelectFunds.Name = "cmdSelectFunds";
            this.cmdSelectFunds.Size = new System.Drawing.Size(40, 23);
            this.cmdSelectFunds.TabIndex = 1;
            this.cmdSelectFunds.Text = "...";
            this.cmdSelectFunds.Visible = false;
            this.cmdSelectFunds.Click += new System.EventHandler(this.cmdSelectFunds_Click);
            // 
            // cmbFund
            // 
            this.cmbFund.Location = new System.Drawing.Point(8, 24);
            this.cmbFund.Name = "cmbFund";
            this.cmbFund.Size = new System.Drawing.Size(168, 21);
            this.cmbFund.TabIndex = 0;
            this.cmbFund.SelectedValueChanged += new System.EventHandler(this.cmbFund_SelectedValueChanged);
            // 
            // fundString
            // 
            this.fundString.Location = new System.Drawing.Point(328, 224);
            this.fundString.Name = "fundString";
            this.fundString.TabIndex = 5;
            this.fundString.Text = "";
            this.fundString.Visible = false;
            // 
            // dateRange
            // 
            this.dateRange.Location = new System.Drawing.Point(8, 40);
            this.dateRange.Name = "dateRange";
            this.dateRange.Size = new System.Drawing.Size(424, 32);
            this.dateRange.TabIndex = 3;
            this.dateRange.Visible = false;
            // 
            // ctlFilterFinancial
            // 
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.fundString);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ctlFilterFinancial";
            this.Size = new System.Drawing.Size(456, 248);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Provides selection SQL for core query engine
        /// </summary>
        public string SelectQuery
        {
            get
            {
                // Each clause ends in " AND " and the trailing five characters are cut at the end.
                // For example, batch 7 with fund 3 gives "trans_batch = 7 AND trans_fund = 3 AND
                // ", which trims to "trans_batch = 7 AND trans_fund = 3". With no clauses the
                // result is an empty string.
                string sql = "";

                int batchNo = 0;

                // Blank, non-numeric or overflowing text leaves batchNo at 0. Zero or negative
                // numbers add no batch clause.
                try
                {
                    batchNo = int.Parse(txtBatchNo.Text);
                }
                catch (Exception)
                {}

                if (batchNo > 0)
                {
                    sql += "trans_batch = " + batchNo + " AND ";
                }

                // Only the default option is compared ignoring case. The other branches need an
                // exact text match, so typed text that matches none of the items adds no gift aid
                // clause.
                if (this.ClaimStatus.Text.ToLower() != "claimed or unclaimed")
                {
                    if (ClaimStatus.Text == "Claimed") 
                    {
                        sql += "trans_gift_aid_reported = 1 AND ";

                        // The claim number is read only under "Claimed"; key "0" adds nothing.
                        if (this.cmbClaimNo.SelectedValue.ToString() != "0")
                        {
                            sql += "gift_aid_report_no = " + cmbClaimNo.SelectedValue.ToString() + " AND ";
                        }
                    }
                    // Eligible means not yet reported, claimable, gift aided, and a transaction
                    // date inside the declaration period. The start date is inclusive, and the end
                    // date is either exclusive or null, meaning open-ended.
                    if (this.ClaimStatus.Text == "Unclaimed (Eligible)")
                        sql += "trans_gift_aid_reported = 0 AND trans_claimable = 1 AND gift_aid_giftaided = 1 AND gift_aid_start_date <= trans_date AND ( gift_aid_end_date IS NULL OR gift_aid_end_date > trans_date ) AND ";

                    // Under SQL null rules, "gift_aid_end_date <= trans_date" is never true for a
                    // null end date. An open-ended declaration therefore counts as ineligible only
                    // through one of the other conditions.
                    if (this.ClaimStatus.Text == "Unclaimed (Ineligible)")
                        sql += "trans_gift_aid_reported = 0 AND (trans_claimable != 1 OR gift_aid_giftaided != 1 OR gift_aid_start_date > trans_date OR gift_aid_end_date <= trans_date ) AND ";

                    if (this.ClaimStatus.Text == "Unclaimed (Both)")
                        sql += "trans_gift_aid_reported = 0 AND ";
                }

                // Value "0" adds no fund clause, "-1" builds an OR list from fundString, and any
                // other value is used as a single fund id.
                if (cmbFund.SelectedValue.ToString() != "0")
                {
                    if (cmbFund.SelectedValue.ToString() != "-1")
                        sql += "trans_fund = " + cmbFund.SelectedValue.ToString() + " AND ";
                    else
                    {
                        string list = "";
                        // Entries that do not parse as integers are dropped. For example, "3, 5,x"
                        // gives "trans_fund = 3 OR trans_fund = 5 OR ", which is trimmed by four
                        // characters and wrapped in parentheses. If nothing parses, no fund clause
                        // is added.
                        string[] funds = fundString.Text.Split(new Char[] { ',' });
                        foreach (string fundid in funds)
                        {
                            int fundNo;
                            if (int.TryParse(fundid.Trim(), out fundNo))
                                list += "trans_fund = " + fundNo + " OR ";
                        }
                        if (list.Length > 0)
                        {
                            sql += "(" + list.Substring(0, list.Length - 4) + ") AND ";
                        }
                    }
                }

                // Both date bounds are inclusive. The values are formatted by
                // DataManager.ReturnValueAsString as DateTime literals.
                if (chkTransactionDate.Checked)
                {
                    DateRangeSetting setting = this.dateRange;

                        sql += "trans_date >= " + DataManager.ReturnValueAsString(setting.StartDate, SqlType.DateTime) + " AND ";
                        sql += "trans_date <= " + DataManager.ReturnValueAsString(setting.EndDate, SqlType.DateTime) + " AND ";
                }

                if (sql.Length > 0) sql = sql.Substring(0, sql.Length - 5); //Remove final " AND"

                return sql;
            }
        }

        /// <summary>
        /// Provides selection SQL for core query engine
        /// </summary>
        public string ReportQuery
        {
            // Follows SelectQuery clause for clause, with the same sentinels and trimming. It
            // differs only in using report column names and 'Yes'/'No' text in place of 1/0 flags.
            get
            {
                string sql = "";

                int batchNo = 0;

                try
                {
                    batchNo = int.Parse(txtBatchNo.Text);
                }
                catch (Exception)
                { }

                if (batchNo > 0)
                {
                    sql += "Batch = " + batchNo + " AND ";
                }

                if (this.ClaimStatus.Text.ToLower() != "claimed or unclaimed")
                {
                    if (ClaimStatus.Text == "Claimed")
                    {
                        sql += "GiftAidReported = 'Yes' AND ";

                        if (this.cmbClaimNo.SelectedValue.ToString() != "0")
                        {
                            sql += "GiftAidClaimNumber = " + cmbClaimNo.SelectedValue.ToString() + " AND ";
                        }
                    }
                    // This is the same eligibility test as in SelectQuery, written against the
                    // report's Date and GiftAid columns.
                    if (this.ClaimStatus.Text == "Unclaimed (Eligible)")
                        sql += "GiftAidReported = 'No' AND Claimable = 'Yes' AND GiftAided = 'Yes' AND GiftAidStartDate <= Date AND ( GiftAidEndDate > Date OR GiftAidEndDate IS NULL ) AND ";

                    if (this.ClaimStatus.Text == "Unclaimed (Ineligible)")
                        sql += "GiftAidReported = 'No' AND (Claimable = 'No' OR GiftAided = 'No' OR GiftAidStartDate > Date OR GiftAidEndDate <= Date) AND ";

                    if (this.ClaimStatus.Text == "Unclaimed (Both)")
                        sql += "GiftAidReported = 'No' AND ";
                }

                if (cmbFund.SelectedValue.ToString() != "0")
                {
                    if (cmbFund.SelectedValue.ToString() != "-1")
                        sql += "FundID = " + cmbFund.SelectedValue.ToString() + " AND ";
                    else
                    {
                        string list = "";
                        string[] funds = fundString.Text.Split(new Char[] { ',' });
                        foreach (string fundid in funds)
                        {
                            int fundNo;
                            if (int.TryParse(fundid.Trim(), out fundNo))
                                list += "FundID = " + fundNo + " OR ";
                        }
                        if (list.Length > 0)
                        {
                            sql += "(" + list.Substring(0, list.Length - 4) + ") AND ";
                        }
                    }
                }

                if (chkTransactionDate.Checked)
                {
                    DateRangeSetting setting = this.dateRange;

                    sql += "Date >= " + DataManager.ReturnValueAsString(setting.StartDate, SqlType.DateTime) + " AND ";
                    sql += "Date <= " + DataManager.ReturnValueAsString(setting.EndDate, SqlType.DateTime) + " AND ";
                }

                if (sql.Length > 0) sql = sql.Substring(0, sql.Length - 5); //Remove final " AND"

                return sql;
            }
        }

        /// <summary>
        /// The claim-number combo and its "in" label appear only for "Claimed". A value chosen
        /// there stays when hidden, but the queries ignore it under any other status.
        /// </summary>
        private void ClaimStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ClaimStatus.Text == "Claimed")
            {
                this.cmbClaimNo.Visible = true;
                this.lblIn.Visible = true;
            }
            else
            {
                this.cmbClaimNo.Visible = false;
                this.lblIn.Visible = false;
            }
        }

        /// <summary>
        /// A value containing ":" selects the custom-selection entry and puts the text after the
        /// first colon into fundString. For example, "-1:3,5" gives the fund list "3,5". Text
        /// before the colon, and any part after a second colon, is not used.
        /// </summary>
        public void SetFund(string fundId)
        {
            if (fundId.IndexOf(":") > -1)
            {
                string[] funds = fundId.Split(new Char[] { ':' });
                Service.SelectItemInCombo(cmbFund, "-1");
                fundString.Text = funds[1];
            }
            else
            {
                Service.SelectItemInCombo(cmbFund, fundId);
            }
        }

        public bool GetFilterByDate()
        {
            return chkTransactionDate.Checked;
        }

        /// <summary>
        /// Null clears the date filter. Otherwise the checkbox is ticked and the range is applied,
        /// and ticking it also makes the range visible through chkTransactionDate_CheckedChanged.
        /// </summary>
        public void SetFilterByDate(DateRangeValues dateRangeValues)
        {
            if (dateRangeValues == null)
                chkTransactionDate.Checked = false;
            else
            {
                chkTransactionDate.Checked = true;
                dateRange.SetSettingValue(dateRangeValues);
            }
        }

        /// <summary>
        /// The status passed in is matched against the claim keys, such as "0" for any claim or a
        /// report number.
        /// </summary>
        public void SetClaimNumber(string status)
        {
            Service.SelectItemInCombo(cmbClaimNo, status);
        }

        public void SetClaimStatus(string status)
        {
            Service.SelectItemInCombo(ClaimStatus, status);
        }

        /// <summary>
        /// The dialog opens with the current list, and its FundString is copied back after
        /// ShowDialog returns, however the dialog was closed.
        /// </summary>
        private void cmdSelectFunds_Click(object sender, System.EventArgs e)
        {
            frmSelectFunds fundProp = new frmSelectFunds(fundString.Text);
            fundProp.ShowDialog();
            fundString.Text = fundProp.FundString;
        }

        private void cmbFund_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Returns early while no value is selected, before the string comparison.
            if (cmbFund.SelectedValue == null) return;
            if (cmbFund.SelectedValue.ToString() == "-1")
                cmdSelectFunds.Visible = true;
            else
                cmdSelectFunds.Visible = false;
        }

        /// <summary>
        /// The range control is shown only while filtering by date. Both query properties read it
        /// only when the box is checked.
        /// </summary>
        private void chkTransactionDate_CheckedChanged(object sender, System.EventArgs e)
        {
            dateRange.Visible = chkTransactionDate.Checked;
        }

    }
}
