/*
 * Builds a help window entirely in code. A read-only multiline text box fills the window, and a
 * Close button sits along the bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Output.Layout
{
	/// <summary>
	/// Explains how a listing is laid out.
	/// </summary>
	public class frmLayoutHelp : Form
	{
		public frmLayoutHelp()
		{
			Text = "Listing Layout Help";
			ClientSize = new Size(420, 260);
			TextBox text = new TextBox();
			text.Multiline = true;
			text.ReadOnly = true;
			text.Dock = DockStyle.Fill;
			text.Text = "A listing prints one line for each row of the report.\r\n\r\n" +
				"Group by: choose a field to split the listing into groups, one for each value of the field. " +
				"Each group can have a heading made of fields, and a group can hold another group.\r\n\r\n" +
				"Columns: choose the fields printed on each line and drag the edges of the column headings " +
				"to set their widths on the page.\r\n\r\n" +
				"Totals: choose number fields to total at the end of each group, and tick Show count to print " +
				"the number of rows in each group.";
			Button cmdClose = new Button();
			cmdClose.Text = "Close";
			cmdClose.Dock = DockStyle.Bottom;
			// The button's OK result closes the form when it is shown with ShowDialog. Setting it
			// as CancelButton lets Escape close it too.
			cmdClose.DialogResult = DialogResult.OK;
			// The fill box is added before the bottom-docked button, so the button claims its
			// strip first and the text fills what is left instead of lying under it.
			Controls.Add(text);
			Controls.Add(cmdClose);
			CancelButton = cmdClose;
		}
	}
}
