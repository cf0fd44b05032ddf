/*
 * Shows, for one person record, whether the person is a communicant and the date of their latest
 * communion, with a button that opens a history dialog. The constructor builds two display items
 * bound to column names. LoadRecord runs one grouped query and passes its row to each field item.
 * It also stores the ID for the history button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using Renlabex.Controls.DisplayTable;


namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public partial class CommunionInfo : Renlabex.Omega.Controls.InfoPanel
    {
        /// <summary>
        /// Set by LoadRecord and read by cmdHistory_Click; it stays null until a record has been
        /// loaded.
        /// </summary>
        private string recordID;

        public CommunionInfo()
        {
            InitializeComponent();

            Denominations = Renlabex.Omega.Controls.Denominations.PCI;

            // Replaces the 0.5 ratio set in the designer.
            displayTable1.LabelValueRatio = 0.65;


            // Items bind by column name, so "person_communicant" must match a column selected in
            // LoadRecord's query.
            DisplayTableItemFieldValueYesNo item = new DisplayTableItemFieldValueYesNo( "Communicant", "person_communicant" );
            displayTable1.AddItem( item );


            // comm_date comes from MAX over a LEFT JOIN, so a person with no communion rows gets a
            // null date; HideIfBlank is off so the row stays visible in that case.
            DisplayTableItemFieldValueDate date = new DisplayTableItemFieldValueDate( "Last Communion", "comm_date" );
            date.HideIfBlank = false;
            date.CheckValue = "";
            date.DefaultValue = "None Attended";
            displayTable1.AddItem( date );
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "1" };
            }
        }

        public override string SelectedTab
        {
            get
            {
                return "CommunionTab";
            }
        }

        public override void LoadRecord( string recordID )
        {
            Debug.Assert( !string.IsNullOrEmpty( recordID ), "!String.IsNullOrEmpty( recordID )" );

            this.recordID = recordID;

            long id;
            // An ID that does not parse leaves id at 0, so "abc" queries record_id = 0; only the
            // parsed long is put into the SQL text.
            long.TryParse( recordID, out id );

            // The LEFT JOIN plus GROUP BY gives one row per person even with zero tblCommunion
            // rows.
            string query =
                "SELECT tblPerson.record_id, MAX( tblCommunion.comm_date ) AS comm_date, tblPerson.person_communicant FROM tblPerson " +
 			    "LEFT JOIN tblCommunion on tblCommunion.record_id = tblPerson.record_id " +
 			    "WHERE tblPerson.record_id = " + id +
 			    " GROUP BY tblPerson.record_id, person_communicant";

            DataTable t = DataManager.Query( query );

            DataRow row = null;


            // With no matching person, the items are not touched and keep whatever row they were
            // last given.
            if( t.Rows.Count == 0 ) return;

            row = t.Rows[ 0 ];

            foreach( DisplayTableItem item in displayTable1.Items )
            {
                if( item is DisplayTableItemFieldValue )
                {
                    DisplayTableItemFieldValue f = item as DisplayTableItemFieldValue;
                    f.Data = row;
                }
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            // While expanded, each paint sets the height back to 150.
            if( !Expanded ) return;

            Height = 150;
        }
        private void cmdHistory_Click( object sender, EventArgs e )
        {
            // Opens modally for the ID stored by the last LoadRecord.
            Renlabex.Omega.Communion.CommunionHistoryScreen f = new Communion.CommunionHistoryScreen( recordID );
            f.ShowDialog();
        }
    }
}
