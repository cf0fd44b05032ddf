/*
 * Wraps an income report criteria control, filling the user control, and exposes that control's
 * selected income criteria as its own property.
 */
using System.Windows.Forms;

using Renlabex.Omega;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.CustomFields.Controls
{
    public partial class TransactionDateFieldSettings : UserControl
    {
        #region public methods
        public TransactionDateFieldSettings()
        {
            InitializeComponent();
        }
        #endregion

        #region public properties
        /// <summary>
        /// Holds no value of its own: reads and writes go straight to the inner criteria control.
        /// </summary>
        public SelectedIncomeCriteria IncomeCriteria
        {
            get { return this.incomeReportCriteria1.SelectedIncomeCriteria; }
            set { this.incomeReportCriteria1.SelectedIncomeCriteria = value; }
        }
        #endregion
    }
}
