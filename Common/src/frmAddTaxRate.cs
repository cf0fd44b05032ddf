using System;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Sets the basic tax rate (per cent) for the tax year that starts on 6 April of the given year,
	/// in tblTaxRate; an existing row for that year is updated.
	/// </summary>
	public class frmAddTaxRate : RecordDialog
	{
		private TextBox rate;

		public frmAddTaxRate(int year) : base("Tax Rate " + year + "/" + (year + 1), "tblTaxRate", FindRate(new DateTime(year, 4, 6)))
		{
			table.CurrentRow["tax_start_date"] = new DateTime(year, 4, 6);
			rate = (TextBox)AddField("Tax Rate (%)", "tax_rate");
		}

		/// <summary>
		/// The id of the tblTaxRate row starting on the given date, or null when there is none.
		/// </summary>
		internal static string FindRate(DateTime start)
		{
			string key = RelationshipManager.Tables["tblTaxRate"].PrimaryKey;
			foreach (DataRow row in DataManager.Query("SELECT * FROM tblTaxRate").Rows)
				if (row["tax_start_date"] != DBNull.Value && Convert.ToDateTime(row["tax_start_date"]).Date == start)
					return row[key].ToString();
			return null;
		}

		protected override bool CheckValues()
		{
			double value;
			if (double.TryParse(rate.Text, out value) && value > 0 && value < 100)
				return true;
			MessageBox.Show("Please enter a tax rate between 0 and 100.", "Tax Rate", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return false;
		}
	}
}
