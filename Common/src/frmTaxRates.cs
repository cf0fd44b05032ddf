/*
 * Lists every tblTaxRate row, newest tax year first. The user picks a starting year and opens
 * frmAddTaxRate to set that year's rate, and the list is re-read only when that dialog returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Lists the tax rates per tax year (tblTaxRate) and sets the rate for a chosen year.
	/// </summary>
	public class frmTaxRates : Form
	{
		private ListBox lstRates = new ListBox();
		private NumericUpDown year = new NumericUpDown();

		public frmTaxRates()
		{
			Text = "Tax Rates";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(300, 300);
			lstRates.SetBounds(12, 12, 276, 200);
			Label lblYear = new Label();
			lblYear.Text = "Tax year starting April";
			lblYear.SetBounds(12, 227, 130, 18);
			year.Minimum = 1990;
			year.Maximum = 2100;
			// Defaults to the current tax year, which starts on 6 April; before that day in the
			// calendar year, the year shown is the previous one.
			year.Value = DateTime.Today < new DateTime(DateTime.Today.Year, 4, 6) ? DateTime.Today.Year - 1 : DateTime.Today.Year;
			year.SetBounds(146, 224, 60, 21);
			Button cmdSet = new Button();
			cmdSet.Text = "&Set Rate...";
			cmdSet.SetBounds(212, 222, 76, 25);
			cmdSet.Click += new EventHandler(cmdSet_Click);
			Button cmdClose = new Button();
			cmdClose.Text = "&Close";
			cmdClose.DialogResult = DialogResult.OK;
			cmdClose.SetBounds(208, 260, 80, 28);
			Controls.AddRange(new Control[] { lstRates, lblYear, year, cmdSet, cmdClose });
			AcceptButton = CancelButton = cmdClose;
			LoadRates();
		}

		private void LoadRates()
		{
			lstRates.Items.Clear();
			foreach (DataRow row in DataManager.Query("SELECT tax_start_date, tax_rate FROM tblTaxRate ORDER BY tax_start_date DESC").Rows)
			{
				DateTime start = Convert.ToDateTime(row["tax_start_date"]);
				// Shows the start year and the year after it, matching the title frmAddTaxRate
				// builds from the same year.
				lstRates.Items.Add(start.Year + "/" + (start.Year + 1) + " (from " + start.ToShortDateString() + "): " + row["tax_rate"] + "%");
			}
		}

		private void cmdSet_Click(object sender, EventArgs e)
		{
			// Only the year is passed; frmAddTaxRate finds or creates the row starting on 6 April
			// of it.
			if (new frmAddTaxRate((int)year.Value).ShowDialog() == DialogResult.OK)
				LoadRates();
		}
	}
}
