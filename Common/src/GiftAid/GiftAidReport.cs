/*
 * Builds a printable Gift Aid claim report with a page header, a table of donations, running page
 * totals and a closing summary of the claim. One constructor takes an unsaved period directly and
 * leaves the claim number as "Preview". The other loads a stored claim and its transactions from
 * the database by ID and builds a new period from them. Both constructors set the dates and claim
 * number first, then call SetupHeader (which creates the page) and SetupList (which fills it),
 * then attach the period's GiftAidData as the "tblTransaction" table the list binds to.
 */
using System;
using System.Data;
using System.Drawing;
using Renlabex.Omega.Core;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.Triggers;
using Renlabex.Reports.Layout.Objects.List ;
using Renlabex.Reports.Layout.Objects.Formatting;

namespace Renlabex.Omega.GiftAid
{
	using static Renlabex.Omega.Core.Managers;
	public class GiftAidReport : ReportDocument
	{
		/// <summary>
		/// The page the layout is added to; SetupHeader creates it, so SetupList only works after
		/// SetupHeader.
		/// </summary>
		private ReportPage page;
		private GiftAidPeriod period;
		private DateTime from, to;
		/// <summary>
		/// Shown in the header; it stays "Preview" unless a stored claim is loaded.
		/// </summary>
		private string claimNumber="Preview";
		public GiftAidReport(GiftAidPeriod period) 
		{
			this.period = period;
			// from and to must be set before SetupHeader, which prints them as the claim period.
			from = period.From;
			to = period.To;
			SetupHeader();
			SetupList();
			DataSet d = new DataSet();
			// The table is renamed to match the TableName the list and its columns bind to in
			// SetupList.
			period.GiftAidData.TableName="tblTransaction";
			d.Tables.Add(period.GiftAidData);
			// Rows read through the default view come out in ascending order of record_name.
			period.GiftAidData.DefaultView.Sort = "record_name ASC";
			page.ReportData = d;
		}

		public GiftAidReport(string reportId) 
		{
			long id;
			// If reportId does not parse, TryParse leaves id at 0, and only this number's digits
			// reach the SQL below.
			long.TryParse(reportId, out id);
			string safeId = id.ToString();

			// Get the report data
			DataTable r = DataManager.Query("SELECT * FROM tblGiftAidReport WHERE gift_aid_report_id = " + safeId);
			// No matching claim row, such as an unparsable ID that became 0, stops construction
			// here.
			if(r.Rows.Count < 1) 
			{
				throw new System.InvalidOperationException("The gift aid claim does not exist.");
			}
			claimNumber = r.Rows[0]["gift_aid_report_no"].ToString();
			from = DateTime.Parse(r.Rows[0]["gift_aid_report_from"].ToString());
			to = DateTime.Parse(r.Rows[0]["gift_aid_report_to"].ToString());
			// The stored rate is read as text and parsed; the period is rebuilt from the saved
			// dates and rate, not taken from the caller.
			period = new GiftAidPeriod(from,to,Double.Parse(r.Rows[0]["gift_aid_report_rate"].ToString()));

			// Now get the transaction data with the associated gift aid
			DataTable t = DataManager.Query("SELECT * FROM ( tblGiftAidReportItem LEFT JOIN tblTransaction ON tblGiftAidReportItem.trans_id = tblTransaction.trans_id ) " +
											"LEFT JOIN tblRecord ON tblTransaction.gift_id = tblRecord.record_id " +
											"LEFT JOIN tblFund ON tblTransaction.trans_fund = tblFund.fund_id " +
											"LEFT JOIN tblGiftAid ON tblTransaction.gift_id = tblGiftAid.record_id WHERE gift_aid_report_id = " + safeId);

			// Loop through and copy and name to the display name if joint
			foreach(DataRow dr in t.Rows) 
			{
				// Only rows whose joint flag reads as the text "True" and that have a non-empty
				// display name get their name replaced, and the name sort then uses that
				// replacement.
				if(dr["gift_aid_joint"].ToString() == "True") 
				{
					if(dr["gift_aid_display_name"].ToString() != "") 
					{
						dr["record_name"] = dr["gift_aid_display_name"];
					}
				}
			}

			// Finally build the report
			period.TransData = t;
			// claimNumber is already loaded at this point, so the header shows the stored number
			// rather than "Preview".
			SetupHeader();
			SetupList();
			DataSet d = new DataSet();
			period.GiftAidData.TableName="tblTransaction";
			d.Tables.Add(period.GiftAidData);
			period.GiftAidData.DefaultView.Sort = "record_name ASC";
			page.ReportData = d;
		}


