using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.CustomFields.Controls
{
    /// <summary>
    /// Settings for the "Sum of Donations" field: the income criteria that select the donations,
    /// and whether the total is shown as Yes/No (Yes when it is above zero).
    /// </summary>
    public class TransactionAmountFieldSettings : UserControl
    {
        private Omega.IncomeRecording.Reports.IncomeReportCriteria incomeReportCriteria1 = new Omega.IncomeRecording.Reports.IncomeReportCriteria();
        private CheckBox chkOutputBoolean = new CheckBox();

        public TransactionAmountFieldSettings()
        {
            this.incomeReportCriteria1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.incomeReportCriteria1.SetBounds(0, 0, 434, 215);
            this.chkOutputBoolean.SetBounds(4, 219, 426, 20);
            this.chkOutputBoolean.Text = "Show Yes when there are donations, otherwise No, instead of the total";
            this.Controls.Add(this.incomeReportCriteria1);
            this.Controls.Add(this.chkOutputBoolean);
            this.Name = "TransactionAmountFieldSettings";
            this.Size = new System.Drawing.Size(434, 243);
        }

        /// <summary>
        /// Passes straight through to the hosted selector, as the date field's settings do.
        /// </summary>
        public SelectedIncomeCriteria IncomeCriteria
        {
            get { return this.incomeReportCriteria1.SelectedIncomeCriteria; }
            set { this.incomeReportCriteria1.SelectedIncomeCriteria = value; }
        }

        public bool OutputBoolean
        {
            get { return this.chkOutputBoolean.Checked; }
            set { this.chkOutputBoolean.Checked = value; }
        }
    }
}
