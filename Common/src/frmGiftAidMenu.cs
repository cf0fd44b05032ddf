/*
 * Shows a full-window menu panel offering two Gift Aid claim screens, built by
 * InitializeComponent.
 */
using System.Windows.Forms;
#pragma warning disable 1591

namespace Renlabex.Omega
{
    public partial class frmGiftAidMenu: Form
    {
        public frmGiftAidMenu()
        {
            InitializeComponent();
        }
    }
}
#pragma warning restore 1591
