/*
 * Builds the fund summary report from the transaction table of the income criteria it is given.
 * The constructor lays out the page in order: column headings, a rule, a group keyed on fund_name,
 * a per-fund amount sum inside the group, then a rule, a Total label and a second sum below it.
 * Both sums share one number formatter. The transaction table is then placed in a new DataSet as
 * the page's data and sorted by fund name.
 */
using System.Drawing;
using Renlabex.Reports;
using Renlabex.Reports.Layout.Objects.Triggers;


namespace Renlabex.Omega.IncomeRecording.Reports
{
	public class SummaryByFund : Renlabex.Omega.Controls.OmegaReportDocument
	{
		public SummaryByFund( Renlabex.Omega.Controls.SelectedIncomeCriteria selectedIncomeCriteria )
		{
			// The group, field and trigger below all look the table up as "Transactions", so this
			// name must match theirs.
			System.Data.DataTable table = selectedIncomeCriteria.TransactionData;
			table.TableName = "Transactions" ;

			// Both sums use this formatter, so 1234.5 prints as £1,234.50, and a zero still prints
			// because DisplayWhenZero is set.
			Renlabex.Reports.Layout.Objects.Formatting.FormatNumber fmt = new Renlabex.Reports.Layout.Objects.Formatting.FormatNumber() ;
			fmt.DecimalPlaces = 2;
			fmt.ThousandsSeperator = "," ;
			fmt.DisplayWhenZero = true ;
			// Negative amounts keep their sign, so a refund of -25.00 does not show as £25.00.
			fmt.ConvertNegativeToPositive = false ;
			fmt.Symbol = "£";

			// PAGE
			this.Title = "Summary By Fund" ;
			// The filter line shows the criteria's from and to dates in the current culture's
			// short date form.
			this.FilterText = "Date Filter: " + selectedIncomeCriteria.DateValues.fromDate.ToShortDateString() + " to " + selectedIncomeCriteria.DateValues.toDate.ToShortDateString();
			Renlabex.Reports.Layout.Objects.ReportPage page = this.ReportPages[0];
			page.PageHeader.Height = 180;
			page.PageFooter.Height = 60;

			// HEADER LABEL
			Renlabex.Reports.Layout.Objects.LabelObject lblHeader = new Renlabex.Reports.Layout.Objects.LabelObject ()  ;
			lblHeader.X = 295 ;
			lblHeader.Y = 25 ;
			lblHeader.Text = "Fund";
			lblHeader.FontSize = 10 ;
			lblHeader.FontStyle = System.Drawing.FontStyle.Bold ;
			lblHeader.Width = 200 ;
			page.Detail.Objects.Add( lblHeader );

			lblHeader = new Renlabex.Reports.Layout.Objects.LabelObject ()  ;
			lblHeader.X = 500 ;
			lblHeader.Y = 25 ;
			lblHeader.Text = "Amount";
			lblHeader.FontStyle = System.Drawing.FontStyle.Bold ;
			lblHeader.FontSize = 10 ;
			lblHeader.Width = 150 ;
			// The Amount heading and both sums share X 500 and width 150 with far alignment, so
			// their right edges line up at 650.
			lblHeader.HorizontalAlignment = System.Drawing.StringAlignment.Far ;
			page.Detail.Objects.Add( lblHeader );

			// TOP LINE
			Renlabex.Reports.Layout.Objects.LineObject lnTop = new Renlabex.Reports.Layout.Objects.LineObject() ;
			lnTop.X = 295 ;
			lnTop.Y = 50;
			lnTop.Width = 380 ;
			lnTop.Height = 0;
			page.Detail.Objects.Add( lnTop );


			// GROUPING
			Renlabex.Reports.Layout.Objects.GroupObject group = new Renlabex.Reports.Layout.Objects.GroupObject( page ) ;
			// The group sits at Y 50, just under the heading rule, and repeats its objects once
			// per distinct fund_name.
			group.X = 10 ;
			group.Y = 50 ;
			group.GroupTable = "Transactions" ;
			group.GroupField = "fund_name" ;
			page.Detail.Objects.Add( group );
			

			// FUND NAME
			Renlabex.Reports.Layout.Objects.FieldObject recField = new Renlabex.Reports.Layout.Objects.FieldObject()   ;
			recField.X = 295 ;
			recField.Y = 5 ;
			recField.TableName = "Transactions";
			recField.FieldName = "fund_name";
			recField.FontSize  = 10 ;
			recField.FontStyle = System.Drawing.FontStyle.Bold ;
			recField.Width = 200 ;
			group.Objects.Add( recField);


			// AMOUNT
			Renlabex.Reports.Layout.Objects.Triggers.FieldTrigger trigger = new FieldTrigger() ;
			Renlabex.Reports.Layout.Objects.Triggers.SumTrigger st = new SumTrigger() ;
			Renlabex.Reports.Layout.Objects.Triggers.SumTrigger ptST = new SumTrigger() ;

			trigger.FieldName = "trans_amount" ;
			trigger.TableName = "Transactions" ;
			// The trigger feeds trans_amount into st, and ResetOnChange restarts the sum when the
			// fund changes, so each fund row shows only its own amount.
			trigger.ResetOnChange = true ;
			trigger.Trigger = st;
			group.SummaryTriggers.Add( trigger );


			st.X = 500 ;
			st.Y = 5 ;
			st.Width = 150 ;
			st.HorizontalAlignment = System.Drawing.StringAlignment.Far ;
			st.FontSize = 10;
			st.Formatter = fmt ;
			// st is linked to ptST through PrintPump, and ptST is laid out outside the group
			// beside the Total label.
			st.PrintPump = ptST ;
			st.FontStyle = System.Drawing.FontStyle.Regular ;
			group.Objects.Add( st );

			// TOP LINE
			lnTop = new Renlabex.Reports.Layout.Objects.LineObject() ;
			lnTop.X = 450 ;
			lnTop.Y = 80;
			lnTop.Width = 220 ;
			lnTop.Height = 0;
			page.Detail.Objects.Add( lnTop );

			// TOTAL
			Renlabex.Reports.Layout.Objects.LabelObject total = new Renlabex.Reports.Layout.Objects.LabelObject ()  ;
			total.X = 450  ;
			total.Y = 80 ;
			total.Text = "Total" ;
			total.FontSize = 10 ;
			total.FontStyle = System.Drawing.FontStyle.Bold ;
			total.Width = 40 ;
			page.Detail.Objects.Add( total );

			// ptST is added to the page detail, not the group, so it prints once at Y 80 rather
			// than per fund.
			ptST.Width = 150 ;
			ptST.HorizontalAlignment = System.Drawing.StringAlignment.Far ;
			ptST.Formatter = fmt ;
			ptST.FontSize = 10 ;
			ptST.X=500;
			ptST.Y = 80 ;
			page.Detail.Objects.Add( ptST );

			// DATASET 
			System.Data.DataSet ds = new System.Data.DataSet() ;
			ds.Tables.Add( table );
			page.ReportData = ds ;
			// Sorting by fund_name keeps rows of the same fund together, which the fund_name
			// grouping and reset-on-change sum rely on.
			table.DefaultView.Sort = " fund_name ASC" ;


		}
	
	}
}
