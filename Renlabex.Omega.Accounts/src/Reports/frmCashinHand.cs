using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using Renlabex.Reports.Data;

using Renlabex.Omega.Core;

using Renlabex.Controls;

namespace Renlabex.Omega.Accounts.Reports
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Form listing the money received but not yet lodged as at a chosen date
    /// </summary>
    public partial class frmCashInHand : Renlabex.Omega.Controls.OmegaBaseForm
    {
        public frmCashInHand()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Lists donations whose journal summary is dated before the day after the chosen date. For
		/// 3 March, that means on or before 3 March. The batch's lodgement journal, if any, must be
		/// dated on or after that same boundary. Transactions whose batch has no lodgement are
		/// included.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
            dataGridView1.DataSource =  DataManager.Query( "SELECT record_name, batch_number, " +
                                                            "trans_date, trans_amount, fund_name, ledger_title " +
                                                            "FROM tblJournalSummary " +
                                                            "INNER JOIN tblFund ON tblJournalSummary.fund_id = tblFund.fund_id " +
                                                            "INNER JOIN tblLedger ON tblJournalSummary.credit_ledger = tblLedger.ledger_id " +
                                                            "INNER JOIN tblTransaction ON tblJournalSummary.journal_summary_id = tblTransaction.journal_summary_id " +
                                                            "INNER JOIN tblRecord ON tblRecord.record_id = tblTransaction.record_id " +
                                                            "INNER JOIN tblBatch ON tblTransaction.trans_batch = tblBatch.batch_number " +
                                                            "LEFT JOIN tblLodgement ON tblBatch.lodgement_id = tblLodgement.lodgement_id " +
                                                            "LEFT JOIN tblJournalSummary AS JournalSummary ON tblLodgement.journal_summary_id = JournalSummary.journal_summary_id " +
                                                            "WHERE tblJournalSummary.summary_date < " + DataManager.ReturnValueAsString( dateTimePicker1.Value.Date.AddDays( 1 ), SqlType.ddmmyyyy ) +
                                                            " AND (JournalSummary.summary_date IS NULL OR JournalSummary.summary_date >= " + DataManager.ReturnValueAsString( dateTimePicker1.Value.Date.AddDays( 1 ), SqlType.ddmmyyyy ) + ")" );

		}

        /// <summary>
        /// Exports the grid's table to CSV, then opens the file. It does nothing until Generate has
        /// filled the grid.
        /// </summary>
        private void cmdExport_Click(object sender, EventArgs e)
        {
            CsvExport exporter = new CsvExport(); 

            DataSet ds = new DataSet();
            DataTable dt = dataGridView1.DataSource as DataTable;
            if (dt == null)
                return;
            // A copy is added because a DataTable can belong to only one DataSet.
            ds.Tables.Add(dt.Copy());

            exporter.Export(ds);

            // Display the exported file

            try
            {
                // Opens the file with its associated program. Any failure shows an alert instead
                // of throwing.
                Process.Start(exporter.FilePath);
            }
            catch
            {
                Prompt.Alert("Sorry, the exported file could not be opened.", "Export Error");
            }
        }
    }
}
