/*
 * Shows the given DataTable in a grid that fills the form, by binding the table as the grid's data
 * source.
 */
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Pastoral
{
    public partial class frmTest : Form
    {
        public frmTest(DataTable data)
        {
            InitializeComponent();
            dataGridView1.DataSource = data;
        }
    }
}
