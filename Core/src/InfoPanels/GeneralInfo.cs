/*
 * Panel for record type "3" that shows a single member-info item. LoadRecord fetches the tblRecord
 * row for the parsed ID and hands it to that item.
 */
using System.Data;
using System.Windows.Forms;
using Renlabex.Controls.DisplayTable;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
	public partial class GeneralInfo : Renlabex.Omega.Controls.InfoPanel
	{
		public GeneralInfo()
		{
			InitializeComponent();

            DisplayTableItemFieldValue item = new DisplayTableItemMemberInfo();
            displayTable1.AddItem( item );
        }

        public override void LoadRecord( string recordID )
        {
            long id;
            // A non-numeric ID leaves id at 0.
            long.TryParse( recordID, out id );
            string query = "SELECT * FROM tblRecord WHERE record_id = " + id;

            DataTable t = DataManager.Query( query );

            DataRow row = null;
            // Unlike CommunionInfo, a missing record still reaches the loop, so the items are
            // given null rather than keeping the previous row.
            if( t.Rows.Count > 0 ) row = t.Rows[ 0 ];

            foreach( DisplayTableItem item in displayTable1.Items )
            {
                if( item is DisplayTableItemFieldValue )
                {
                    DisplayTableItemFieldValue f = item as DisplayTableItemFieldValue;
				    f.Data = row;
                }
            }
        }

        /// <summary>
        /// Only calls the base, so this panel has no expanded-height handling.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "3" };
            }
        }

        public override string SelectedTab
        {
            get
            {
                // Names the tab this panel leads to.
                return "FamilyMemberTab";
            }
        }
    }
}
