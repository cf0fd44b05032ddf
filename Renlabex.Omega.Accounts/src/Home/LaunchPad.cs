/*
 * Shows the accounts home as five buttons, each with a description label to its right. Every click
 * hands the chosen area to the shared AccountsContainer.MainInstance to open. AddButton places
 * each pair and moves the running y down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Accounts.Home
{
    /// <summary>
    /// The accounts home once setup is complete: one button for each area of the module, opened in
    /// the accounts container.
    /// </summary>
    public class LaunchPad : UserControl
    {
        public LaunchPad()
        {
            int y = 10;
            // "&&" shows a single ampersand, because a lone & in a button's text marks a mnemonic
            // key.
            AddButton("Income && Expense", "Funds, transfers and income recorded against them.", delegate { Renlabex.Omega.Controls.AccountsContainer.MainInstance.IncomeExpense(); }, ref y);
            AddButton("Nominals", "The nominal accounts, journals and the year end.", delegate { Renlabex.Omega.Controls.AccountsContainer.MainInstance.Ledgers(); }, ref y);
            AddButton("Bank Accounts", "Payments, lodgements and bank reconciliation.", delegate { Renlabex.Omega.Controls.AccountsContainer.MainInstance.Banks(); }, ref y);
            AddButton("Bills && Suppliers", "Suppliers, their bills and payments.", delegate { Renlabex.Omega.Controls.AccountsContainer.MainInstance.Suppliers(); }, ref y);
            AddButton("Financial Reports", "Trial balance, statements and analyses.", delegate { Renlabex.Omega.Controls.AccountsContainer.MainInstance.LoadScreen(new Reports.Reports()); }, ref y);
        }

        /// <summary>
        /// y is passed by reference and grows by 40 per call, so the five buttons sit at 10, 50,
        /// 90, 130 and 170.
        /// </summary>
        private void AddButton(string text, string description, EventHandler click, ref int y)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(10, y, 160, 30);
            button.ForeColor = SystemColors.ControlText;
            button.BackColor = SystemColors.Control;
            button.Click += click;
            Label label = new Label();
            label.Text = description;
            // The label starts 8 px lower than its 30 px button so the text sits level with the
            // button's middle.
            label.SetBounds(180, y + 8, 400, 20);
            Controls.Add(button);
            Controls.Add(label);
            y += 40;
        }
    }
}
