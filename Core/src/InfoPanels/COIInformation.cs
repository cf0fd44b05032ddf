using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class COIInformation : InfoPanel
    {
        private DisplayTable displayTable1;

        private string recordID;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ( ( System.Windows.Forms.AnchorStyles )
             ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                 | System.Windows.Forms.AnchorStyles.Left )
                 | System.Windows.Forms.AnchorStyles.Right ) );
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayTable1.LabelValueRatio = 0.5D;
            this.displayTable1.Location = new System.Drawing.Point( 13, 34 );
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size( 201, 106 );
            this.displayTable1.TabIndex = 2;
            // 
            // COIInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.BackgroundImage = global::Renlabex.Omega.Properties.Resources.column_preferences_128_plain;
            this.Controls.Add( this.displayTable1 );
            this.IconImage = global::Renlabex.Omega.Properties.Resources.column_preferences;
            this.Name = "COIInformation";
            this.Priority = 120;
            this.Size = new System.Drawing.Size( 218, 147 );
            this.Tag = "Useful Information";
            this.Title = "Useful Information";
            this.Controls.SetChildIndex( this.displayTable1, 0 );
            this.ResumeLayout( false );
        }

        private IContainer components = null;

        public COIInformation()
        {
            this.InitializeComponent();

            this.Denominations = Denominations.COI;

            this.displayTable1.LabelValueRatio = 0.65;

            DisplayTableItemFieldValueYesNo yesNo1 = new DisplayTableItemFieldValueYesNo( "Resident", "person_resident" );
            this.displayTable1.AddItem( yesNo1 );

            DisplayTableItemFieldValueYesNo yesNo2 = new DisplayTableItemFieldValueYesNo( "General Vestry", "person_general_vestry" );
            this.displayTable1.AddItem( yesNo2 );

            DisplayTableItemFieldValueDate date1 = new DisplayTableItemFieldValueDate( "Registration Date", "person_vestry_date" );
            date1.HideIfBlank = true;
            date1.CheckValue = "";
            this.displayTable1.AddItem( date1 );

            DisplayTableItemFieldValueDate date2 = new DisplayTableItemFieldValueDate( "Confirmation Date", "person_doc" );
            date2.HideIfBlank = true;
            date2.CheckValue = "";
            this.displayTable1.AddItem( date2 );
        }

        #region Implementation of InfoPanel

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
                return "COITab";
            }
        }

        public override void LoadRecord( string recordID )
        {
#if DEBUG
            System.Diagnostics.Debug.Assert( !String.IsNullOrEmpty( recordID ), "!String.IsNullOrEmpty( recordID )" );
#endif
            this.recordID = recordID;

            long numericID;
            if( !long.TryParse( recordID, out numericID ) )
                return;

            string queryString = "SELECT tblPerson.record_id, tblPerson.person_vestry_date, tblPerson.person_general_vestry," +
                " tblPerson.person_resident, tblPerson.person_doc" +
                " FROM tblPerson WHERE tblPerson.record_id = " + numericID.ToString();

            DataTable personData = DataManager.Query( queryString );

            DataRow personRow = null;

            if( personData.Rows.Count == 0 )
                return;

            personRow = personData.Rows[0];

            foreach( DisplayTableItem item in this.displayTable1.Items )
            {
                // Are we a DisplayTableItemFieldValue?
                if( item is DisplayTableItemFieldValue )
                {
                    // Convert to a DisplayTableItemFieldValue and set its Data property
                    DisplayTableItemFieldValue itemFieldValue = item as DisplayTableItemFieldValue;

                    itemFieldValue.Data = personRow;
                }
            }
        }

        #endregion

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            if( !this.Expanded )
                return;

            this.Height = 150;
        }
    }
}
