/*
 * Editing tab for family records (type "3"). LoadRecord fills the controls from the tblRecord and
 * tblFamily rows for one ID. Save writes them back, builds a combined first address line and a
 * lowercased address hash, then calls Equivilate. Equivilate copies the new address and phone to
 * family members, and to type-4 records, whose stored values matched the pre-edit ones. Edits to
 * the family name are broadcast as naming updates, except while controls are being filled during a
 * load.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Renlabex.Omega.Core;

using System.Data;
using Renlabex.Controls;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
    public partial class FamilyMemberTab : ChurchInfoTab
    {
        /// <summary>
        /// Looked up once in the constructor; their current rows carry state from LoadRecord to
        /// Save.
        /// </summary>
        private Table tblRecord;
        private Table tblFamily;
        private string recordId;
        /// <summary>
        /// Holds a detached copy of the tblRecord row as it was before Save gathers the edits.
        /// </summary>
        private DataTable copyTable;

        /// <summary>
        /// True only while LoadRecord fills controls, so record_name_TextChanged does not signal
        /// for loaded text.
        /// </summary>
        bool isLoading = false;

        public FamilyMemberTab()
        {
            InitializeComponent();

            tblRecord = RelationshipManager.Tables[ "tblRecord" ];
            tblFamily = RelationshipManager.Tables[ "tblFamily" ];
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                return new string[] { "3" };
            }
        }

        public override void New()
        {
            base.New();
            isLoading = false;
        }

        public override void LoadRecord(string recordID)
        {
            recordId = recordID;
            isLoading = true;
            long id;
            long.TryParse( recordId, out id );
            tblRecord.Query( "record_id = " + id );
 			tblRecord.PopulateControlData( this );

            // A stored house number of 0 is shown as blank.
            if( tblRecord.CurrentRow[ "record_address_no" ].ToString() == "0" ) record_address_no.Text = "";

            tblFamily.Query( "record_id = " + id );
			tblFamily.PopulateControlData( this );

            isLoading = false;
        }

        public override void Save()
        {
            // Clone copies only the schema, and ImportRow then adds the current row before any
            // edits are gathered; Equivilate compares other records against this original.
            copyTable = tblRecord.Data.Clone();
            copyTable.ImportRow( tblRecord.CurrentRow );
            DataRow original = copyTable.Rows[ 0 ];

            string houseNo = record_address_no.Text.ToString();
            if( houseNo == "0" ) houseNo = "";
            // Number and flat are joined with no space. For example, "12", "A" and "Mill Rd" give
            // "12A Mill Rd"; with no number and no flat, " Mill Rd" trims to "Mill Rd".
            string address_1 = houseNo +
                record_address_flat.Text.ToString() + " " +
                record_address_street.Text.ToString();
            tblRecord.CurrentRow[ "record_address_1" ] = address_1.Trim();

            // The pieces are joined without separators and lowercased. For example, "12A Mill Rd",
            // "", "TOWN" and "AB1 2CD" give "12a mill rdtownab1 2cd". House name and county are
            // not part of the hash.
            string addressHash = address_1.Trim() +
                record_address_2.Text.ToString().Trim() +
                record_address_town.Text.ToString().Trim() +
                record_address_postcode.Text.ToString().Trim();

            addressHash = addressHash.ToLower();

            tblRecord.CurrentRow[ "record_address_hash" ] = addressHash;

            tblRecord.GatherControlData( this );
            // Set after gathering so the row takes the typed name; for a record ID of 42 named
            // "Smith", record_sort becomes "Smith-42".
            tblRecord.CurrentRow[ "record_name" ] = record_name.Text;
            tblRecord.CurrentRow[ "record_sort" ] = record_name.Text + "-" + tblRecord.CurrentRow[ "record_id" ].ToString();

            // Runs after GatherControlData, so it only changes what the text box shows.
            if( record_address_no.Text == "0" ) record_address_no.Text = "";

            tblRecord.Save();

            // A record with no tblFamily row gets a new one keyed by recordId, and the controls
            // are gathered into it on this save.
            if( tblFamily.CurrentRow == null )
            {
                // A record with no tblFamily row gets a new one, keyed by recordId.
                tblFamily.NewRecord();
                tblFamily.GatherControlData( this );
                tblFamily.CurrentRow[ "record_id" ] = recordId;
            }
            else
            {
                tblFamily.GatherControlData( this );
            }

			tblFamily.Save();

            // Must run after both saves, using the pre-edit snapshot, so that matching is against
            // the old hash and phone.
            Equivilate( recordId, original, tblRecord.CurrentRow );

            // Signals for the family's own record; Equivilate has already signalled for each
            // linked record it changed.
            ModuleManager.Signal( "updateMarriageAddresses", tblRecord.CurrentRow[ "record_id" ].ToString() );
        }

        /// <summary>
        /// Finds the family's members and the type-4 records that had the old address hash. Each
        /// one whose stored hash or phone equals the original value is rewritten with the new
        /// values and saved on its own.
        /// </summary>
        private void Equivilate( string recordId, DataRow origData, DataRow currentData )
        {
            // 1. Get all the members ids
            string[] members = ChurchMain.GetFamilyRecords( recordId );

            // Matches on the hash from before the edit, not the new one.
            DataTable contacts = DataManager.Query( "SELECT record_id FROM tblRecord WHERE record_type = 4 AND record_address_hash = " + DataManager.ReturnValueAsString( origData[ "record_address_hash" ].ToString(),  SqlType.String) );

            // 2. Build a list of all records that could be effected
            string[] records = new string[ members.Length + contacts.Rows.Count ];

            int n = 0;

            // Members fill the array first and contacts follow, so its length is exact; an ID in
            // both lists is processed twice.
            foreach( string member in members )
            {
                records[ n ] = member;
                n++;
            }

            foreach( DataRow foundRecord in contacts.Rows )
            {
                records[ n ] = foundRecord[ 0 ].ToString();
                n++;
            }

            // 3. Iterate through records that could be effected
            foreach( string record in records )
            {
                long id;
                long.TryParse( record, out id );

                // Each record is re-read from the database rather than taken from tblRecord.
                DataTable t = DataManager.Query( "SELECT * FROM tblRecord WHERE record_id = " + id );

                try
                {

                    // An ID with no row makes Rows[0] throw, and the catch moves on to the next
                    // record.
                    DataRow row = t.Rows[ 0 ];

                    bool shouldSave = false;

                    // 4. Check to see if the members address Hash and phone is the same as the one about to be changed is the same as the orginal data
                    if( row[ "record_address_hash" ].ToString() == origData[ "record_address_hash" ].ToString() )
                    {
                        // 5. If it is then change it to the new values
                        row[ "record_address_hash" ] = currentData[ "record_address_hash" ];
                        row[ "record_address_house" ] = currentData[ "record_address_house" ];
                        row[ "record_address_no" ] = currentData[ "record_address_no" ];
                        row[ "record_address_flat" ] = currentData[ "record_address_flat" ];
                        row[ "record_address_street" ] = currentData[ "record_address_street" ];
                        row[ "record_address_1" ] = currentData[ "record_address_1" ];
                        row[ "record_address_2" ] = currentData[ "record_address_2" ];
                        row[ "record_address_town" ] = currentData[ "record_address_town" ];
                        row[ "record_address_county" ] = currentData[ "record_address_county" ];
                        row[ "record_address_postcode" ] = currentData[ "record_address_postcode" ];
                        row[ "record_address_country" ] = currentData[ "record_address_country" ];

                        shouldSave = true;
                    }

                    // The phone is checked on its own. A member at the same address but with a
                    // different phone gets only the address fields.
                    if( row[ "record_phone" ].ToString() == origData[ "record_phone" ].ToString() )
                    {
                        // 5. Or the phone number
                        row[ "record_phone" ] = currentData[ "record_phone" ];

                        shouldSave = true;
                    }

                    if( shouldSave )
                    {
                        // Only rows with a change are saved and signalled.
                        DataManager.SaveRow( row, "tblRecord", "record_id" );

                        ModuleManager.Signal( "updateMarriageAddresses", row[ "record_id" ].ToString() );
                    }
                }
                catch( Exception )
                {

                }
            }
        }

        private void record_name_TextChanged( object sender, EventArgs e )
        {
            if( isLoading ) return;

            // The typed name goes to all eight address and salutation keys.
            Hashtable items = new Hashtable();

            items[ "name_address_general" ] = record_name.Text;
            items[ "name_address_formal" ] = record_name.Text;
            items[ "name_address_legal" ] = record_name.Text;
            items[ "name_address_report" ] = record_name.Text;
            items[ "name_salutation_general" ] = record_name.Text;
            items[ "name_salutation_formal" ] = record_name.Text;
            items[ "name_salutation_legal" ] = record_name.Text;
            items[ "name_salutation_report" ] = record_name.Text;

            ModuleManager.Signal( "updateNaming", items );
        }

        private void record_address_no_Validating( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // A blank number is allowed. Otherwise the text must parse as Int32, so "12a" or a
            // value beyond Int32 range shows the error, and Cancel keeps the focus in the box.
            if( record_address_no.Text.Trim() == "" ) return;
            try
            {
                Int32.Parse( record_address_no.Text.Trim() );
            }
            catch( System.Exception x )
            {
                Prompt.Error( "Address Number must be a valid number.", "Contact Address Number" );
                e.Cancel = true;
            }
        }
    }
}
