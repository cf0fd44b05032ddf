/*
 * Lets a user enter one split of a transaction (a ledger, a fund, an amount and notes) and reads
 * or writes all four together as a SplitInfo. A change to the amount text raises SplitsUpdated
 * only when that text is a valid number. Choosing a ledger shows or hides the fund combo according
 * to the ledger's type, and FundApplicable reports that state. The constructor builds the child
 * controls in InitializeComponent, and every other member relies on that having run.
 */
namespace Renlabex.Omega.Accounts.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// A user control allowing to record a split transaction amount.
    /// </summary>
    public class SplitInput : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing delegate for SplitsUpdated; it is null while no handler is attached.
        /// </summary>
        private System.EventHandler splitsUpdated;
        private FundComboList   fundId;
        private Renlabex.Controls.NumericTextBox txtAmount;
        private LedgerChoiceComboTree ledgerId;
        private TextBox txtNotes;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitInput"/> class.
        /// </summary>
        public SplitInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the split info encapsulated by the instance.
        /// </summary>
        public SplitInfo SplitInfo
        {
            get
            {
                // A new SplitInfo is built on each read, so changing the returned object does not
                // touch the controls.
                SplitInfo info = new SplitInfo();
                info.Amount = this.txtAmount.NumberAsDouble;
                // The ledger is read from the combo's selected value as text, while the setter
                // writes it through the LedgerID property.
                info.LedgerID = this.ledgerId.SelectedValue.ToString();
                info.FundID = this.fundId.FundID;
                info.Notes = this.txtNotes.Text;
                return info;
            } 
            set {
                this.fundId.FundID = value.FundID;
                this.ledgerId.LedgerID = value.LedgerID;
                // Setting Text fires txtAmount_TextChanged, so assigning a split can itself raise
                // SplitsUpdated; an amount of 12.5 is written as "12.5".
                this.txtAmount.Text = value.Amount.ToString();
                this.txtNotes.Text = value.Notes;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the fund combo is applicable for the split.
        /// </summary>
        public bool FundApplicable
        {
            // Mirrors the fund combo's visibility, which ledgerId_NodeSelected sets.
            get { return this.fundId.Visible; }
        }

        /// <summary>
        /// Occurs when the splits for the transaction have been changed.
        /// </summary>
        [Browsable(true), Description("Occurs when the splits for the transaction have been changed.")]
        public event System.EventHandler SplitsUpdated
        {
            // Synchronized makes adding and removing handlers lock on the instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                splitsUpdated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                splitsUpdated -= value;
            }
        }

        private void txtAmount_TextChanged(object sender, System.EventArgs e)
        {
            // Text such as "abc" raises nothing, so listeners only hear of amounts that parse.
            if (this.txtAmount.IsValidNumber)
            {
                if (splitsUpdated != null)
                {
                    splitsUpdated(this, e);
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl
        /// and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtAmount = new Renlabex.Controls.NumericTextBox();
            this.ledgerId = new LedgerChoiceComboTree();
            this.fundId = new FundComboList();
            this.txtNotes = new TextBox();
            this.SuspendLayout();
            // 
            // txtAmount
            // 
            this.txtAmount.AllowDecimalValues = true;
            this.txtAmount.Location = new System.Drawing.Point(400, 3);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(62, 20);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.Text = "0.00";
            this.txtAmount.TreatBlankAsZero = false;
            this.txtAmount.TextChanged += new EventHandler(this.txtAmount_TextChanged);
            // 
            // ledgerId
            // 
            this.ledgerId.AllowCategorySelection = false;
            this.ledgerId.BackColor = System.Drawing.SystemColors.Window;
            this.ledgerId.IncludeArchived = false;
            this.ledgerId.LedgerID = "";
            this.ledgerId.LedgerTypes = LedgerChoiceComboTree.LedgerChoiceTypes.All;
            this.ledgerId.Location = new System.Drawing.Point(3, 3);
            this.ledgerId.MaximumSize = new System.Drawing.Size(10000, 21);
            this.ledgerId.Name = "ledgerId";
            this.ledgerId.SelectedNode = null;
            this.ledgerId.SelectedValue = "";
            this.ledgerId.SelectNullTags = true;
            this.ledgerId.Size = new System.Drawing.Size(231, 21);
            this.ledgerId.TabIndex = 1;
            this.ledgerId.NodeSelected += new Renlabex.Controls.ComboTree.NodeSelectedHandler(this.ledgerId_NodeSelected);
            // 
            // fundId
            // 
            this.fundId.BackColor = System.Drawing.SystemColors.Window;
            this.fundId.FundID = "";
            this.fundId.Location = new System.Drawing.Point(240, 3);
            this.fundId.MaximumSize = new System.Drawing.Size(10000, 21);
            this.fundId.Name = "fundId";
            this.fundId.SelectedItem = null;
            this.fundId.SelectedValue = "";
            this.fundId.Size = new System.Drawing.Size(154, 21);
            this.fundId.TabIndex = 0;

            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.txtNotes.Location = new System.Drawing.Point(466, 3);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(148, 20);
            this.txtNotes.TabIndex = 3;
            
            // 
            // SplitInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(txtNotes);
            this.Controls.Add(this.ledgerId);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.fundId);
            this.Name = "SplitInput";
            this.Size = new System.Drawing.Size(617, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ledgerId_NodeSelected(TreeNode node)
        {
                // With no ledger id selected, the fund combo keeps its current visibility.
                if (!String.IsNullOrEmpty(this.ledgerId.LedgerID))
                {
                    string ledgerType = Omega.Accounts.Tools.Ledger.GetLedgerType(this.ledgerId.LedgerID);
                    // The fund combo is shown only for ledger types "1" and "2"; any other type
                    // hides it.
                    this.fundId.Visible = (ledgerType == "1") || (ledgerType == "2");
                }
        }

    }
}
