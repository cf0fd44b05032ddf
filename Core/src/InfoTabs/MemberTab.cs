using System;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The person tab of the edit wizard (record type "1"): name, general details, address and
    /// phone, in boxes named after their tblPerson and tblRecord columns. It is the first tab to
    /// save, so a new person's record id is in ApplicationData["recordID"] before the other tabs
    /// save theirs.
    /// </summary>
    public partial class MemberTab : ChurchInfoTab
    {
        /// <summary>
        /// The shared table wrappers the other tabs of the wizard use too; the tab leaves them on
        /// this person's rows when it has saved.
        /// </summary>
        private Table tblRecord;
        private Table tblPerson;
        private string recordId = "";
        private bool newRecord = false;
        private bool noFamily = false;
        private string familyId = "";
        private bool wasDeceased = false;

        public MemberTab()
        {
            InitializeComponent();

            tblRecord = RelationshipManager.Tables[ "tblRecord" ];
            tblPerson = RelationshipManager.Tables[ "tblPerson" ];

            // Gender is kept as "M" or "F" (RelationshipMarriage.SelectA looks for "M").
            DataTable genders = new DataTable();
            genders.Columns.Add( "key" );
            genders.Columns.Add( "value" );
            genders.Rows.Add( "", "" );
            genders.Rows.Add( "M", "Male" );
            genders.Rows.Add( "F", "Female" );
            person_gender.DataSource = genders;
            person_gender.DisplayMember = "value";
            person_gender.ValueMember = "key";

            marital_status.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable( DataManager.Query( "SELECT status_id, status_description FROM tblMaritalStatuses" ), "" );
            marital_status.DisplayMember = "status_description";
            marital_status.ValueMember = "status_id";
            employment_status.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable( DataManager.Query( "SELECT status_id, status_description FROM tblEmploymentStatuses" ), "" );
            employment_status.DisplayMember = "status_description";
            employment_status.ValueMember = "status_id";
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "1" };
            }
        }

        /// <summary>
        /// A new person joins the family whose id ApplicationData holds and starts at its address
        /// and phone; with noFamily a family of their own is made when they are saved.
        /// </summary>
        public override void New( bool noFamily )
        {
            newRecord = true;
            this.noFamily = noFamily;
            if( noFamily ) return;

            familyId = ApplicationData[ "recordID" ];
            Table family = tblRecord.Clone();
            family.Query( "record_id = " + long.Parse( familyId ) );
            family.PopulateControlData( this );
            if( record_address_no.Text == "0" ) record_address_no.Text = "";
        }

        public override void LoadRecord( string recordID )
        {
            recordId = recordID;
            newRecord = false;
            long id = long.Parse( recordId );
            tblRecord.Query( "record_id = " + id );
            tblRecord.PopulateControlData( this );
            if( record_address_no.Text == "0" ) record_address_no.Text = "";
            tblPerson.Query( "record_id = " + id );
            tblPerson.PopulateControlData( this );
            wasDeceased = person_deceased.Checked;
        }

        /// <summary>
        /// Writes the person's record and person rows (new ones, with the family link, for a new
        /// person); a person newly marked deceased becomes inactive, and the death wizard settles
        /// their marriage and envelope where it has something to do.
        /// </summary>
        public override void Save()
        {
            if( newRecord )
            {
                if( noFamily ) familyId = NewFamily();
                tblRecord.NewRecord();
                tblPerson.NewRecord();
                tblRecord.CurrentRow[ "record_type" ] = 1;
                tblRecord.CurrentRow[ "record_family" ] = familyId;
            }
            else
            {
                tblRecord.Query( "record_id = " + long.Parse( recordId ) );
                tblPerson.Query( "record_id = " + long.Parse( recordId ) );
                if( tblPerson.CurrentRow == null ) tblPerson.NewRecord();
            }

            tblRecord.GatherControlData( this );
            AddressLines( tblRecord.CurrentRow );
            tblRecord.CurrentRow[ "record_name" ] = ( person_forename.Text.Trim() + " " + person_surname.Text.Trim() ).Trim();
            bool deceased = person_deceased.Checked && !wasDeceased;
            if( deceased ) tblRecord.CurrentRow[ "record_inactive" ] = true;
            tblRecord.Save();
            recordId = tblRecord.CurrentRow[ "record_id" ].ToString();

            tblPerson.GatherControlData( this );
            tblPerson.CurrentRow[ "record_id" ] = recordId;
            tblPerson.Save();

            // The sort key ends in the id, as a family's does, so that namesakes stay apart.
            tblRecord.CurrentRow[ "record_sort" ] = person_surname.Text.Trim() + " " + person_forename.Text.Trim() + "-" + recordId;
            tblRecord.CurrentRow[ "id" ] = tblPerson.CurrentRow[ "person_id" ];
            tblRecord.Save();

            ApplicationData[ "recordID" ] = recordId;

            if( newRecord )
            {
                JoinFamily();
                ChurchMain.ReconstructNamingOptions( recordId );
            }

            if( deceased )
            {
                wasDeceased = true;
                LogManager.LogMessage( "1010", recordId );
                frmWizardDeath wizard = new frmWizardDeath( recordId );
                if( wizard.ShouldShow ) wizard.ShowDialog();
            }
        }

        /// <summary>
        /// The first address line and the address hash, built from the boxes as the family tab
        /// builds them.
        /// </summary>
        private void AddressLines( DataRow row )
        {
            string houseNo = record_address_no.Text;
            if( houseNo == "0" ) houseNo = "";
            string address_1 = ( houseNo + record_address_flat.Text + " " + record_address_street.Text ).Trim();
            row[ "record_address_1" ] = address_1;
            row[ "record_address_hash" ] = ( address_1 + record_address_2.Text.Trim() + record_address_town.Text.Trim() + record_address_postcode.Text.Trim() ).ToLower();
        }

        /// <summary>
        /// A family record (type "3", its own family) named after the person's surname, at their
        /// address and phone, with its names; returns its id.
        /// </summary>
        private string NewFamily()
        {
            Table family = tblRecord.Clone();
            family.NewRecord();
            family.GatherControlData( this );
            AddressLines( family.CurrentRow );
            family.CurrentRow[ "record_type" ] = 3;
            family.CurrentRow[ "record_name" ] = person_surname.Text.Trim();
            family.Save();
            string id = family.CurrentRow[ "record_id" ].ToString();
            family.CurrentRow[ "record_family" ] = id;
            family.CurrentRow[ "record_sort" ] = person_surname.Text.Trim() + "-" + id;
            family.Save();

            // A family's names are all its family name, as the family tab sets them.
            Table names = RelationshipManager.Tables[ "tblName" ].Clone();
            names.NewRecord();
            names.CurrentRow[ "record_id" ] = id;
            foreach( string name in new string[] { "address_general", "address_formal", "address_legal", "address_report", "salutation_general", "salutation_formal", "salutation_legal", "salutation_report" } )
                names.CurrentRow[ "name_" + name ] = person_surname.Text.Trim();
            names.Save();

            // Its tblFamily row, keyed by its id, as the family tab keys one (a Table insert leaves
            // out a key that is not an autonumber, and the row has nothing else yet).
            DataManager.Execute( "INSERT INTO tblFamily (record_id) VALUES (" + DataManager.ReturnValueAsString( id, SqlType.BigNumber ) + ")" );

            LogManager.LogMessage( "1002", id );
            return id;
        }

        /// <summary>
        /// Links the new person to their family (relationship 3), after the members it has.
        /// </summary>
        private void JoinFamily()
        {
            Table link = RelationshipManager.Tables[ "tblRelData" ].Clone();
            link.NewRecord();
            link.CurrentRow[ "rel_id" ] = 3;
            link.CurrentRow[ "rel_data_a" ] = recordId;
            link.CurrentRow[ "rel_data_b" ] = familyId;
            link.CurrentRow[ "rel_active" ] = true;
            link.CurrentRow[ "rel_index" ] = Convert.ToInt32( DataManager.ReturnValue( "SELECT COUNT(*) FROM tblRelData WHERE rel_id = 3 AND rel_data_b = " + long.Parse( familyId ) ) );
            link.Save();
        }

        /// <summary>
        /// A person must have a surname: focus stays in the box until one is given.
        /// </summary>
        private void person_surname_Validating( object sender, System.ComponentModel.CancelEventArgs e )
        {
            if( person_surname.Text.Trim() != "" ) return;
            Prompt.Error( "Please enter the person's surname.", "Person's Surname" );
            e.Cancel = true;
        }
    }
}
