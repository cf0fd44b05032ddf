/*
 * Lists a record's anniversaries that fall from 14 days ago to 28 days ahead. When the
 * application's recordType is "1", it reads that person's dates. Otherwise it reads every person
 * linked through tblRelData whose rel_data_b is the record, and prefixes each message with the
 * person's forename. Each date goes through CheckDate, which appends a message and date row to the
 * shared annData table. LoadRecord then shows one date item per row, or a bold notice when no row
 * was added. CheckDate depends on annData having been created by LoadRecord first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class UpcomingAnniversariesInfo : Renlabex.Omega.Controls.InfoPanel
    {
        private DisplayTable displayTable1;
        /// <summary>
        /// Replaced on each LoadRecord. Column 0 holds the message and column 1 holds the
        /// anniversary date as a short date string.
        /// </summary>
        private DataTable annData;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            base.SuspendLayout();
            // 
            // displayTable1
            // 
            displayTable1.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            displayTable1.AutoScroll = true;
            displayTable1.BackColor = Color.Transparent;
            displayTable1.Cursor = Cursors.Default;
            displayTable1.LabelValueRatio = 0.5;
            displayTable1.Location = new Point(12, 0x22);
            displayTable1.Name = "displayTable1";
            displayTable1.Size = new Size(0x87, 0x71);
            displayTable1.TabIndex = 1;
            // 
            // UpcomingAnniversariesInfo
            // 
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            BackgroundImage = Renlabex.Omega.Properties.Resources.calendar31_plain_128;
            base.Controls.Add(displayTable1);
            IconImage = Renlabex.Omega.Properties.Resources.calendar31_shadow_24;
            base.Name = "UpcomingAnniversariesInfo";
            base.Priority = 90;
            Title = "Upcoming Anniversaries";
            base.Controls.SetChildIndex(displayTable1, 0);
            base.ResumeLayout(false);
        }
        #endregion
        
        private System.ComponentModel.IContainer components = null;
        
        public UpcomingAnniversariesInfo()
        {
            InitializeComponent();
            // Overrides the designer ratio of 0.5 so the message labels get most of the width.
            displayTable1.LabelValueRatio = 0.65;
        }

        public override string[] SupportedRecordTypes
        {
            get { return new string[] { "1", "3" }; }
        }

        public override void LoadRecord( string recordID )
        {
            // Clearing first means a non-numeric ID leaves an empty panel with no notice.
            displayTable1.Items.Clear();
            annData = new DataTable();
            annData.Columns.Add( "Message" );
            annData.Columns.Add( "TheDate" );

            long recordNumber;
            if ( !long.TryParse( recordID, out recordNumber ) )
                return;

            // The branch follows the application-wide recordType, not recordID. Any value other
            // than "1" takes the linked-persons branch.
            if ( Managers.ApplicationData[ "recordType" ] == "1" )
            {
                DataTable dtP = Managers.DataManager.Query( "SELECT * FROM tblPerson WHERE record_id = " + recordID );
                // If no person row exists, no dates are checked and the no-anniversaries notice is
                // shown.
                if ( dtP.Rows.Count > 0 )
                {
                    // The order of these calls sets the display order: birthday, baptism, joining,
                    // first communion, then marriage. The rows are not sorted by date.
                    CheckDate( dtP.Rows[ 0 ][ "person_dob" ].ToString(), "Birthday (Age " + Renlabex.Omega.Controls.Service.GetAge( dtP.Rows[ 0 ][ "person_dob" ].ToString() ) + ") :  " );
                    CheckDate( dtP.Rows[ 0 ][ "person_dobp" ].ToString(), "Baptism Anniversary: " );
                    CheckDate( dtP.Rows[ 0 ][ "person_doj" ].ToString(), "Joining Anniversary: " );
                    CheckDate( dtP.Rows[ 0 ][ "first_communion" ].ToString(), "First Communion: " );
                    CheckDate( dtP.Rows[ 0 ][ "person_marriage_date" ].ToString(), "Marriage: " );
                }
                if ( annData.Rows.Count == 0 )
                {
                    DisplayTableItemTextPair di = new DisplayTableItemTextPair( " This record has no upcoming anniversaries", "" );
                    di.UseBoldFont = true;
                    displayTable1.AddItem( di );
                }
            }
            else
            {
                // Returns one row per linked person, so a person may contribute up to five lines.
                DataTable dtF = Managers.DataManager.Query( "SELECT tblPerson.person_forename, tblPerson.record_id, tblPerson.person_dob, tblPerson.person_dobp, person_doj, first_communion, person_marriage_date " +
                    " FROM tblRelData INNER JOIN tblRecord ON tblRelData.rel_data_a = tblRecord.record_id INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id " +
                    " WHERE tblRelData.rel_data_b = " + recordID );
                foreach ( DataRow dr in dtF.Rows )
                {
                    String persondob = dr[ "person_dob" ].ToString();
                    CheckDate( persondob, dr[ "person_forename" ].ToString() + "'s Birthday (Age " + Renlabex.Omega.Controls.Service.GetAge( dr[ "person_dob" ].ToString() ) + ") : " );
                    CheckDate( dr[ "person_dobp" ].ToString(), dr[ "person_forename" ].ToString() + "'s Baptism Anniversary : " );
                    CheckDate( dr[ "person_doj" ].ToString(), dr[ "person_forename" ].ToString() + "'s Joining Anniversary: " );
                    CheckDate( dr[ "first_communion" ].ToString(), dr[ "person_forename" ].ToString() + "'s First Communion: " );
                    CheckDate( dr[ "person_marriage_date" ].ToString(), dr[ "person_forename" ].ToString() + "'s Marriage: " );
                }
                if ( annData.Rows.Count == 0 )
                {
                    DisplayTableItemTextPair di = new DisplayTableItemTextPair( " This family has no upcoming anniversaries", "" );
                    di.UseBoldFont = true;
                    displayTable1.AddItem( di );
                }
            }

            // Rows are shown in the order CheckDate added them.
            foreach ( DataRow dr in annData.Rows )
            {
                // The message becomes the label, and the value is read from the TheDate column of
                // the row set as Data.
                DisplayTableItemFieldValueDate dtit = new DisplayTableItemFieldValueDate( dr[ 0 ].ToString(), "TheDate" );
                dtit.UseBoldFont = false;
                displayTable1.AddItem( dtit );
                dtit.Data = dr;				
            }
            
        }
        /// <summary>
        /// Adds a line only when the date's day and month, moved into the current year (or the next
        /// year once more than 14 days past), fall
        /// between 14 days ago and 28 days ahead, both ends included. On 10 March, for example, the
        /// window runs from 25 February to 7 April.
        /// </summary>
        private void CheckDate( string TheDate, string Message )
        {
            try
            {
                // An empty or DBNull value becomes "", which fails to parse. The catch below then
                // skips it, so missing dates add nothing.
                DateTime dtOrig = DateTime.Parse( TheDate.ToString() );
                int TheYear = DateTime.Today.Year;
                // The date is rebuilt as a day/month/year string and parsed back, so this relies
                // on a day-first culture. A date more than 14 days past is moved into next year,
                // so early-January anniversaries are found in late December.
                DateTime dtThisYear = DateTime.Parse( dtOrig.Day + "/" + dtOrig.Month + "/" + TheYear );
                DateTime MinusTwoWeeks = DateTime.Today.AddDays( -14 );
                // For example, on 20 December the window runs from 6 December to 17 January.
                DateTime Plus4Weeks = DateTime.Today.AddDays( 28 );
                // In that example, 5 January in the current year falls before 6 December, so it
                // moves to next year's 5 January. That date falls inside the window and is added.
                if ( dtThisYear.CompareTo( MinusTwoWeeks ) < 0 )
                    dtThisYear = DateTime.Parse( dtOrig.Day + "/" + dtOrig.Month + "/" + ( TheYear + 1 ) );
                
                if ( MinusTwoWeeks.CompareTo( dtThisYear ) <= 0
                    && dtThisYear.CompareTo( Plus4Weeks ) <= 0 )
                {
                    DataRow dr = annData.NewRow();
                    dr[ 0 ] = Message;
                    // Stored as text in the current culture's short date format.
                    dr[ 1 ] = dtThisYear.ToShortDateString();
                    annData.Rows.Add( dr );
                }
                else
                    return;
            }
            catch ( Exception ) { }
        }
    }
}
