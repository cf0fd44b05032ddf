/*
 * Builds the Households data selection for the reporting engine. Initialize registers household
 * and record columns along with computed district, contact, count and address fields. QueryData
 * runs the generated SQL and then trims and patches the result in memory, in a fixed order. It
 * first drops households with no active linked record, then optionally those without a member,
 * then optionally those outside a district code range, and finally fills blank household names.
 * SettingsControl and SynchronizeToSettings share the householdSettings field to carry the
 * group-by-address choice back from the UI.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using System.Drawing.Design;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.CustomFields;
using Renlabex.Omega.Core;
namespace Renlabex.Omega.DataSelections
{
	[Serializable]
	class Households : OmegaDataSelection
	{
        /// <summary>
        /// Not serialized, so after deserialization it stays null until SettingsControl is read
        /// again; SynchronizeToSettings checks for that null.
        /// </summary>
        [NonSerialized]
        private HouseholdSettings householdSettings;
        private bool groupByAddress = false;
        private string recordTypes = "3";
        /// <summary>
        /// districtFrom and districtTo must both be set, must not be "0" and must parse as numbers
        /// before QueryData applies the district filter; otherwise no district filtering happens.
        /// </summary>
        private string districtFrom = null;
        private string districtTo = null;
        /// <summary>
        /// When false, QueryData also keeps households that have no district area under the
        /// selected district.
        /// </summary>
        private bool excludeNoDistrict = false;
        /// <summary>
        /// Matched against tblDistricts.district_no to find the district that the code range
        /// applies to.
        /// </summary>
        private string districtNumber = "";
        /// <summary>
        /// When false, QueryData drops households that have no linked person whose non_member flag
        /// is 0.
        /// </summary>
        private bool showNonMembers = false;

		#region Construction
		public Households()
		{
            Category = "Membership";
			Description = "Select household records including name & address details.";
			Title = "Households";
			Image = global::Renlabex.Omega.Properties.Resources.house_plain_32;
			primaryTableName = "tblRecord";
            SecurityCode = "Membership\\View";
			IsDefault = false;
			Priority = 30;
			// Runs after the metadata above is set and fills StandardFields, joins and
			// HiddenFields for this instance.
			Initialize();
		}
		#endregion

        #region Properties
        public bool GroupByAddress
        {
            get { return groupByAddress; }
            set { groupByAddress = value; }
        }
        #endregion
        #region Overrides
        public override void Initialize()
        {
            base.Initialize();
            // Columns from both tables are loaded under the single table name "Households", so
            // they are looked up as Households.<column>, as PreviewFields does.
            LoadFieldsFromTable("tblFamily", "Households");
            
            LoadFieldsFromTable("tblRecord", "Households");
            // Three numbered district columns and three numbered district contact columns are
            // added, each tagged with the Households table name; the AddressString field keeps its
            // own table name.
            DistrictNumber field = new DistrictNumber(1);
            field.TableName = "Households";
            StandardFields.Add(field);
            DistrictNumber field2 = new DistrictNumber(2);
            StandardFields.Add(field2);
            field2.TableName = "Households";
            DistrictNumber field3 = new DistrictNumber(3);
            StandardFields.Add(field3);
            field3.TableName = "Households";

            DistrictContact dField = new DistrictContact(1);
            StandardFields.Add(dField);
            dField.TableName = "Households";
            DistrictContact d2Field = new DistrictContact(2);
            StandardFields.Add(d2Field);
            d2Field.TableName = "Households";
            DistrictContact d3Field = new DistrictContact(3);
            StandardFields.Add(d3Field);
            d3Field.TableName = "Households";
            FamilyCount fcount = new FamilyCount();
            StandardFields.Add(fcount);
            fcount.TableName = "Households";
            AddressString AddressField = new AddressString();
            StandardFields.Add(AddressField);
            
            // tblFamily is joined to tblRecord on record_id and marked mandatory, so each
            // household's tblFamily columns line up with its tblRecord row.
            JoinInformation joinInfo = new JoinInformation();
            joinInfo.TableName = "tblFamily";
            joinInfo.ParentTable = "tblRecord";
            joinInfo.ParentField = "record_id";
            joinInfo.ChildField = "record_id";
            joinInfo.Mandatory = true;
            joins.Add(joinInfo.TableName, joinInfo);
            // QueryData reads record_id from every returned row to match households against its
            // follow-up queries.
            HiddenFields.Add("tblRecord." + "record_id");
            HiddenFields.Add("tblRecord." + "record_type");
        }

        public override Control SettingsControl
        {
            get
            {
                // A new control is built on every read and remembered, so SynchronizeToSettings
                // copies back from the most recently created one.
                householdSettings = new HouseholdSettings();
                householdSettings.GroupByAddress = groupByAddress;
                return householdSettings;
            }
        }

        public override void SynchronizeToSettings()
        {
            if (householdSettings != null)
            {
                // Only the group-by-address choice goes through the control; the district and
                // member filters are set through their properties.
                groupByAddress = householdSettings.GroupByAddress;
            }
        }

        public override List<Field> PreviewFields
        {
            get
            {
                List<Field> fields = new List<Field>();
                fields.Add(FieldByName("Households.HouseholdName"));
                fields.Add(FieldByName("Households.Address1"));
                fields.Add(FieldByName("Households.D1"));
                return fields;
            }
        }

        public string RecordTypes
        {
            get { return recordTypes; }
            set { recordTypes = value; }
        }

        public string DistrictFrom
        {
            get { return districtFrom; }
            set { districtFrom = value; }
        }

        public string DistrictTo
        {
            get { return districtTo; }
            set { districtTo = value; }
        }

        public bool ExcludeNoDistrict
        {
            get { return excludeNoDistrict; }
            set { excludeNoDistrict = value; }
        }

        public string DistrictNumber
        {
            get { return districtNumber; }
            set { districtNumber = value; }
        }


        public bool ShowNonMembers
        {
            get { return showNonMembers; }
            set { showNonMembers = value; }
        }

        public override DataSet QueryData(List<Field> fields)
        {
            DataSet dataSet = new DataSet();
            // HouseholdName is appended when the caller left it out, because the naming pass near
            // the end reads and writes that column on every row. The caller's list is changed in
            // place.
            if (!fields.Contains(FieldByName("HouseholdName"))) fields.Add(FieldByName("HouseholdName"));
            string sql =ReturnSql(fields);

            DataTable source = Managers.DataManager.Query(sql);

            // Type-3 records that no active record links to as rel_data_b are empty households;
            // their ids are collected as strings so they can be compared with source.record_id.
            string sql1 = "SELECT record_id\r\n                FROM tblRecord\r\n                WHERE record_type = 3 AND NOT record_id IN\r\n                        (SELECT rel_data_b FROM tblRelData \r\n\t\t\t                Inner join tblRecord on tblRelData.rel_data_a = tblRecord.record_id \r\n\t\t\t\t                WHERE record_inactive = 0 ) order by record_id";
            DataTable results = Managers.DataManager.Query(sql1);
            List<string> names = new List<string>();
            foreach (DataRow row in results.Rows)
            {
                names.Add(row["record_id"].ToString());
            }
            // Rows are gathered first and removed after the loop, because removing from
            // source.Rows while enumerating it throws.
            List<DataRow> rowToDelete = new List<DataRow>();
            foreach (DataRow row in source.Rows)
            {
                if (names.Contains(row["record_id"].ToString()))
                    if (!rowToDelete.Contains(row))
                        rowToDelete.Add(row);
            }
            foreach (DataRow row in rowToDelete)
            {
                source.Rows.Remove(row);
            }
            // if non-members should not be shown...
            if (!showNonMembers)
            {


                // Type-3 records with no linked person whose non_member flag is 0, that is
                // households without a member, are removed the same way.
                string sql2 = "SELECT record_id\r\n                FROM tblRecord\r\n                WHERE record_type = 3 AND NOT record_id IN\r\n                        (SELECT rel_data_b FROM tblRelData \r\n\t\t\t                Inner join tblRecord on tblRelData.rel_data_a = tblRecord.record_id \r\n                            INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id\r\n\t\t\t\t                WHERE non_member = 0 ) order by record_id";
                DataTable results1 = Managers.DataManager.Query(sql2);
                List<string> names1 = new List<string>();
                foreach (DataRow row in results1.Rows)
                {
                    names1.Add(row["record_id"].ToString());
                }
                List<DataRow> rowToDelete1 = new List<DataRow>();
                foreach (DataRow row in source.Rows)
                {
                    if (names1.Contains(row["record_id"].ToString()))
                        if (!rowToDelete1.Contains(row))
                            rowToDelete1.Add(row);
                }
                foreach (DataRow row in rowToDelete1)
                {
                    source.Rows.Remove(row);
                }
            }
            //Add tblRecordDistricts & tblDistricts
            decimal codeFrom, codeTo;
            // Example: districtFrom "10" and districtTo "20" parse to 10 and 20 and enable the
            // filter; null, "0" or "abc" in either bound skips it. The invariant culture makes
            // "10.5" parse the same under any locale.
            if (districtFrom != null && districtFrom!="0" && districtTo != null && districtTo!="0"
                && decimal.TryParse(districtFrom, NumberStyles.Number, CultureInfo.InvariantCulture, out codeFrom)
                && decimal.TryParse(districtTo, NumberStyles.Number, CultureInfo.InvariantCulture, out codeTo))
            {
                // Apostrophes are doubled before the district number is quoted into SQL; an
                // unknown number yields the literal NULL for districtId.
                object districtValue = Managers.DataManager.ReturnValue("SELECT district_id FROM tblDistricts WHERE district_no = '" + (DistrictNumber ?? "").Replace("'", "''") + "'");
                string districtId = (districtValue == null || districtValue == DBNull.Value) ? "NULL" : districtValue.ToString();
                // Selects households whose district code lies between the two bounds, inclusive,
                // within that district.
                string sql3 = "SELECT tblRecord.record_id \r\n                    FROM tblRecordDistricts \r\n                    LEFT JOIN tblRecord ON tblRecordDistricts.record_id = tblRecord.record_id\r\n                    LEFT JOIN tblDistrictAreas ON tblRecordDistricts.district_area_id = tblDistrictAreas.district_area_id\r\n                    WHERE district_code >= " + codeFrom.ToString(CultureInfo.InvariantCulture) + " \r\n                    AND district_code <= " + codeTo.ToString(CultureInfo.InvariantCulture) + " \r\n                    AND tblDistrictAreas.district_id = " + districtId + " \r\n                    AND record_type = 3 ORDER BY tblRecord.record_id";

                DataTable results2 = Managers.DataManager.Query(sql3);
                if (!ExcludeNoDistrict)
                {
                    // Unless ExcludeNoDistrict is set, households with no area in that district
                    // are added to the keep list, so they survive the filter.
                    string sql4 = "SELECT record_id FROM tblRecord WHERE record_id NOT IN\r\n                        (SELECT tblRecordDistricts.record_id \r\n                        FROM tblRecordDistricts \r\n                        LEFT JOIN tblDistrictAreas ON tblRecordDistricts.district_area_id = tblDistrictAreas.district_area_id\r\n                        WHERE tblDistrictAreas.district_id = " + districtId + " )\r\n                        AND record_type = 3 ORDER BY tblRecord.record_id";
                    DataTable results3 = Managers.DataManager.Query(sql4);
                    foreach (DataRow row in results3.Rows)
                    {
                        results2.ImportRow(row);
                    }
                }
                // remove unwanted records
                List<string> names2 = new List<string>();
                foreach (DataRow row in results2.Rows)
                {
                    names2.Add(row["record_id"].ToString());
                }
                // The test is inverted here: rows missing from the keep list are the ones removed.
                List<DataRow> rowToDelete2 = new List<DataRow>();
                foreach (DataRow row in source.Rows)
                {
                    if (!names2.Contains(row["record_id"].ToString()))
                        rowToDelete2.Add(row);
                }
                foreach (DataRow row in rowToDelete2)
                {
                    source.Rows.Remove(row);
                }
            }
            // Each type-4 record that is the target of more than one active rel_id 2 link is
            // treated as a couple. Its formal name is paired with the lowest rel_id 3 family id
            // among the records linked to it.
            string sql5 = "SELECT tblName.name_address_formal AS Name, familyData.FamilyID                            \r\n                        FROM tblRecord LEFT JOIN tblName ON tblRecord.record_id = tblName.record_id\r\n                        LEFT JOIN \r\n                            (SELECT MIN( tblRelData.rel_data_b ) AS FamilyID, indivTable.rel_data_b AS MarriageID\r\n                                FROM tblRelData \r\n                                INNER JOIN tblRelData AS indivTable ON tblRelData.rel_data_a = indivTable.rel_data_a\r\n                                WHERE tblRelData.rel_id = 3\r\n                                 GROUP BY indivTable.rel_data_b\r\n                            ) AS familyData\r\n                                ON familyData.MarriageID  = tblRecord.record_id\r\n                        WHERE record_type = 4 AND tblrecord.record_id IN\r\n                            (SELECT rel_data_b FROM tblRelData \r\n\t\t\t                    WHERE rel_id = 2 and rel_active = 1 AND record_inactive = 0 GROUP BY rel_data_b HAVING COUNT(*) > 1 )";
            DataTable marriedCouples = Managers.DataManager.Query(sql5);
            Dictionary<string, string> marriedList = new Dictionary<string, string>();
            // Only the first couple found for a family id is kept; later ones are ignored.
            foreach (DataRow row in marriedCouples.Rows)
            {
                if (!marriedList.ContainsKey(row["FamilyID"].ToString()))
                    marriedList.Add(row["FamilyID"].ToString(), row["Name"].ToString());
            }


            // Every type-3 record is given a default name: the formal name of its first active
            // rel_id 3 member, ordered by rel_index.
            String sql6 = "SELECT record_id AS FamilyID FROM tblRecord WHERE record_type = 3";


            DataTable datatable = Managers.DataManager.Query(sql6);
            //Add column for the name 
            datatable.Columns.Add("record_name");

            datatable.Columns.Add("Name");

            // get the name of each household
            foreach (DataRow row in datatable.Rows)
            {
                // One query runs per household, with the FamilyID value spliced directly into the
                // SQL.
                String name = "SELECT top(1) name_address_formal from tblRelData\r\n                        INNER JOIN tblRecord ON rel_data_a = tblRecord.record_id\r\n                        INNER JOIN tblName ON rel_data_a = tblName.record_id\r\n                        WHERE rel_id = 3 AND record_inactive = 0 and rel_data_b = " + row["FamilyID"].ToString() + "\r\n                        ORDER BY rel_index";
                object dbNames = Managers.DataManager.ReturnValue(name);
                // When no active member has a name, Name ends up as an empty string, which marks
                // the household for removal below.
                if (dbNames != null)
                {
                    row["Name"] = dbNames.ToString();
                }
            }
            Dictionary<string, string> noMarriedList = new Dictionary<string, string>();
            foreach (DataRow row in datatable.Rows)
            {
                // Keyed by household id; Add throws if the same id appears twice.
                noMarriedList.Add(row["FamilyID"].ToString(), row["Name"].ToString());
            }

            List<DataRow> rowToDelete3 = new List<DataRow>();
            foreach (DataRow row in source.Rows)
            {
                // A household whose default name is empty has no named active member, so it is
                // dropped before any naming happens.
                if (noMarriedList.ContainsKey(row["record_id"].ToString()))
                {
                    if (noMarriedList[row["record_id"].ToString()] == "")
                    {
                        rowToDelete3.Add(row);
                        continue;
                    }
                }
                // A blank HouseholdName takes the couple's name first, and otherwise the first
                // member's name. Example: if household 17 has a couple entry, that name is used
                // even when another member comes first by rel_index.
                if (string.IsNullOrEmpty(row["HouseholdName"].ToString()))
                {
                    if (marriedList.ContainsKey(row["record_id"].ToString()))
                        row["HouseholdName"] = marriedList[row["record_id"].ToString()].ToString();
                    else if (noMarriedList.ContainsKey(row["record_id"].ToString()))
                    row["HouseholdName"] = noMarriedList[row["record_id"].ToString()].ToString();
                }
            }
            foreach (DataRow row in rowToDelete3)
            {
                source.Rows.Remove(row);
            }
            // The returned table takes the same Households name that the fields were tagged with.
            source.TableName = "Households";
            PostQuery(source, fields);
            dataSet.Tables.Add(source);
            return dataSet;
        }
        #endregion
    }
}
