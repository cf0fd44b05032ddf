using System;
using System.Collections.Generic;
using Renlabex.Omega.Controls;


using Renlabex.Reports.Generation;

using Renlabex.Controls;

using System.Windows.Forms;
using System.Data;

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;


namespace Renlabex.Omega.DataSelections
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Selection of family records (record_type 3) built on tblRecord, with tblFamily joined in and
    /// tblName left-joined, so a family with no name row still comes through.
    /// </summary>
    [Serializable()]
    class Families : OmegaDataSelection
    {

        /// <summary>
        /// False by default, so families that no non-member person links to are dropped unless the
        /// caller asks to keep them.
        /// </summary>
        bool showNonMembers = false;
        bool excludeNoDistrict = false;
        int districtNumber = 0;

        public Families()
		{
            this.Category = "Membership";
            this.Description = "Select family records including address and district information.";
            this.Title = "Families";
            this.Image = Renlabex.Omega.Properties.Resources.users_family_32;
            primaryTableName = "tblRecord";
            this.Priority = 10;
            this.SecurityCode = "Membership\\View";
            this.Initialize();
        }

        public bool ShowNonMembers
        {
            get { return showNonMembers; }
            set { showNonMembers = value; }
        }

        public bool ExcludeNoDistrict
        {
            get { return excludeNoDistrict; }
            set { excludeNoDistrict = value; }
        }

        /// <summary>
        /// Write-only; zero means no district is chosen and the district filter in QueryData is
        /// then skipped even when ExcludeNoDistrict is set.
        /// </summary>
        public int DistrictNumber
        {
            set { districtNumber = value; }
        }

        /// <summary>
        /// Initialize runs from the constructor, so primaryTableName must already be set before it
        /// is called.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // load the fields from each table!
            this.LoadFieldsFromTable("tblFamily", "Records");
            this.LoadFieldsFromTable("tblRecord", "Records");
            this.LoadFieldsFromTable("tblName", "Records");

            // include those fields we do!
            CustomFields.DistrictNumber district1 = new CustomFields.DistrictNumber(1);
            this.StandardFields.Add(district1);

            CustomFields.DistrictNumber district2 = new CustomFields.DistrictNumber(2);
            this.StandardFields.Add(district2);

            CustomFields.DistrictNumber district3 = new CustomFields.DistrictNumber(3);
            this.StandardFields.Add(district3);

            CustomFields.DistrictContact districtContact1 = new CustomFields.DistrictContact(1);
            this.StandardFields.Add(districtContact1); 

            CustomFields.DistrictContact districtContact2 = new CustomFields.DistrictContact(2);
            this.StandardFields.Add(districtContact2); 

            CustomFields.DistrictContact districtContact3 = new CustomFields.DistrictContact(3);
            this.StandardFields.Add(districtContact3); 

            CustomFields.FamilyCount fc = new CustomFields.FamilyCount();
            this.StandardFields.Add(fc);

            CustomFields.AddressString addressstring = new CustomFields.AddressString();
            this.StandardFields.Add(addressstring); 

            // the family's own name, its record name ("Family Name" on the family tab), which the
            // family reports list beside the RecordName they sort on
            DbField familyName = new DbField();
            familyName.FieldName = "FamilyName";
            familyName.TableName = "Records";
            familyName.RealFieldName = "record_name";
            familyName.RealTableName = "tblRecord";
            familyName.FieldType = typeof(string);
            this.StandardFields.Add(familyName);

            // tblFamily uses the default join type and tblName a LEFT join, both keyed on
            // record_id back to tblRecord.
            JoinInformation renewalItem = new JoinInformation();
            renewalItem.TableName = "tblFamily";
            renewalItem.ParentTable = "tblRecord";
            renewalItem.ParentField = "record_id";
            renewalItem.ChildField = "record_id";
            // always joined: the join keeps the family records, and selects their hidden record_id
            renewalItem.Mandatory = true;
            this.joins.Add(renewalItem.TableName, renewalItem);

            renewalItem = new JoinInformation();
            renewalItem.TableName = "tblName";
            renewalItem.JoinType = "LEFT";
            renewalItem.ParentTable = "tblRecord";
            renewalItem.ParentField = "record_id";
            renewalItem.ChildField = "record_id";
            this.joins.Add(renewalItem.TableName, renewalItem);

            // Join keys and the record type stay out of the field list but are still selectable.
            this.HiddenFields.Add("tblFamily.record_id");
            this.HiddenFields.Add("tblRecord.record_type");
        }

        override public List<Field> PreviewFields
        {
            get
            {
                List<Field> fields = new List<Field>();
                fields.Add(this.FieldByName("Records.FamilyName"));
                fields.Add(this.FieldByName("Records.Address1"));
                fields.Add(this.FieldByName("Records.D1"));

                return fields;
            }
        }

        public override System.Data.DataSet QueryData(List<Field> fields)
        {
            DataSet results = new DataSet();

            // All removals happen on the fetched table in memory; the selection SQL itself is not
            // narrowed.
            string sql = this.ReturnSql(fields);  // get the correct sql!

            DataTable selectedResults = DataManager.Query(sql);
            selectedResults.TableName = "Records";

            // strip out all those no longer wanted!
            // 1. prepare list of all those to be removed - get a collection of DataRows to remove!
            // 2. delete each one!

            List<string> recordIDList = new List<string>();

            // find all family records no longer linked to a person!
            if (!showNonMembers) // don't exclude members!
            {
                // Family records that no person with non_member = 0 links to through tblRelData
                // (rel_data_a person, rel_data_b family) are marked for removal.
                string sql2a = "SELECT record_id\r\n                FROM tblRecord\r\n                WHERE record_type = 3 AND NOT record_id IN" +
                "\r\n                    (SELECT rel_data_b FROM tblRelData \r\n\t\t                INNER JOIN tblRecord " +
                    "on tblRelData.rel_data_a = tblRecord.record_id \r\n\t\t\t                INNER JOIN tblPerson " +
                    "ON tblrecord.record_id = tblPerson.record_id\r\n                                WHERE non_member = 0)" +
                    " order by tblRecord.record_id";

                DataTable memberIDResults = DataManager.Query(sql2a);

                foreach (DataRow dr in memberIDResults.Rows)
                {
                    recordIDList.Add(dr["record_id"].ToString());
                } // we have all the record_id's_to_remove now saved as a member of the list!
            }

            // find all inactive family records - compare to the record_id_to_remove_list!


            string sql2 = "SELECT record_id\r\n            FROM tblRecord\r\n            WHERE record_type = 3 AND NOT record_id IN" +
                    "\r\n                    (SELECT rel_data_b FROM tblRelData \r\n\t\t                INNER JOIN tblRecord on " +
                    "tblRelData.rel_data_a = tblRecord.record_id \r\n\t\t\t                WHERE record_inactive = 0) " +
                    "order by record_id";

            DataTable selectionResults = DataManager.Query(sql2);

            foreach(DataRow dr2 in selectionResults.Rows)
            {
                if (!recordIDList.Contains(dr2["record_id"].ToString()))
                {
                    recordIDList.Add(dr2["record_id"].ToString());
                }
            } // we now have alist of all those records which should be deleted - who are not inactive members!

            // now we try to remove all records from which are in this list!

            List<DataRow> dr_Remove = new List<DataRow>();
            
            // Rows are collected first and removed afterwards, because removing rows from the
            // table while a foreach walks it throws.
            foreach (DataRow dr in selectedResults.Rows)
            {
                // The ids are compared as strings because the lists hold ToString() values taken
                // from both queries.
                if (recordIDList.Contains(dr["record_id"].ToString()))
                {
                    // delete the row!
                    dr_Remove.Add(dr);
                } // gotta ditch this sucker!
            }  // we should now have a list of all those rows which should be removed!

            foreach(DataRow dr in dr_Remove)
            {
                selectedResults.Rows.Remove(dr);
            }

            // PostQuery runs before the district filter; the D columns are expected on the rows by
            // then, since the filter reads them by name.
            PostQuery(selectedResults, fields);

            recordIDList.Clear(); // re-use this mighty collection in hopes that it will break a clumsy world record!

            List<DataRow> dr_Remove2 = new List<DataRow>();

            // delete all those records who are not on the required district!
            foreach (DataRow dr in selectedResults.Rows)
            {
                if (excludeNoDistrict)
                {
                    if (districtNumber != 0)
                    {
                        // An empty district value counts as no district. If DistrictNumber names a
                        // column the table lacks, this lookup throws.
                        if (dr["D" + districtNumber.ToString()].ToString() == "")
                        {
                            dr_Remove2.Add(dr);
                        }
                    } // do nothing here - no district number selected!
                } // only do this if they wanted to exclude them!
            }

            foreach (DataRow dr1 in dr_Remove2)
            {
                selectedResults.Rows.Remove(dr1);
            }

            results.Tables.Add(selectedResults);

            return results;
        }
    }
}
