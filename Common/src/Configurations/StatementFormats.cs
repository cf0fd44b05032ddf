/*
 * Lists the statement formats from tblStatement. It opens frmStatement to create or edit a format,
 * and it deletes the selected format after a Yes/No prompt. A create or edit that the dialog
 * confirms with OK goes through StatementsChanged, and so does each delete, so the list and the
 * shared statement types data are refreshed together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Configuration tool for the bank statement formats (tblStatement) that Reconcile Standing
	/// Orders imports: which column of a statement CSV holds the date, the amount and the payer.
	/// </summary>
	public class StatementFormats : Controls.ConfigurationTool
	{
		private ListBox lstStatements = new ListBox();

		public StatementFormats()
		{
			Name = "StatementFormats";
			Title = "Statement Formats";
			Description = "Set up the bank statement formats used to reconcile standing orders.";
			Priority = 75;
			SecurityCode = "Finance\\Income Recording\\Setup";
			Size = new Size(448, 266);

			lstStatements.Name = "lstStatements";
			lstStatements.SetBounds(3, 9, 285, 254);
			lstStatements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// The list shows each name, while SelectedValue gives the statement_id that edit and
			// delete use.
			lstStatements.DisplayMember = "statement_name";
			lstStatements.ValueMember = "statement_id";
			Controls.Add(lstStatements);
			// The buttons are 34 apart: each is 28 high, which leaves a 6 pixel gap.
			AddButton("cmdAddStatement", "Create &Format...", 9, cmdAddStatement_Click);
			AddButton("cmdEditStatement", "&Edit Format...", 43, cmdEditStatement_Click);
			AddButton("cmdDeleteStatement", "&Delete Format...", 77, cmdDeleteStatement_Click);

			Load += new EventHandler(StatementFormats_Load);
		}

		/// <summary>
		/// The entry in the Options list, with its icon (the list draws text beside the icon).
		/// </summary>
		public override Renlabex.Controls.IconList.SmallIconListItem SmallIconListItem
		{
			get
			{
				Renlabex.Controls.IconList.SmallIconListItem item = base.SmallIconListItem;
				item.Image = Properties.Resources.document_text_plain_24;
				return item;
			}
		}

		private void AddButton(string name, string text, int top, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			// x = 294 places the buttons 6 pixels to the right of the list, which ends at 3 + 285
			// = 288. The buttons anchor right and the list stretches, so the buttons stay beside
			// the list as the tool widens.
			button.SetBounds(294, top, 151, 28);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Click += click;
			Controls.Add(button);
		}

		void StatementFormats_Load(object sender, EventArgs e)
		{
			LoadStatements();
		}

		void LoadStatements()
		{
			// Each load binds a freshly queried DataTable sorted by name.
			lstStatements.DataSource = DataManager.Query("SELECT * FROM tblStatement ORDER BY statement_name");
		}

		/// <summary>
		/// Reloads the list and the formats offered by Reconcile Standing Orders.
		/// </summary>
		void StatementsChanged()
		{
			LoadStatements();
			ModuleManager.RefreshData("statementTypes");
		}

		private void cmdAddStatement_Click(object sender, EventArgs e)
		{
			// If the dialog is cancelled, the list is left as it is.
			if (new frmStatement().ShowDialog() == DialogResult.OK) StatementsChanged();
		}

		private void cmdEditStatement_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and SelectedValue would then have no
			// id to pass on.
			if (lstStatements.SelectedIndex == -1)
				Prompt.Alert("Sorry, you must select a statement format from the list to continue.", "Edit Format");
			else if (new frmStatement(lstStatements.SelectedValue.ToString()).ShowDialog() == DialogResult.OK)
				StatementsChanged();
		}

		private void cmdDeleteStatement_Click(object sender, EventArgs e)
		{
			if (lstStatements.SelectedIndex == -1)
				Prompt.Alert("Sorry, you must select a statement format from the list to continue.", "Delete Format");
			else if (Prompt.YesNo("Are you sure you wish to delete this statement format?", "Delete Format") == DialogResult.Yes)
			{
				// The id is parsed as a long before it is put into the statement, so a value that
				// isn't a number throws before anything is executed.
				DataManager.Execute("DELETE FROM tblStatement WHERE statement_id = " + long.Parse(lstStatements.SelectedValue.ToString()));
				StatementsChanged();
			}
		}
	}
}
