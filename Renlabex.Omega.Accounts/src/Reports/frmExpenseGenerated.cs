/*
 * Shows a dialog where the user picks a start and end date, then reports the 'P/BILL' journal
 * entries in that range with their fund and ledger names. The Run handler builds the SQL from the
 * two date pickers and stops with a message if no rows come back. Otherwise it lays out a list
 * report with a footer total, binds the result table through a DataSet and opens a print preview.
 * Cancel closes the form.
 */
namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    using Renlabex.Omega.Controls;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Renlabex.Controls;
    using Renlabex.Reports.Layout;
    using Renlabex.Reports.Layout.Objects.List;
    using Renlabex.Reports.Layout.Objects.Formatting;
    using Renlabex.Reports.Layout.Objects;
    using Renlabex.Reports.Layout.Objects.Triggers;
    using Renlabex.Omega.Accounts.Properties;

    public class frmExpenseGenerated : OmegaBaseForm
    {
        private IContainer components = null;
        private Label label3;
        private Label label2;
        private DateTimePicker dateTo;
        private DateTimePicker dateFrom;
        private Label label1;
        private Button cmdCancel;
        private Button cmdRun;

        public frmExpenseGenerated()
        {
            this.InitializeComponent();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            // Both bounds come from ToShortDateString, so their text follows the current culture's
            // short date pattern. The from date gets 00:00:00 and the to date gets 23:59:59, so
            // choosing the same day for both covers that whole day. INNER JOIN on fund drops
            // journal rows that have no matching fund. LEFT JOIN on ledger keeps rows without a
            // ledger, and those rows have a null ledger_title.
            string str = "SELECT \r\n" +
                        "                        tblJournal.journal_date, \r\n" +
                        "                        tblLedger.ledger_title, \r\n" +
                        "                        tblFund.fund_name,\r\n" +
                        "                        tblJournal.journal_amount,\r\n" +
                        "                        tblJournal.journal_notes \r\n" +
                        "                        FROM tblJournal \r\n" +
                        "                        INNER JOIN tblFund ON tblJournal.fund_id = tblFund.fund_id\r\n" +
                        "                        LEFT JOIN tblLedger ON tblJournal.ledger_id = tblLedger.ledger_id\r\n" +
                        "                        WHERE journal_date > = '" + this.dateFrom.Value.ToShortDateString() + " 00:00:00'\r\n" +
                        "                        AND journal_date < = '" + this.dateTo.Value.ToShortDateString() + " 23:59:59'\r\n" +
                        "                        AND journal_type = 'P/BILL'";

            DataTable table = DataManager.Query(str);
            // This name must match the "Expense" TableName on the list object and on every column,
            // because that is how the report finds this table inside the DataSet.
            table.TableName = "Expense";

            // No data condition
            if (table.Rows.Count == 0)
            {
                Prompt.Information("Sorry, there is no data!", "Expense Generated");
                return;
            }

            OmegaReportDocument report = new OmegaReportDocument();
            report.Title = "Expense Generated";
            report.SubHeading = "From: " + dateFrom.Value.ToShortDateString() + " - To: " + dateTo.Value.ToShortDateString();
            ReportPage page1 = report.ReportPages[0];
            page1.PageFooter.Height = 60;

            FormatNumber formatNumber = new FormatNumber();
            formatNumber.DecimalPlaces = 2;
            formatNumber.ThousandsSeperator = ",";
            formatNumber.DisplayWhenZero = false;
            formatNumber.ConvertNegativeToPositive = true;

            ListObject lo = new ListObject();
            lo.TableName = "Expense";
            lo.ShowColumnHeadings = true;
            lo.UnderlineColumnHeadings = true;
            lo.MoveToTopOnAdditionalPages = true;
            lo.X = 60;
            lo.Y = 10;
            lo.Width = 300;
            lo.Height = 10;

            // Columns appear in the order they are added. The widths 85, 160, 130 and 200 place
            // the Amount column from x 635 (60 + 575) to x 735.
            Column col = new Column(lo);
            col.FieldName = "journal_date";
            col.TableName = "Expense";
            col.Text = "Date";
            col.ColumnWidth = 85;
            col.FontStyle = System.Drawing.FontStyle.Regular;
            col.FontFamily = "Tahoma";
            col.FontSize = 8;
            lo.AddColumn(col);

            col = new Column(lo);
            col.FieldName = "ledger_title";
            col.TableName = "Expense";
            col.Text = "Nominal";
            col.ColumnWidth = 160;
            col.FontStyle = System.Drawing.FontStyle.Regular;
            col.FontFamily = "Tahoma";
            col.FontSize = 8;
            lo.AddColumn(col);

            col = new Column(lo);
            col.FieldName = "fund_name";
            col.TableName = "Expense";
            col.Text = "Fund";
            col.ColumnWidth = 130;
            col.FontStyle = System.Drawing.FontStyle.Regular;
            col.FontFamily = "Tahoma";
            col.FontSize = 8;
            lo.AddColumn(col);

            col = new Column(lo);
            col.FieldName = "journal_notes";
            col.TableName = "Expense";
            col.Text = "Notes";
            col.ColumnWidth = 200;
            col.FontStyle = System.Drawing.FontStyle.Regular;
            col.FontFamily = "Tahoma";
            col.FontSize = 8;
            lo.AddColumn(col);

            col = new Column(lo);
            col.FieldName = "journal_amount";
            col.TableName = "Expense";
            col.Text = "Amount";
            col.ColumnWidth = 100;
            col.FontStyle = System.Drawing.FontStyle.Regular;
            col.FontFamily = "Tahoma";
            col.FontSize = 8;
            lo.AddColumn(col);

            // Only the last column, Amount, is right-aligned, both its heading and its linked
            // field object.
            col.HorizontalAlignment = StringAlignment.Far;
            ((FieldObject)col.LinkedObject).HorizontalAlignment = StringAlignment.Far;

            // set number format
            ((FieldObject)col.LinkedObject).Formatter = formatNumber;

            // Records total labels/fields
            SumTrigger sumTrigger = new SumTrigger();
            ((FieldObject)col.LinkedObject).PrintPump = sumTrigger;
            // The sum trigger becomes the amount field's print pump, which ties it to that field's
            // values. The same object is placed in the footer below to print the total.
            page1.Detail.Objects.Add(lo);

            // A report footer section sits in the detail band, 30 units below the list's top.
            SectionObject so1 = new SectionObject(page1, SectionType.ReportFooter);
            so1.Y = 30;
            so1.Width = 800;
            page1.Detail.Objects.Add(so1);

            // A zero-height line from x 630 to 760 acts as a rule above the total.
            LineObject lobj = new LineObject();
            lobj.X = 630;
            lobj.Y = 0;
            lobj.Width = 130;
            lobj.Height = 0;
            lobj.TopPadding = 0;
            so1.Objects.Add(lobj);

            LabelObject lbl = new LabelObject();
            lbl.X = 630;
            lbl.Y = 10;
            lbl.Text = "Total:";
            lbl.FontSize = 8;
            lbl.FontStyle = System.Drawing.FontStyle.Regular;
            lbl.FontFamily = "Tahoma";
            lbl.Width = 30;
            so1.Objects.Add(lbl);

            // The "Total:" label spans 630–660, so the total runs from 660 to 735 and its right
            // edge lines up with the Amount column.
            sumTrigger.X = 660;
            sumTrigger.Y = 10;
            sumTrigger.Width = 75;
            sumTrigger.HorizontalAlignment = StringAlignment.Far;
            sumTrigger.FontSize = 8;
            sumTrigger.Formatter = formatNumber;
            sumTrigger.FontStyle = System.Drawing.FontStyle.Regular;
            so1.Objects.Add(sumTrigger);
            
            // Setting Data
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            // The DataSet is the report's data source, and the list finds its rows by the
            // "Expense" table name.
            page1.ReportData = ds;

            // show report dialog
            Renlabex.Reports.Layout.PrintPreviewDialog pd = new Renlabex.Reports.Layout.PrintPreviewDialog();
            pd.Document = report;
            // ShowDialog blocks until the preview is closed, so the form stays open behind it.
            pd.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. The labels and date pickers go into the inherited screen panel, and
        /// the buttons go into the button bar. Run is the AcceptButton, so Enter produces the
        /// report. Cancel is the CancelButton with DialogResult.Cancel, so Escape closes the
        /// dialog. Layout is suspended during setup and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new Label();
            this.label2 = new Label();
            this.dateTo = new DateTimePicker();
            this.dateFrom = new DateTimePicker();
            this.label1 = new Label();
            this.cmdCancel = new Button();
            this.cmdRun = new Button();
            base.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            base.SuspendLayout();
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.dateTo);
            this.screenPanel1.Controls.Add(this.dateFrom);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Icon = Resources.money_envelope_add_24_shadow;
            this.screenPanel1.ScreenName = "Expense Generated";
            this.screenPanel1.Size = new Size(0x11f, 0xac);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdRun);
            this.pnlButtonBar.Location = new Point(0, 0xac);
            this.pnlButtonBar.Size = new Size(0x11f, 50);
            this.label3.Location = new Point(12, 0x31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x105, 0x1d);
            this.label3.TabIndex = 9;
            this.label3.Text = "Choose a from date and a to date to view the Expense Generated between the two dates.";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 0x85);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2e, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Date To";
            this.dateTo.CustomFormat = "ddd dd/MM/yyyy";
            this.dateTo.Format = DateTimePickerFormat.Custom;
            this.dateTo.Location = new Point(0x51, 0x81);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new Size(0x7c, 20);
            this.dateTo.TabIndex = 7;
            this.dateFrom.CustomFormat = "ddd dd/MM/yyyy";
            this.dateFrom.Format = DateTimePickerFormat.Custom;
            this.dateFrom.Location = new Point(0x51, 0x5e);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new Size(0x7c, 20);
            this.dateFrom.TabIndex = 6;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 0x62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x38, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Date From";
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new Point(0xbb, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x58, 0x1c);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.cmdRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdRun.Image = Resources.check_16_plain;
            this.cmdRun.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdRun.Location = new Point(0x5d, 10);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new Size(0x58, 0x1c);
            this.cmdRun.TabIndex = 2;
            this.cmdRun.Text = "    &Run";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new EventHandler(this.cmdRun_Click);
            base.AcceptButton = this.cmdRun;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.CancelButton = this.cmdCancel;
            base.ClientSize = new Size(0x11f, 0xde);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmExpenseGenerated";
            this.Text = "Expense Generated";
            base.screenPanel1.ResumeLayout(false);
            base.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