		private void SetupList()
		{
			FormatNumber formatNumber = new FormatNumber();
			formatNumber.DecimalPlaces = 2;
			formatNumber.Symbol = "£";
			formatNumber.ThousandsSeperator = ",";
			
			// pump is the "Page Total" and trans the "Sub Total".
			SumTrigger pump = new SumTrigger();
			SumTrigger trans = new SumTrigger();
			// Only pump is set to reset when printed; trans is not, so it keeps what pump feeds it
			// from page to page.
			pump.ResetOnPrint = true;
		

			// -- Footer
			LineObject line = new LineObject();
			// The three footer lines draw a box edge: a rule from x 50 to 780, a divider at x 500
			// running 80 down, and a base from x 500 to 770 under the totals.
			line.X = 50;
			line.Width = 730;
			line.Height = 0;
			line.Y = 0;
			page.PageFooter.Objects.Add(line);
			
			line = new LineObject();
			line.X = 500;
			line.Y = 0;
			line.Width = 0;
			line.Height = 80;
			line.TopPadding = 0;
			page.PageFooter.Objects.Add(line);

			line = new LineObject();
			line.X = 500;
			line.Y = 80;
			line.Width = 270;
			line.Height = 0;
			page.PageFooter.Objects.Add(line);

			LabelObject lbl = new LabelObject();
			lbl.Text="Page Total";
			lbl.X = 510;
			lbl.Y = 10;
			lbl.Width = 130;
			lbl.FontSize = 10;
			lbl.HorizontalAlignment = StringAlignment.Far;
			page.PageFooter.Objects.Add(lbl);

			pump.X = 660;
			pump.Width = 120;
			pump.Y = 10;
			pump.Formatter = formatNumber;
			pump.HorizontalAlignment = StringAlignment.Far;
			pump.FontSize = 10;
			// Amount cells feed pump and pump feeds trans, so each printed amount reaches both the
			// page and the sub total.
			pump.PrintPump = trans;
			page.PageFooter.Objects.Add(pump);

			lbl = new LabelObject();
			lbl.Text="Sub Total";
			lbl.X = 510;
			lbl.Y = 30;
			lbl.Width = 130;
			lbl.FontStyle = System.Drawing.FontStyle.Bold;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			page.PageFooter.Objects.Add(lbl);

			trans.X = 660;
			trans.Width = 120;
			trans.Y = 30;
			trans.Formatter = formatNumber;
			trans.HorizontalAlignment = StringAlignment.Far;
			trans.FontSize = 10;
			page.PageFooter.Objects.Add(trans);

			lbl = new LabelObject();
			lbl.Text="Tax Rate";
			lbl.X = 510;
			lbl.Y = 50;
			lbl.Width = 130;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			page.PageFooter.Objects.Add(lbl);

			lbl = new LabelObject();
			// Rounded to one decimal place, for example a rate of 22.86 prints as "22.9%".
			lbl.Text=Math.Round(period.TaxRate, 1).ToString() + "%";
			lbl.X = 660;
			lbl.Y = 50;
			lbl.Width = 120;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			page.PageFooter.Objects.Add(lbl);


			// -- Table

			ListObject d = new ListObject();
			// The list and every column name the same table that the constructors add to the
			// DataSet.
			d.TableName = "tblTransaction";

			Column c = new Column(d);
			c.FieldName = "record_id";
			c.TableName = "tblTransaction";
			c.Text = "Ref";
			c.ColumnWidth = 50;
			c.FontStyle = System.Drawing.FontStyle.Bold;
			d.AddColumn(c);
			
			c = new Column(d);
			c.FieldName = "record_name";
			c.TableName = "tblTransaction";
			c.Text = "Name";
			c.ColumnWidth = 190;
			c.FontStyle = System.Drawing.FontStyle.Bold;
			d.AddColumn(c);

			c = new Column(d);
			c.FieldName = "record_address_1";
			c.TableName = "tblTransaction";
			c.Text = "Address";
			c.ColumnWidth = 240;
			c.FontStyle = System.Drawing.FontStyle.Bold;
			d.AddColumn(c);


			FormatDate formatDate = new FormatDate();
			formatDate.DateFormat = FormatDate.DateFormats.Custom;
			formatDate.CustomFormat = "dd/MM/yyyy";

			c = new Column(d);
			c.FieldName = "trans_date";
			c.TableName = "tblTransaction";
			c.Text = "Date";
			c.ColumnWidth = 115;
			c.FontStyle = System.Drawing.FontStyle.Bold;
			d.AddColumn(c);

			(c.LinkedObject as TextObjectBase).Formatter = formatDate;

			c = new Column(d);
			c.Text = "Amount";
			c.FieldName = "trans_amount";
			c.TableName = "tblTransaction";
			c.ColumnWidth = 120;
			c.FontStyle = System.Drawing.FontStyle.Bold;
			c.HorizontalAlignment = StringAlignment.Far;
			d.AddColumn(c);

			(c.LinkedObject as TextObjectBase).HorizontalAlignment = StringAlignment.Far;
			(c.LinkedObject as TextObjectBase).Formatter = formatNumber;
			(c.LinkedObject as TextObjectBase).PrintPump = pump;
			
			d.X = 50;
			d.Y = 0;
			d.ShowColumnsEveryTime = true;
			page.Detail.Objects.Add(d);

			// The detail section is added after the list, so it prints the claim summary once the
			// rows are finished.
			SectionObject sect = new SectionObject(page, SectionType.Detail);
			sect.Y = 5;

			// The summary repeats the footer's box lines at the same coordinates.
			line = new LineObject();
			line.X = 50;
			line.Width = 730;
			line.Height = 0;
			line.Y = 0;
			sect.Objects.Add(line);
			
			line = new LineObject();
			line.X = 500;
			line.Y = 0;
			line.Width = 0;
			line.Height = 80;
			line.TopPadding = 0;
			sect.Objects.Add(line);

			line = new LineObject();
			line.X = 500;
			line.Y = 80;
			line.Width = 270;
			line.Height = 0;
			sect.Objects.Add(line);

			lbl = new LabelObject();
			lbl.Text="Total Contribution";
			lbl.X = 510;
			lbl.Y = 10;
			lbl.Width = 130;
			lbl.FontSize = 10;
			lbl.HorizontalAlignment = StringAlignment.Far;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			// The total is turned into text first; the formatter on this label then shows it with
			// the pound sign, two decimals and thousands separators.
			lbl.Text=period.TransactionTotal.ToString();
			lbl.X = 660;
			lbl.Y = 10;
			lbl.Formatter = formatNumber;
			lbl.Width = 120;
			lbl.FontSize = 10;
			lbl.HorizontalAlignment = StringAlignment.Far;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			lbl.Text="Tax Rate";
			lbl.X = 510;
			lbl.Y = 30;
			lbl.Width = 130;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			lbl.Text=Math.Round(period.TaxRate, 1).ToString() + "%";
			lbl.X = 660;
			lbl.Y = 30;
			lbl.Width = 120;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			lbl.Text="Claim Amount";
			lbl.X = 510;
			lbl.Y = 50;
			lbl.Width = 130;
			lbl.FontStyle = System.Drawing.FontStyle.Bold;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			// The claim amount comes from the period, not from the sum triggers, so it does not
			// depend on what was printed.
			lbl.Text=period.GiftAidTotal.ToString();
			lbl.X = 660;
			lbl.Y = 50;
			lbl.Width = 120;
			lbl.FontStyle = System.Drawing.FontStyle.Bold;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.Formatter = formatNumber;
			lbl.FontSize = 10;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			lbl.Text="Charity No:";
			lbl.X = 510;
			lbl.Y = 95;
			lbl.Width = 130;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			sect.Objects.Add(lbl);

			lbl = new LabelObject();
			// An empty string is shown when the CharityNumber setting is absent.
			lbl.Text=SettingManager.ReturnDbSetting("CharityNumber", "");
			lbl.X = 660;
			lbl.Y = 95;
			lbl.Width = 120;
			lbl.HorizontalAlignment = StringAlignment.Far;
			lbl.FontSize = 10;
			sect.Objects.Add(lbl);

			page.Detail.Objects.Add(sect);
		}

