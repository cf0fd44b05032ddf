/*
 * Draws one setup checklist row at fixed positions, with the two buttons anchored to the right
 * edge. Clicks on Configure and Complete are passed on as its own events, leaving the work to the
 * handlers. The link shows only when it has text and something to open. Clicking it opens
 * ReviewAllDialog if set, otherwise a new SetupItemEdit on ItemTable with EditForm, then raises
 * EditButtonClicked once that dialog closes. Complete disables both buttons and is copied to
 * CheckItem, including one assigned later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Home
{
    /// <summary>
    /// One row of the starter checklist: icon, title, description and a summary of what has been
    /// set up (ItemData), a link to review the items (ReviewAllDialog, or the list of tbl+ItemTable
    /// edited with EditForm), and the configure and mark-complete buttons. Completing the row ticks
    /// its CheckItem and retires the buttons.
    /// </summary>
    public class SetupItem : UserControl
    {
        private PictureBox picIcon = new PictureBox();
        private Label lblTitle = new Label();
        private Label lblDescription = new Label();
        private Label lblItemData = new Label();
        private LinkLabel lnkEdit = new LinkLabel();
        private Button cmdConfigure = new Button();
        private Button cmdComplete = new Button();
        /// <summary>
        /// Kept here as well as on CheckItem so a CheckItem assigned afterwards picks up the
        /// current state.
        /// </summary>
        private bool complete = false;
        /// <summary>
        /// Starts true to match lblItemData, which is visible by default.
        /// </summary>
        private bool hasItems = true;
        private string itemTable = "";
        private ChecklistItem checkItem;

        public event EventHandler ConfigureButtonClicked;
        public event EventHandler CompleteButtonClicked;
        public event EventHandler EditButtonClicked;

        public SetupItem()
        {
            picIcon.SetBounds(4, 4, 32, 32);
            picIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            lblTitle.SetBounds(42, 2, 200, 16);
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            lblDescription.SetBounds(42, 18, 260, 16);
            lblItemData.SetBounds(42, 34, 260, 16);
            lnkEdit.SetBounds(305, 34, 100, 16);
            lnkEdit.Text = "View / Edit";
            lnkEdit.LinkColor = Color.White;
            // The positions are taken from the control's width at construction, and the Top|Right
            // anchors then keep the buttons 180 and 90 px from the right edge as the row is
            // resized.
            cmdConfigure.SetBounds(Width - 180, 12, 85, 26);
            cmdComplete.SetBounds(Width - 90, 12, 85, 26);
            cmdConfigure.Anchor = cmdComplete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdConfigure.ForeColor = cmdComplete.ForeColor = SystemColors.ControlText;
            cmdConfigure.BackColor = cmdComplete.BackColor = SystemColors.Control;
            cmdConfigure.Text = "Configure";
            cmdComplete.Text = "Complete";
            // Each handler list is checked for null, so a click with no subscriber does nothing.
            cmdConfigure.Click += delegate { if (ConfigureButtonClicked != null) ConfigureButtonClicked(this, System.EventArgs.Empty); };
            cmdComplete.Click += delegate { if (CompleteButtonClicked != null) CompleteButtonClicked(this, System.EventArgs.Empty); };
            lnkEdit.LinkClicked += lnkEdit_LinkClicked;
            Controls.AddRange(new Control[] { picIcon, lblTitle, lblDescription, lblItemData, lnkEdit, cmdConfigure, cmdComplete });
            // The link starts hidden: it has text, but there is no dialog and itemTable is still
            // "".
            UpdateLink();
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        public Image Icon
        {
            get { return picIcon.Image; }
            set { picIcon.Image = value; }
        }

        public string ConfigureButtonText
        {
            get { return cmdConfigure.Text; }
            set { cmdConfigure.Text = value; }
        }

        /// <summary>
        /// Whether the row shows a summary of its items.
        /// </summary>
        public bool HasItems
        {
            get { return hasItems; }
            // Hiding the summary leaves ItemData stored; it is simply not shown.
            set { hasItems = value; lblItemData.Visible = value; }
        }

        public string ItemData
        {
            get { return lblItemData.Text; }
            set { lblItemData.Text = value; }
        }

        /// <summary>
        /// The lookup table reviewed by the link, without its "tbl" prefix (e.g. "Fund").
        /// </summary>
        public string ItemTable
        {
            get { return itemTable; }
            // Null is stored as "" so UpdateLink's comparison stays valid. Setting "Fund" with the
            // default link text makes the link visible.
            set { itemTable = value ?? ""; UpdateLink(); }
        }

        /// <summary>
        /// The link's text; empty hides the link.
        /// </summary>
        public string LinkLabeltext
        {
            get { return lnkEdit.Text; }
            // Clearing the text hides the link even when a dialog or table is set.
            set { lnkEdit.Text = value ?? ""; UpdateLink(); }
        }

        /// <summary>
        /// Used only when ReviewAllDialog is null, and passed to the SetupItemEdit built on each
        /// click.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EditForm EditForm { get; set; }

        private Form reviewAllDialog;
        [System.ComponentModel.Browsable(false)]
        public Form ReviewAllDialog
        {
            get { return reviewAllDialog; }
            // Setting it back to null makes the link fall back to ItemTable, or hides it if that
            // is "".
            set { reviewAllDialog = value; UpdateLink(); }
        }

        public ChecklistItem CheckItem
        {
            get { return checkItem; }
            // A null CheckItem is allowed; Complete then changes only this row.
            set { checkItem = value; if (checkItem != null) checkItem.Complete = complete; }
        }

        public bool Complete
        {
            get { return complete; }
            set
            {
                complete = value;
                // Both buttons are disabled while complete, and setting false enables them again.
                cmdConfigure.Enabled = !value;
                cmdComplete.Enabled = !value;
                if (checkItem != null) checkItem.Complete = value;
            }
        }

        private void UpdateLink()
        {
            // Example: with text "View / Edit", no dialog and ItemTable "", the link is hidden.
            // Setting ItemTable to "Fund" shows it.
            lnkEdit.Visible = lnkEdit.Text != "" && (reviewAllDialog != null || itemTable != "");
        }

        private void lnkEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ShowDialog blocks, so EditButtonClicked fires only after the dialog closes, whatever
            // its result. The same ReviewAllDialog instance is shown on each click.
            if (reviewAllDialog != null)
                reviewAllDialog.ShowDialog();
            else
                new SetupItemEdit(itemTable, EditForm).ShowDialog();
            if (EditButtonClicked != null) EditButtonClicked(this, System.EventArgs.Empty);
        }
    }
}
