/*
 * Edits one fund record. The constructor loads the fund when given an id. LoadDetails queries
 * tblFund by a numeric id and fills the form from the row. It binds the type list to fund types
 * above 1 and offers existing categories as autocomplete. Save requires a type, copies the
 * controls back into the row, overwrites fund_type from the combo, saves, refreshes the "funds"
 * module and closes.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Accounts.Properties;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
    public class EditFund : Renlabex.Omega.Accounts.Controls.EditForm
    {
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.ComboBox fund_type;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox fund_category;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox fund_name;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmbCancel;
        private System.Windows.Forms.Button cmbSave;
        private Renlabex.Omega.Core.Table tblFund;
        private string fundID;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.fund_type = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.fund_category = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fund_name = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbCancel = new System.Windows.Forms.Button();
            this.cmbSave = new System.Windows.Forms.Button();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.ScreenName = "Edit Fund";
            this.screenPanel1.Size = new System.Drawing.Size(299, 194);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmbCancel);
            this.pnlButtonBar.Controls.Add(this.cmbSave);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 194);
            this.pnlButtonBar.Size = new System.Drawing.Size(299, 50);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.fund_type);
            this.groupBoxArea1.Controls.Add(this.label5);
            this.groupBoxArea1.Controls.Add(this.fund_category);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.fund_name);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(1, 37);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(296, 154);
            this.groupBoxArea1.TabIndex = 7;
            this.groupBoxArea1.Title = "Fund Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // fund_type
            // 
            this.fund_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fund_type.FormattingEnabled = true;
            this.fund_type.Location = new System.Drawing.Point(108, 93);
            this.fund_type.Name = "fund_type";
            this.fund_type.Size = new System.Drawing.Size(149, 21);
            this.fund_type.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Fund Type";
            // 
            // fund_category
            // 
            this.fund_category.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.fund_category.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.fund_category.BackColor = System.Drawing.SystemColors.Window;
            this.fund_category.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fund_category.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fund_category.Location = new System.Drawing.Point(108, 67);
            this.fund_category.Name = "fund_category";
            this.fund_category.Size = new System.Drawing.Size(149, 20);
            this.fund_category.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Fund Category";
            // 
            // fund_name
            // 
            this.fund_name.BackColor = System.Drawing.SystemColors.Window;
            this.fund_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fund_name.ForeColor = System.Drawing.SystemColors.WindowText;
            this.fund_name.Location = new System.Drawing.Point(108, 41);
            this.fund_name.Name = "fund_name";
            this.fund_name.Size = new System.Drawing.Size(149, 20);
            this.fund_name.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Fund Name";
            // 
            // cmbCancel
            // 
            this.cmbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmbCancel.Image = global::Renlabex.Omega.Accounts.Properties.Resources.delete_16_plain;
            this.cmbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new System.Drawing.Point(199, 10);
            this.cmbCancel.Name = "cmbCancel";
            this.cmbCancel.Size = new System.Drawing.Size(88, 28);
            this.cmbCancel.TabIndex = 10;
            this.cmbCancel.Text = "   &Cancel";
            this.cmbCancel.UseVisualStyleBackColor = true;
            // 
            // cmbSave
            // 
            this.cmbSave.Image = global::Renlabex.Omega.Accounts.Properties.Resources.check_16_plain;
            this.cmbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbSave.Location = new System.Drawing.Point(105, 10);
            this.cmbSave.Name = "cmbSave";
            this.cmbSave.Size = new System.Drawing.Size(88, 28);
            this.cmbSave.TabIndex = 11;
            this.cmbSave.Text = "   &Save";
            this.cmbSave.UseVisualStyleBackColor = true;
            this.cmbSave.Click += new System.EventHandler(this.cmbSave_Click);
            // 
            // EditFund
            // 
            this.AcceptButton = this.cmbSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmbCancel;
            this.ClientSize = new System.Drawing.Size(299, 244);
            this.Name = "EditFund";
            this.Text = "Edit Fund";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public EditFund(string fundID)
        {
            InitializeComponent();

            this.fundID = fundID;

            // A null or empty id skips loading, so the fields stay blank and tblFund is never
            // assigned.
            if (!String.IsNullOrEmpty(fundID))
            {
                LoadDetails(fundID);
            }
        }

        public override void LoadDetails(string fundID)
        {
            tblFund = Renlabex.Omega.Core.Managers.RelationshipManager.Tables["tblFund"];
            // The id is trimmed and parsed as an integer with the invariant culture before it goes
            // into the filter, so only a number reaches the query text. For example, " 42 "
            // becomes "fund_id = 42", while non-numeric text throws FormatException.
            long numericFundID = long.Parse(fundID.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            tblFund.Query("fund_id = " + numericFundID.ToString(CultureInfo.InvariantCulture));
            tblFund.PopulateControlData(this);
            
            // populates the fund type list box
            DataTable fundTypeTable = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT fund_type, fund_type_name FROM tblFundType WHERE fund_type > 1");
            fund_type.DisplayMember = "fund_type_name";
            fund_type.ValueMember = "fund_type";
            // The data source is assigned after DisplayMember and ValueMember, so the list binds
            // using those columns.
            fund_type.DataSource = fundTypeTable;

            string type = "0";
            // A database null in fund_type converts to an empty string here.
            type = this.tblFund.CurrentRow["fund_type"].ToString();
            // A stored type such as "3" is selected as is, while "0" or empty falls back to type
            // 2.
            if (type != "0" && type != String.Empty) fund_type.SelectedValue = type; else fund_type.SelectedValue = 2;

            // populates the fund_category list
            DataTable dataTable = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT fund_category FROM tblFund GROUP BY fund_category ORDER BY fund_category");
            AutoCompleteStringCollection autocomplete = new AutoCompleteStringCollection();
            // GROUP BY yields each category once, in sorted order.
            foreach (DataRow r in dataTable.Rows)
            {
                autocomplete.Add(r[0].ToString());
            }
            fund_category.AutoCompleteCustomSource = autocomplete;
        }

        private void cmbSave_Click(object sender, EventArgs e)
        {
            // With nothing selected, the user is alerted and the form stays open unsaved.
            if (fund_type.SelectedValue == null)
            {
                Renlabex.Controls.Prompt.Alert("Sorry you must select a fund type", "Fund Type");
            }
            else
            {
                this.tblFund.GatherControlData(this);
                // This runs after GatherControlData, so the combo's selected value is what gets
                // saved as the fund type.
                this.tblFund.CurrentRow["fund_type"] = fund_type.SelectedValue.ToString();
                this.tblFund.Save();
                // Other views of the funds module are refreshed before the form closes.
                Renlabex.Omega.Core.Managers.ModuleManager.RefreshData("funds");
                this.Close();
            }
        }
    }
}