		private void SetupHeader()
		{
			// Each call makes and registers a new page, so a constructor calls this once before
			// SetupList.
			page = new ReportPage();
			base.ReportPages.Add(page);
			// The header and footer are 140 high, and the detail begins at y 140 to start below
			// the header.
			page.PageHeader.Height = 140;
			page.PageFooter.Height = 140;
			page.Detail.Y = 140;


			// -- Page Header
			LabelObject lbl = new LabelObject();
			lbl.Text="R68 (New Gift Aid)";
			lbl.X=50;
			lbl.Y=50;
			lbl.FontSize=14;
			lbl.FontStyle = System.Drawing.FontStyle.Bold;
			lbl.Width = 350;
			page.PageHeader.Objects.Add(lbl);

			// Institution
			lbl = new LabelObject();
			lbl.Text = SettingManager.ReturnDbSetting("RegTo", "");
			lbl.X=50;
			lbl.Y=75;
			lbl.FontSize=10;
			lbl.Width = 350;
			page.PageHeader.Objects.Add(lbl);

			PageNumberObject pnum = new PageNumberObject();
			pnum.X = 50;
			pnum.Y=100;
			pnum.Width=350;
			page.PageHeader.Objects.Add(pnum);

			lbl = new LabelObject();
			lbl.Text="Claim Period:";
			lbl.X = 400;
			lbl.Y = 50;
			lbl.Width = 150;
			lbl.FontSize = 9;
			page.PageHeader.Objects.Add(lbl);

			lbl = new LabelObject();
			// Dates use the current culture's short format.
			lbl.Text=from.ToShortDateString() + " to " + to.ToShortDateString();
			lbl.X = 550;
			lbl.Y = 50;
			lbl.Width = 300;
			lbl.FontSize = 9;
			page.PageHeader.Objects.Add(lbl);

			lbl = new LabelObject();
			lbl.Text="Printed Date:";
			lbl.X = 400;
			lbl.Y = 60;
			lbl.FontSize = 9;
			lbl.Width = 150;
			page.PageHeader.Objects.Add(lbl);
			
			lbl = new LabelObject();
			// The time of construction, not of printing.
			lbl.Text=DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			lbl.X = 550;
			lbl.Y = 60;
			lbl.Width = 300;
			lbl.FontSize = 9;
			page.PageHeader.Objects.Add(lbl);

			lbl = new LabelObject();
			lbl.Text = "Claim Number:";
			lbl.X = 400;
			lbl.Y = 75;
			lbl.FontSize = 9;
			lbl.Width = 150;
			page.PageHeader.Objects.Add(lbl);
			
			lbl = new LabelObject();
			lbl.Text = claimNumber;
			lbl.X = 550;
			lbl.Y = 75;
			lbl.Width = 300;
			lbl.FontSize = 9;
			page.PageHeader.Objects.Add(lbl);
		}
	}
}
