/*
 * A user control that shows the option to group families sharing an address into one household,
 * and exposes that choice as a boolean.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Renlabex.Reports;

namespace Renlabex.Omega.DataSelections
{
    public partial class HouseholdSettings : UserControl
    {
        public HouseholdSettings()
        {
            InitializeComponent();
        }

        // Properties / Fields ////////////////////////////////////////////////

        public bool GroupByAddress
        {
            // No separate field is kept, so the value is the checkbox state.
            get { return this.chkGroupByAddress.Checked; }
            set { this.chkGroupByAddress.Checked = value; }
        }
    }
}
