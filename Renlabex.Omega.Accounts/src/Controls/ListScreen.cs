using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Accounts.Controls
{
    /// <summary>
    /// An accounts screen made of a list and a row of buttons above it.
    /// </summary>
    public class ListScreen : OmegaAccountsLibrary.Controls.AccountsBase
    {
        protected DataGridView list = DialogLayout.Grid();
        private FlowLayoutPanel buttons = new FlowLayoutPanel();

        public ListScreen(string title)
        {
            Label heading = new Label();
            heading.Text = title;
            heading.UseMnemonic = false;
            heading.Dock = DockStyle.Top;
            heading.Height = 28;
            heading.Font = new System.Drawing.Font(Font.FontFamily, 14f);
            buttons.Dock = DockStyle.Top;
            buttons.Height = 34;
            Controls.Add(list);
            Controls.Add(buttons);
            Controls.Add(heading);
        }

        protected void AddButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.ForeColor = System.Drawing.SystemColors.ControlText;
            button.BackColor = System.Drawing.SystemColors.Control;
            button.Click += click;
            buttons.Controls.Add(button);
        }

        /// <summary>
        /// The field of the selected row, or "" after telling the user to choose a row first.
        /// </summary>
        protected string SelectedOrAlert(string field, string what)
        {
            string value = DialogLayout.Selected(list, field);
            if (value == "") Renlabex.Controls.Prompt.Alert("Sorry, you must first select " + what + " in the list.", "Nothing Selected");
            return value;
        }
    }
}
