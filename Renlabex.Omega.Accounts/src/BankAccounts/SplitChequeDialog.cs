/*
 * Lets the user divide a fixed total across several nominal/fund lines, each shown as a SplitInput
 * row stacked 35 pixels apart in pnlSplits. Setting Splits builds the rows through LayoutControls,
 * and a trailing entry row (newSplitInput) always holds whatever amount is still unallocated.
 * Every row raises SplitsUpdated into one handler. That handler either opens a new entry row once
 * the current one gets a non-zero amount, or recalculates the entry row's remainder when any other
 * row changes. OK accepts only when the rows add up to the total to two decimals and every
 * non-zero line is complete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlabex;
using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.BankAccounts
{
    public partial class SplitChequeDialog : OmegaBaseForm
    {
        /// <summary>
        /// The same list object passed to the Splits setter, so rows that LayoutControls adds to it
        /// also appear in the caller's list.
        /// </summary>
        List<SplitInfo> splits = null;

        /// <summary>
        /// The trailing entry row; its amount is kept as the remainder of the total.
        /// </summary>
        SplitInput newSplitInput = null;
        

        /// <summary>
        /// The total passed to the constructor, restored onto the single remaining row by Remove
        /// Splits.
        /// </summary>
        double target = 0;

        /// <summary>
        /// Panel-relative y position for the next row, advanced by 35 per row.
        /// </summary>
        int top = 0;

        /// <summary>
        /// Set while the handler rewrites the entry row, so any update event that rewrite raises is
        /// ignored.
        /// </summary>
        bool dontProcessUpdates = false;

        #region Constructors and initialisation
        
        public SplitChequeDialog(double totalAmount)
        {
            
            InitializeComponent();

            target = totalAmount;
            totalAmount_ctl.Text = totalAmount.ToString();

            lblTotalSplit.Text = "Total Split So Far: " + totalAmount.ToString();
        }

        /// <summary>
        /// The description of the item that is being split
        /// </summary>
        public string Title
        {
            set
            {
                screenPanel1.ScreenName = "Split " + value;
            }
        }


          /// <summary>
        /// Access to the user-entered splits
        /// </summary>
        public List<SplitInfo> Splits
        {
            get
            {
                List<SplitInfo> result = new List<SplitInfo>();

                foreach (SplitInput input in pnlSplits.Controls)
                {
                    // A line is returned only if its amount is non-zero, it has a nominal, and it
                    // has a fund or funds do not apply to it.
                    if (input.SplitInfo.Amount != 0 && 
                        (!String.IsNullOrEmpty(input.SplitInfo.FundID) || !input.FundApplicable) &&
                        !string.IsNullOrEmpty(input.SplitInfo.LedgerID))
                       result.Add(input.SplitInfo);
                }

                return result;
            }
            set
            {
                // A null value leaves the current rows untouched.
                if (value == null) return;

                this.splits = value;
                // Remove Splits reads pnlSplits.Controls[0], so this setter must have run before
                // that link is used.
                LayoutControls();
            }
        }

        #endregion // Constructors and initialisation


         #region Methods

        private void LayoutControls()
        {
            pnlSplits.Controls.Clear();
            top = 0;

            if (newSplitInput != null)
            {
                // A filled-in entry row is laid out as an ordinary row. The same control is then
                // reused below as the entry row, with a fresh remainder.
                if (newSplitInput.SplitInfo.Amount != 0)
                {
                    splits.Add(newSplitInput.SplitInfo);
                }
            }

            double total = 0;
            foreach(SplitInfo info in splits)
            {
                SplitInput splitInput = new SplitInput();
                splitInput.SplitInfo = info;

                // Top is in scrolled client coordinates, so the scroll offset is subtracted to
                // place the row at its logical position.
                splitInput.Top = top - pnlSplits.VerticalScroll.Value;
                top += 35;

                splitInput.SplitsUpdated -= new EventHandler(splitInput_SplitsUpdated);
                splitInput.SplitsUpdated += new EventHandler(splitInput_SplitsUpdated);

                pnlSplits.Controls.Add(splitInput);

                total += info.Amount;
            }

            if (newSplitInput == null)
            {
                // There must always be at least one entry box
                newSplitInput = new SplitInput();
                newSplitInput.Top = top;

                SplitInfo newInfo = new SplitInfo();
                // With a total of 100 and existing rows of 30 and 20, the entry row starts at 50.
                newInfo.Amount = totalAmount_ctl.NumberAsDouble - total;
                newSplitInput.SplitInfo = newInfo;

                newSplitInput.SplitsUpdated += new EventHandler(splitInput_SplitsUpdated);

                pnlSplits.Controls.Add(newSplitInput);
                top += 35;
            }
            else
            {
                SplitInfo newInfo = new SplitInfo();
                newInfo.Amount = totalAmount_ctl.NumberAsDouble - total;
                // Keeps the nominal and fund already chosen on the entry row.
                newInfo.FundID = newSplitInput.SplitInfo.FundID;
                newInfo.LedgerID = newSplitInput.SplitInfo.LedgerID;

                newSplitInput.SplitInfo = newInfo;

                newSplitInput.Top = top - pnlSplits.VerticalScroll.Value;
                pnlSplits.Controls.Add(newSplitInput);
                top += 35;
            }
            
            
        }

        #endregion // Methods



        #region Properties

        /// <summary>
        /// Sums every row, including the entry row.
        /// </summary>
        public double GetTotalUsed()
        {
            double total = 0;

            foreach (SplitInput input in pnlSplits.Controls)
            {
                total += input.SplitInfo.Amount;
            }

            return total;
        }

        #endregion // Properties
        
        private void splitInput_SplitsUpdated(object sender, EventArgs e)
        {
            if (dontProcessUpdates) return;

            // The entry row's first non-zero amount turns it into a normal row and adds a new
            // entry row below. That new row holds total minus everything used, so it is 0 when the
            // split is already complete.
            if (newSplitInput == sender)
            {
                if (newSplitInput.SplitInfo.Amount != 0)
                {
                    newSplitInput = new SplitInput();
                    newSplitInput.Top = top - pnlSplits.VerticalScroll.Value;

                    SplitInfo newInfo = new SplitInfo();
                    newInfo.Amount = totalAmount_ctl.NumberAsDouble - GetTotalUsed();
                    newSplitInput.SplitInfo = newInfo;

                    newSplitInput.SplitsUpdated += new EventHandler(splitInput_SplitsUpdated);

                    pnlSplits.Controls.Add(newSplitInput);
                    top += 35;
                }
                
            }
            else
            {
                
                dontProcessUpdates = true;

                SplitInfo newInfo = new SplitInfo();
                SplitInfo userSplit = newSplitInput.SplitInfo;
                // The entry row's own amount is left out of the sum. For example, with a total of
                // 100 and rows 40 and 20 plus an entry row of 50, used is 110; 110 - 50 = 60, so
                // the entry row becomes 40.
                newInfo.Amount = totalAmount_ctl.NumberAsDouble - (GetTotalUsed() - userSplit.Amount);
                newInfo.FundID = userSplit.FundID;
                newInfo.LedgerID = userSplit.LedgerID;
                newSplitInput.SplitInfo = newInfo;

                dontProcessUpdates = false;
            }

            lblTotalSplit.Text = "Total Split So Far: " + GetTotalUsed();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Both sides are rounded to two decimals so floating-point noise in the sums does not
            // cause a mismatch.
            if (Math.Round(totalAmount_ctl.NumberAsDouble, 2) != Math.Round(GetTotalUsed(), 2))
            {
                Renlabex.Controls.Prompt.Alert("You have not split the expense correctly. Please check the values you have entered", "Omega Accounts");
            }
            else
            {
                foreach (SplitInput input in pnlSplits.Controls)
                {
                    // Only lines with a non-zero amount need a nominal, and a fund where one
                    // applies.
                    if (((input.SplitInfo.FundID == "" && input.FundApplicable) || input.SplitInfo.LedgerID == "") && input.SplitInfo.Amount != 0)
                    {
                        Renlabex.Controls.Prompt.Alert("One or more of the splits does not have a fund or nominal specified. Please correct this before saving", "Omega Accounts");

                        return;
                    }
                }

                
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void lblRemoveSplits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (pnlSplits.Controls.Count > 1)
            {
                int count = pnlSplits.Controls.Count;
                // Removing index 1 repeatedly leaves only the first row in place.
                for (int i = 0; i < count - 1; i++)
                {
                    pnlSplits.Controls.RemoveAt(1);
                }

                pnlSplits.VerticalScroll.Value = 0;
            }
            
            // This assumes at least one row exists, which LayoutControls guarantees.
            SplitInput firstLine = pnlSplits.Controls[0] as SplitInput;

            SplitInfo newInfo = new SplitInfo();
            SplitInfo firstLineSplits = firstLine.SplitInfo;
            // The remaining row takes the whole original total and keeps its nominal and fund.
            newInfo.Amount = target;
            newInfo.FundID = firstLineSplits.FundID;
            newInfo.LedgerID = firstLineSplits.LedgerID;
            firstLine.SplitInfo = newInfo;

            // That row becomes the entry row, and the next row would go at 35.
            newSplitInput = firstLine;

            top = 35;

            // The usual OK checks run, so the dialog closes only if this single line has a nominal
            // and, where needed, a fund.
            cmdOK_Click(sender, new EventArgs());

        }

    }

}
