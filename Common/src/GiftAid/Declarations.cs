using System;
using System.Data;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;

namespace Renlabex.Omega.GiftAid
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// One-page Gift Aid declaration for a record, built from its tblRecord and tblGiftAid rows:
	/// the charity (RegTo), the donor's name and address, then the wording the subclass gives.
	/// </summary>
	public abstract class Declaration : ReportDocument
	{
		private ReportPage page = new ReportPage();
		private int y = 60;
		protected DataRow donor;

		protected Declaration(string recordId, string title)
		{
			DataTable dt = DataManager.Query("SELECT * FROM tblRecord LEFT JOIN tblGiftAid ON tblRecord.record_id = tblGiftAid.record_id WHERE tblRecord.record_id = " + long.Parse(recordId));
			if (dt.Rows.Count < 1)
				throw new InvalidOperationException("The record does not exist.");
			donor = dt.Rows[0];
			ReportPages.Add(page);
			page.PageHeader.Height = 1000;
			AddLine(title, 16, System.Drawing.FontStyle.Bold);
			AddLine(SettingManager.ReturnDbSetting("RegTo", ""), 11, System.Drawing.FontStyle.Bold);
			y += 20;
			string name = donor["gift_aid_joint"].ToString() == "True" && donor["gift_aid_display_name"].ToString() != "" ? donor["gift_aid_display_name"].ToString() : donor["record_name"].ToString();
			AddLine("Name: " + name, 10, System.Drawing.FontStyle.Regular);
			foreach (string field in new string[] { "record_address_1", "record_address_2", "record_address_town", "record_address_county", "record_address_postcode" })
				if (dt.Columns.Contains(field) && donor[field].ToString() != "")
					AddLine(donor[field].ToString(), 10, System.Drawing.FontStyle.Regular);
			y += 20;
		}

		/// <summary>
		/// The date held in a tblGiftAid column, or a blank line for the donor to fill in.
		/// </summary>
		protected string DateOf(string field)
		{
			return donor.Table.Columns.Contains(field) && donor[field] != DBNull.Value ? Convert.ToDateTime(donor[field]).ToLongDateString() : "____________";
		}

		protected void AddLine(string text, int size, System.Drawing.FontStyle style)
		{
			LabelObject lbl = new LabelObject();
			lbl.Text = text;
			lbl.X = 50;
			lbl.Y = y;
			lbl.Width = 700;
			lbl.FontSize = size;
			lbl.FontStyle = style;
			page.PageHeader.Objects.Add(lbl);
			y += size * 2;
		}

		protected void AddText(params string[] lines)
		{
			foreach (string line in lines)
				AddLine(line, 10, System.Drawing.FontStyle.Regular);
			y += 10;
		}

		/// <summary>
		/// The taxpayer statement every declaration carries.
		/// </summary>
		protected void AddTaxpayerText()
		{
			AddText("I am a UK taxpayer and understand that if I pay less Income Tax and/or Capital Gains Tax",
				"in the current tax year than the amount of Gift Aid claimed on all my donations, it is my",
				"responsibility to pay any difference.");
		}
	}

	/// <summary>
	/// Declaration form for the donor to sign.
	/// </summary>
	public class DeclarationSigned : Declaration
	{
		public DeclarationSigned(string recordId) : base(recordId, "Gift Aid Declaration")
		{
			AddText("Please treat all gifts of money that I have made since " + DateOf("gift_aid_start_date") + ", and all gifts",
				"of money that I make from the date of this declaration until I notify you otherwise,",
				"as Gift Aid donations.");
			AddTaxpayerText();
			AddText("Signature: ________________________________          Date: ____________");
		}
	}

	/// <summary>
	/// Written confirmation of a declaration the donor gave by word of mouth.
	/// </summary>
	public class DeclarationVerbal : Declaration
	{
		public DeclarationVerbal(string recordId) : base(recordId, "Confirmation of your Gift Aid Declaration")
		{
			AddText("Thank you for the Gift Aid declaration you gave us by word of mouth on " + DateOf("gift_aid_sv_date") + ".",
				"All gifts of money you have made since " + DateOf("gift_aid_start_date") + ", and all you make until you notify us",
				"otherwise, will be treated as Gift Aid donations.");
			AddTaxpayerText();
			AddText("You may cancel this declaration within 30 days of " + DateOf("gift_aid_post_date") + " by telling us.");
		}
	}

	/// <summary>
	/// Written confirmation of a declaration the donor made online.
	/// </summary>
	public class DeclarationInternet : Declaration
	{
		public DeclarationInternet(string recordId) : base(recordId, "Confirmation of your Gift Aid Declaration")
		{
			AddText("Thank you for the Gift Aid declaration you made over the internet on " + DateOf("gift_aid_sv_date") + ".",
				"All gifts of money you have made since " + DateOf("gift_aid_start_date") + ", and all you make until you notify us",
				"otherwise, will be treated as Gift Aid donations.");
			AddTaxpayerText();
			AddText("You may cancel this declaration within 30 days of " + DateOf("gift_aid_post_date") + " by telling us.");
		}
	}
}
