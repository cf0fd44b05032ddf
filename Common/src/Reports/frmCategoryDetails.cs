/*
 * Collects a report category name in a small OK/Cancel dialog. The parameterless constructor
 * builds the layout, and the id constructor chains to it and then prefills the text box from
 * tblReportCategories. Nothing is written to the database here; the caller reads CategoryName
 * after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Asks for a report category's name; the caller checks and saves it. With an id the dialog
	/// starts from that category's current name.
	/// </summary>
	public class frmCategoryDetails : Form
	{
		private TextBox txtName = new TextBox();

		public frmCategoryDetails()
		{
			Text = "Report Category";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(320, 92);
			Label lbl = new Label();
			lbl.Text = "Category Name";
			lbl.SetBounds(12, 15, 90, 18);
			txtName.SetBounds(106, 12, 202, 21);
			Button cmdOK = new Button();
			cmdOK.Text = "&OK";
			cmdOK.DialogResult = DialogResult.OK;
			cmdOK.SetBounds(140, 52, 80, 28);
			Button cmdCancel = new Button();
			cmdCancel.Text = "&Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.SetBounds(228, 52, 80, 28);
			Controls.AddRange(new Control[] { lbl, txtName, cmdOK, cmdCancel });
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
		}

		/// <summary>
		/// The id must parse as a whole number, or long.Parse throws before any query runs.
		/// </summary>
		public frmCategoryDetails(string id) : this()
		{
			txtName.Text = DataManager.ReturnValue("SELECT category_name FROM tblReportCategories WHERE report_category_id = " + long.Parse(id)).ToString();
		}

		public string CategoryName
		{
			// Returns the raw, untrimmed text whichever button closed the dialog.
			get { return txtName.Text; }
		}
	}
}
