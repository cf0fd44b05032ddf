/*
 * Hosts an IncomeReportCriteria control in a fixed OK/Cancel dialog. The caller assigns
 * SelectedIncomeCriteria before showing it and reads the same property back after OK. Both
 * directions pass straight through to the hosted control.
 */
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.IncomeRecording.Reports
{
	/// <summary>
	/// Dialog around IncomeReportCriteria: the caller sets the criteria, and reads them back after
	/// OK.
	/// </summary>
	public class frmAdvancedCriteria : Form
	{
		/// <summary>
		/// The embedded control holds the selection; the form itself stores no copy of the
		/// criteria.
		/// </summary>
		private IncomeReportCriteria incomeReportCriteria1 = new IncomeReportCriteria();

		public frmAdvancedCriteria()
		{
			Text = "Advanced Criteria";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(450, 270);
			// Leaves an 8-pixel margin and ends at 223, clear of the button row at 232.
			incomeReportCriteria1.SetBounds(8, 8, 434, 215);
			Button cmdOK = new Button();
			cmdOK.Text = "&OK";
			cmdOK.DialogResult = DialogResult.OK;
			cmdOK.SetBounds(274, 232, 80, 28);
			Button cmdCancel = new Button();
			cmdCancel.Text = "&Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.SetBounds(362, 232, 80, 28);
			Controls.AddRange(new Control[] { incomeReportCriteria1, cmdOK, cmdCancel });
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
		}

		public SelectedIncomeCriteria SelectedIncomeCriteria
		{
			get { return incomeReportCriteria1.SelectedIncomeCriteria; }
			set { incomeReportCriteria1.SelectedIncomeCriteria = value; }
		}
	}
}
