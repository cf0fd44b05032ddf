/*
 * Exposes a user control's envelope filter choices as boolean properties that read and write its
 * check box and three radio buttons directly.
 */
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Omega.DataSelections
{
    public partial class EnvelopeSettings : UserControl
    {
        public EnvelopeSettings()
        {
            InitializeComponent();
        }

        public bool IncludePending
        {
            get { return chkPending.Checked; }
            set { chkPending.Checked = value; }
        }
		
		/// <summary>
		/// The three radio buttons share one container, so setting one true clears the others;
		/// setting false selects nothing else.
		/// </summary>
		public bool ShowAllocated
		{
			get { return rdAllocated.Checked; }
			set { rdAllocated.Checked = value; }
		}

		public bool ShowUnallocated
		{
			get { return rdUnallocated.Checked; }
			set { rdUnallocated.Checked = value; }
		}

		public bool ShowBoth
		{
			get { return rdBoth.Checked; }
			set { rdBoth.Checked = value; }
		}
    }
}
