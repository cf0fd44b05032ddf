/*
 * Home block titled "Setup Tasks": the constructor builds the designer layout, reads all funds and
 * creates a link label, checking for no funds.
 */
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Controls;
using static Renlabex.Omega.Core.Managers;

namespace Renlabex.Omega.Home.BlockControls
{
    public partial class ctlSetupTasks : BlockControl
    {
        public ctlSetupTasks()
        {
            InitializeComponent();

            DataTable dataTable = DataManager.Query("SELECT * FROM tblFund");

            LinkLabel label = new LinkLabel();

            if (dataTable.Rows.Count == 0)
            {
            }
        }
    }
}
