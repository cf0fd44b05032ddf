/*
 * Presents a panel of report buttons whose click handlers each open a modal dialog for one report.
 * Most handlers just construct and show a form, but the trial balance handler builds its report in
 * place. It asks for a date, loads ledger balances as at that date, and moves each non-zero
 * balance into a Debit or Credit column. It then lays out a list with summed totals and shows the
 * result in a print preview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Formatting;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.Objects.Triggers;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using OmegaAccountsLibrary.Controls;

namespace Renlabex.Omega.Accounts.Reports
{
	public partial class Reports : AccountsBase
	{
		public Reports()
		{
			// InitializeComponent creates the buttons and attaches each Click to a handler below,
			// so renaming a handler means changing the designer file as well.
			InitializeComponent();
		}

		public string TopicID
		{
			get { return "Reports"; }
		}

		private void cmdStatement_Click(object sender, EventArgs e)
		{
			var l_frmSofa = new frmSofa();
			l_frmSofa.ShowDialog();
		}

		private void cmdTrialBalance_Click(object sender, EventArgs e)
		{
			var l_dialog = new frmTrialBalance();

			// Any result other than OK, including closing the dialog, ends the handler before any
			// ledger data is loaded.
			bool l_result = (l_dialog.ShowDialog() == DialogResult.OK);

			if (!l_result)
				return;

			DateTime l_reportdate = l_dialog.ReportDate;

			DataTable dt = Renlabex.Omega.Accounts.Tools.Ledger.LedgerDataAtPointInTime(l_reportdate);

			// This name must match the TableName given to the list and each of its columns below,
			// because that is how they find this table in the page's DataSet.
			dt.TableName = "Ledger";

			dt.Columns.Add("Credit", typeof (double));
			dt.Columns.Add("Debit", typeof (double));

			////Split each balance into a credit or a debit, dropping zero balances

			var l_delist = new List<DataRow>();

			foreach (DataRow l_dr in dt.Rows)
			{
				double l_bal = 0d;

				// A value that fails to parse, such as the empty string from a null field, leaves
				// l_bal at 0, so the row is dropped just like a true zero balance.
				double.TryParse(l_dr["ledger_balance"].ToString(), out l_bal);

				if (l_bal == 0)
				{
					// Rows are collected here and removed after the loop, because removing them
					// from dt.Rows during the foreach would change the collection while it is
					// being enumerated.
					l_delist.Add(l_dr);
					continue;
				}


				// Both branches store a negative number or zero, and the formatter's
				// ConvertNegativeToPositive prints it as positive. A balance of -250 stores Credit
				// -250 and prints 250.00, while 1200.5 stores Debit -1200.5 and prints 1,200.50.
				// The 0 written to the other column is hidden because DisplayWhenZero is false.
				if (l_bal < 0)
				{
					l_dr["Credit"] = l_bal;
					l_dr["Debit"] = 0;
				}
				else
				{
					l_dr["Credit"] = 0;
					l_dr["Debit"] = -l_bal;
				}
			}

			foreach (DataRow l_rem in l_delist)
				dt.Rows.Remove(l_rem);

			////Report definition
			var l_format = new FormatNumber();
			l_format.DecimalPlaces = 2;
			l_format.ThousandsSeperator = ",";
			l_format.DisplayWhenZero = false;
			l_format.ConvertNegativeToPositive = true;

			var l_report = new OmegaReportDocument();
			l_report.Title = "Trial Balance";
			l_report.SubHeading = SettingManager.ReturnDbSetting("RegTo", "");

			l_report.FilterText = "Up to " + l_dialog.ReportDate.ToLongDateString();

			ReportPage l_page = l_report.ReportPages[0];

			l_page.Detail.Y = 160;

			var l_list = new ListObject();
			l_list.X = 60;
			l_list.Y = 0;
			// With X at 60, subtracting 120 from the page width leaves a 60-unit margin on each
			// side.
			l_list.Width = l_page.PageSize.Width - 120;
			l_list.TableName = "Ledger";
			l_list.ShowColumnsEveryTime = true;
			l_list.ShowColumnHeadings = true;
			l_list.UnderlineColumnHeadings = true;
			l_list.TopPadding = 30;

			l_page.Detail.Objects.Add(l_list);

			////Ledger code column
			LabelObject l_lab;
			// Column is assigned to a LabelObject variable, and the heading text is set through
			// that variable.
			Column l_col = new Column(l_list);
			l_lab = l_col;
			l_lab.Text = "Code";
			l_col.FieldName = "ledger_code";
			l_col.TableName = "Ledger";
			l_col.ColumnWidth = 100;
			l_col.FontStyle = FontStyle.Bold;
			l_list.AddColumn(l_col);

			////Title column
			l_col = new Column(l_list);
			l_lab = l_col;
			l_lab.Text = "Title";
			l_col.FieldName = "ledger_title";
			l_col.TableName = "Ledger";
			l_col.ColumnWidth = 300;
			l_col.FontStyle = FontStyle.Bold;
			l_list.AddColumn(l_col);

			////Debit column
			var l_debitsum = new SumTrigger();
			// Each SumTrigger serves as the PrintPump of one money column's field and is also
			// placed in the ListEnd totals section, which ties each column to its own total.
			var l_creditsum = new SumTrigger();

			l_col = new Column(l_list);
			l_lab = l_col;
			l_lab.Text = "Debit";
			l_col.FieldName = "Debit";
			l_col.TableName = "Ledger";
			l_col.ColumnWidth = 120;
			l_col.FontStyle = FontStyle.Bold;
			l_col.HorizontalAlignment = StringAlignment.Far;
			l_list.AddColumn(l_col);
			((l_col.LinkedObject as FieldObject)).Formatter = l_format;
			((l_col.LinkedObject as FieldObject)).HorizontalAlignment = StringAlignment.Far;
			((l_col.LinkedObject as FieldObject)).PrintPump = l_debitsum;

			////Credit column
			l_col = new Column(l_list);
			l_lab = l_col;
			l_lab.Text = "Credit";
			l_col.FieldName = "Credit";
			l_col.TableName = "Ledger";
			l_col.ColumnWidth = 120;
			l_col.FontStyle = FontStyle.Bold;
			l_col.HorizontalAlignment = StringAlignment.Far;
			l_list.AddColumn(l_col);
			((l_col.LinkedObject as FieldObject)).HorizontalAlignment = StringAlignment.Far;
			((l_col.LinkedObject as FieldObject)).Formatter = l_format;
			((l_col.LinkedObject as FieldObject)).PrintPump = l_creditsum;

			//// Totals
			var l_sec_lasttotals = new SectionObject(l_page, SectionType.ListEnd);
			l_sec_lasttotals.X = (60);
			l_sec_lasttotals.Y = (60);

			// The section is of type ListEnd and holds the rule line, the Totals label and both
			// sums.
			l_page.Detail.Objects.Add(l_sec_lasttotals);

			var l_dashline = new LineObject();
			l_dashline.X = (410);
			l_dashline.Y = (3);
			l_dashline.Width = (300);
			l_dashline.Height = (0);
			l_dashline.TopPadding = (0);

			l_sec_lasttotals.Objects.Add(l_dashline);

			var l_totals = new LabelObject();
			l_totals.X = (410);
			l_totals.Y = (5);
			l_totals.Text = "Totals:";
			l_totals.FontSize = (10);
			l_totals.FontStyle = FontStyle.Bold;
			l_totals.Width = (45);

			l_sec_lasttotals.Objects.Add(l_totals);

			l_debitsum.X = (460);
			l_debitsum.Y = (5);
			l_debitsum.Width = (120);
			l_debitsum.Formatter = l_format;
			l_debitsum.HorizontalAlignment = StringAlignment.Far;

			l_sec_lasttotals.Objects.Add(l_debitsum);

			l_creditsum.X = (580);
			l_creditsum.Y = (5);
			l_creditsum.Width = (120);
			l_creditsum.Formatter = l_format;
			l_creditsum.HorizontalAlignment = StringAlignment.Far;

			l_sec_lasttotals.Objects.Add(l_creditsum);

			////Assign the data table to the page
			var ds = new DataSet();
			ds.Tables.Add(dt);
			// The page reads from this DataSet, which holds only the Ledger table.
			l_page.ReportData = ds;


			////Do the report
			var l_prepform = new Renlabex.Reports.Layout.PrintPreviewDialog();
			l_prepform.Document = l_report;
			l_prepform.ShowDialog();
		}

		private void cmdChartOfAccounts_Click(object sender, EventArgs e)
		{
			var l_dialog = new frmChartOfAccounts();
			l_dialog.ShowDialog();
		}

		private void cmdStatistical_Click(object sender, EventArgs e)
		{
			var l_dialog = new frmPCIStatistics();

			if (l_dialog.DialogResult != DialogResult.Cancel)
			{
				l_dialog.ShowDialog();
			}
		}

		private void cmdBalanceSheet_Click(object sender, EventArgs e)
		{
			var l_frmsofa = new frmBalanceSheet();
			l_frmsofa.ShowDialog();
		}

		/// <summary>
		/// Wired to imageButton1, the Fund Income &amp; Expense Report button.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			var l_frmfunds = new FundIncomeExpense();
			l_frmfunds.ShowDialog();

		}

		/// <summary>
		/// Wired to cmdBankReconcile, the Bank Reconcile Report button.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			var l_bankrec = new BankReconcile();
			l_bankrec.ShowDialog();
		}

		/// <summary>
		/// Wired to cmdTransactions, the Transactions History button.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			var l_frmtrans = new Transactions();
			l_frmtrans.ShowDialog();
		}

		private void cmdMonthlyTotals_Click(object sender, EventArgs e)
		{
			var l_frm = new frmMonthlies();
			l_frm.ShowDialog();
		}

		private void cmdCashInHand_Click(object sender, EventArgs e)
		{
			var l_frmcih = new frmCashInHand();
			l_frmcih.ShowDialog();
		}
	}
}
