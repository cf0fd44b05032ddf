/*
 * Shows the chosen ledger as a title label with a Change... link that swaps the label for a ledger
 * combo tree. Setting IncomeType picks a database setting by income type and applies that
 * setting's ledger, or Ledger.RecordedGiving when there is none. Setting LedgerID pushes the value
 * into the combo and refreshes the title. A node picked in the combo comes back through
 * ledgerId_NodeSelected, which raises changedByMe so the setter refreshes only the title.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Accounts.Controls
{
    public class SecurityControlledLedgerChoiceComboTree : UserControl
    {
        IncomeType incomeType;
        private LedgerChoiceComboTree ledgerId;
        private System.Windows.Forms.Label lblLedgerTitle;
        private System.Windows.Forms.LinkLabel lnkChange;
        /// <summary>
        /// True only while ledgerId_NodeSelected runs. It marks the LedgerID assignment as coming
        /// from the combo itself, so the value is not written back into it.
        /// </summary>
        bool changedByMe = false;
        bool editing = false;

        public SecurityControlledLedgerChoiceComboTree()
        {
            InitializeComponent();

            ledgerId.Visible = false;
            lblLedgerTitle.Text = "";
            
            // This runs the IncomeType setter, so a connected control picks its default ledger
            // during construction.
            this.IncomeType = IncomeType.Envelope;

            ledgerId.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(ledgerId_NodeSelected);
        }

        void ledgerId_NodeSelected(TreeNode node)
        {
            this.changedByMe = true;
            this.LedgerID = ledgerId.LedgerID;
            this.changedByMe = false;
        }

        public IncomeType IncomeType
        {
            get
            {
                return incomeType;
            }
            set
            {
                this.incomeType = value;

                if (!Renlabex.Omega.Core.Managers.Connected) return; // This crashes without this

                string myledgerId = "0";

                string defaultLedgerSetting = "defaultLedgerEnvelope";
                // CashAndCheque and DirectPayment get their own setting names; Envelope and any
                // other value keep "defaultLedgerEnvelope".
                switch (incomeType)
                {
                    case IncomeType.CashAndCheque:
                        defaultLedgerSetting = "defaultLedgerCashAndCheque";
                        break;
                    case IncomeType.DirectPayment:
                        defaultLedgerSetting = "defaultLedgerDirectPayment";
                        break;
                }

                string defaultledger = Renlabex.Omega.Core.SettingManager.ReturnDbSetting(defaultLedgerSetting, "0");
                // Null, empty and "0" all mean no default is configured. For example, a setting of
                // "17" selects ledger "17", while "0" falls through to RecordedGiving.
                if (!String.IsNullOrEmpty(defaultledger) && defaultledger != "0")
                {
                    myledgerId = defaultledger;
                }

                if (myledgerId != "0")
                {
                    this.LedgerID = myledgerId;
                }
                else
                {
                    // If assigning RecordedGiving throws ArgumentOutOfRangeException, the
                    // exception is swallowed, so setting the income type itself does not fail.
                    try
                    {
                        this.LedgerID = Ledger.RecordedGiving;
                    }
                    catch (ArgumentOutOfRangeException) { }
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string LedgerID
        {
            get
            {
                // Reads from the combo rather than the label, and does not check the connection.
                return ledgerId.LedgerID;
            }
            set
            {
                if (!Renlabex.Omega.Core.Managers.Connected) return; // This crashes without this

                // The setter skips the write-back when changedByMe is set, because the combo
                // already holds the value.
                if (!changedByMe)
                {
                    // When someone explicitly tells us what to set the ledger to, do it
                    ledgerId.LedgerID = value;
                }

                // The title is refreshed on both paths, including changes made through the combo.
                lblLedgerTitle.Text = Ledger.GetLedgerTitle(value);
            }
        }

        public LedgerChoiceComboTree.LedgerChoiceTypes LedgerTypes
        {
            get
            {
                return ledgerId.LedgerTypes;
            }
            set
            {
                ledgerId.LedgerTypes = value;
            }
        }

        /// <summary>
        /// When true, only the combo is visible; when false, the label and link show and the combo
        /// is hidden.
        /// </summary>
        bool Editing
        {
            get
            {
                return editing;
            }
            set
            {
                editing = value;

                if (value)
                {
                    ledgerId.Visible = true;
                    lnkChange.Visible = false;
                    lblLedgerTitle.Visible = false;
                }
                else
                {
                    ledgerId.Visible = false;
                    lnkChange.Visible = true;
                    lblLedgerTitle.Visible = true;
                }
            }
        }

        private void lnkChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click on the link flips between the two layouts.
            Editing = !editing;
        }

        #region Component Designer generated code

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
            this.lblLedgerTitle = new System.Windows.Forms.Label();
            this.lnkChange = new System.Windows.Forms.LinkLabel();
            this.ledgerId = new LedgerChoiceComboTree();
            this.SuspendLayout();
            // 
            // lblLedgerTitle
            // 
            this.lblLedgerTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLedgerTitle.Location = new System.Drawing.Point(2, 3);
            this.lblLedgerTitle.Name = "lblLedgerTitle";
            this.lblLedgerTitle.Size = new System.Drawing.Size(232, 21);
            this.lblLedgerTitle.TabIndex = 1;
            this.lblLedgerTitle.Text = "label1";
            // 
            // lnkChange
            // 
            this.lnkChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkChange.AutoSize = true;
            this.lnkChange.Location = new System.Drawing.Point(242, 6);
            this.lnkChange.Name = "lnkChange";
            this.lnkChange.Size = new System.Drawing.Size(53, 13);
            this.lnkChange.TabIndex = 2;
            this.lnkChange.TabStop = true;
            this.lnkChange.Text = "Change...";
            this.lnkChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkChange_LinkClicked);
            // 
            // ledgerId
            // 
            this.ledgerId.AllowCategorySelection = false;
            this.ledgerId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ledgerId.BackColor = System.Drawing.SystemColors.Window;
            this.ledgerId.LedgerID = "";
            this.ledgerId.LedgerTypes = LedgerChoiceComboTree.LedgerChoiceTypes.All;
            this.ledgerId.Location = new System.Drawing.Point(0, 0);
            this.ledgerId.MaximumSize = new System.Drawing.Size(10000, 21);
            this.ledgerId.Name = "ledgerId";
            this.ledgerId.SelectedNode = null;
            this.ledgerId.SelectedValue = "";
            this.ledgerId.SelectNullTags = true;
            this.ledgerId.Size = new System.Drawing.Size(295, 21);
            this.ledgerId.TabIndex = 0;
            // 
            // SecurityControlledLedgerChoiceComboTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkChange);
            this.Controls.Add(this.lblLedgerTitle);
            this.Controls.Add(this.ledgerId);
            this.Name = "SecurityControlledLedgerChoiceComboTree";
            this.Size = new System.Drawing.Size(298, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
