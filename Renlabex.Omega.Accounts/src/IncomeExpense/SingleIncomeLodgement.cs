/*
 * A one-row entry control for a single income lodgement, with fields for amount, fund, nominal
 * ledger, donor record and notes. Callers read each field back through properties. The constructor
 * preselects the fund named 'General Fund' and connects the donor box to the general record
 * search. AmountChanged is raised each time focus leaves the amount box, so a parent can re-total
 * after each edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Accounts.IncomeExpense
{
	using static Renlabex.Omega.Core.Managers;
    public class SingleIncomeLodgement : UserControl
    {
        /// <summary>
        /// The designer limits this picker to income ledgers (LedgerChoiceTypes.IncomeOnly).
        /// </summary>
        private LedgerChoiceComboTree Nominal;
        private FundComboList Fund;
        private Renlabex.Controls.NumericTextBox SingleAmount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private RecordSearchBox recordId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox notes;
        private System.ComponentModel.IContainer components = null;

        public SingleIncomeLodgement()
        {
            this.InitializeComponent();

            // If the lookup throws, or returns null so that ToString throws, the exception is
            // swallowed and Fund keeps the empty FundID the designer gave it.
            try
            {
                object r = Renlabex.Omega.Core.Managers.DataManager.ReturnValue("SELECT fund_id FROM tblFund WHERE fund_name = 'General Fund'");
                string f = r.ToString();

                if (!string.IsNullOrEmpty(f))
                    this.Fund.FundID = f;
            }
            catch (Exception)
            { }

            // The donor box has no search until it is assigned here; the designer leaves
            // RecordSearch null.
            this.recordId.RecordSearch = new RecordSearch(ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch"));
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SingleAmount = new Renlabex.Controls.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.recordId = new Renlabex.Omega.Controls.RecordSearchBox();
            this.label4 = new System.Windows.Forms.Label();
            this.notes = new System.Windows.Forms.TextBox();
            this.Fund = new Renlabex.Omega.Accounts.Controls.FundComboList();
            this.Nominal = new Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree();
            this.SuspendLayout();
            // 
            // SingleAmount
            // 
            this.SingleAmount.AllowDecimalValues = true;
            this.SingleAmount.Location = new System.Drawing.Point(3, 4);
            this.SingleAmount.Name = "SingleAmount";
            this.SingleAmount.Size = new System.Drawing.Size(59, 20);
            this.SingleAmount.TabIndex = 2;
            this.SingleAmount.Text = "0.00";
            this.SingleAmount.TreatBlankAsZero = false;
            this.SingleAmount.Leave += new System.EventHandler(this.SingleAmount_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(196, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(456, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Donor:";
            // 
            // recordId
            // 
            this.recordId.Location = new System.Drawing.Point(48, 29);
            this.recordId.Name = "recordId";
            this.recordId.RecordDisplay = null;
            this.recordId.RecordID = null;
            this.recordId.RecordName = null;
            this.recordId.RecordSearch = null;
            this.recordId.Size = new System.Drawing.Size(162, 20);
            this.recordId.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(213, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Notes:";
            // 
            // notes
            // 
            this.notes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.notes.Location = new System.Drawing.Point(258, 29);
            this.notes.Name = "notes";
            this.notes.Size = new System.Drawing.Size(209, 20);
            this.notes.TabIndex = 7;
            // 
            // Fund
            // 
            this.Fund.BackColor = System.Drawing.SystemColors.Window;
            this.Fund.FundID = "";
            this.Fund.Location = new System.Drawing.Point(68, 3);
            this.Fund.MaximumSize = new System.Drawing.Size(10000, 21);
            this.Fund.Name = "Fund";
            this.Fund.SelectedItem = null;
            this.Fund.SelectedValue = "";
            this.Fund.Size = new System.Drawing.Size(124, 21);
            this.Fund.TabIndex = 1;
            // 
            // Nominal
            // 
            this.Nominal.AllowCategorySelection = false;
            this.Nominal.BackColor = System.Drawing.SystemColors.Window;
            this.Nominal.IncludeArchived = false;
            this.Nominal.LedgerID = "";
            this.Nominal.LedgerTypes = Renlabex.Omega.Accounts.Controls.LedgerChoiceComboTree.LedgerChoiceTypes.IncomeOnly;
            this.Nominal.Location = new System.Drawing.Point(216, 2);
            this.Nominal.MaximumSize = new System.Drawing.Size(10000, 21);
            this.Nominal.Name = "Nominal";
            this.Nominal.SelectedNode = null;
            this.Nominal.SelectedValue = "";
            this.Nominal.SelectNullTags = true;
            this.Nominal.Size = new System.Drawing.Size(234, 21);
            this.Nominal.TabIndex = 0;
            // 
            // SingleIncomeLodgement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.notes);
            this.Controls.Add(this.recordId);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SingleAmount);
            this.Controls.Add(this.Fund);
            this.Controls.Add(this.Nominal);
            this.Name = "SingleIncomeLodgement";
            this.Size = new System.Drawing.Size(471, 55);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        public string Notes
        {
            get { return this.notes.Text; }
        }

        public string RecordID
        {
            get { return this.recordId.RecordID; }
        }

        public string FundID
        {
            get { return this.Fund.FundID; }
        }

        public string NominalID
        {
            get { return Nominal.SelectedValue; }
            set { Nominal.SelectedValue = value; }
        }

        public double Amount
        {
            get { return SingleAmount.NumberAsDouble; }
            // The value is written with the current culture's ToString, and the getter reads it
            // back as a number through NumberAsDouble.
            set { SingleAmount.Text = value.ToString(); }
        }

        public event EventHandler AmountChanged;
        /// <summary>
        /// The event fires on Leave, not on every keystroke. Its sender is the amount text box, not
        /// this control.
        /// </summary>
        private void SingleAmount_Leave(object sender, EventArgs e)
        {
            if (AmountChanged != null)
                AmountChanged(sender, new EventArgs());
        }
    }
}
