using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.IncomeRecording
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Shows the outcome of a standing order reconciliation for a bank: each statement line in
	/// tblReconcileResults with the result it got (Success, Not Found, Multiple Entry, Error).
	/// </summary>
	public class frmAutomaticRenconcileReport : Form
	{
		public frmAutomaticRenconcileReport(string bankID)
		{
			Text = "Reconciliation Results - " + DataManager.ReturnValue("SELECT account_name FROM tblBank WHERE bank_id = " + long.Parse(bankID));
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			ClientSize = new Size(560, 400);
			DataGridView grid = new DataGridView();
			grid.SetBounds(12, 12, 536, 336);
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.DataSource = DataManager.Query("SELECT statement_date AS [Date], reconcile_name AS [Name], statement_amount AS [Amount], reconcile_result AS [Result] FROM tblReconcileResults ORDER BY reconcile_result, statement_date");
			Button cmdClose = new Button();
			cmdClose.Text = "&Close";
			cmdClose.DialogResult = DialogResult.OK;
			cmdClose.SetBounds(468, 360, 80, 28);
			cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.Add(grid);
			Controls.Add(cmdClose);
			AcceptButton = CancelButton = cmdClose;
		}
	}
}
