/*
 * Selects individual records in three stages. First it registers the table fields, the computed
 * fields, one field per category and the joins from tblRecord. Then it builds and runs the SQL,
 * with a WHERE clause limited to the chosen record types. Last it filters the rows in memory:
 * non-member and inactive rows are removed before PostQuery, and rows with an empty chosen
 * district column are removed after it. Options come from the public properties or from the
 * settings control. SynchronizeToSettings copies the control's values back, so it must run after
 * the user edits that control and before QueryData.
 */
using System;
using System.Collections.Generic;
using Renlabex.Reports.Generation;
using Renlabex.Omega.CustomFields;
using System.Data;

namespace Renlabex.Omega.DataSelections
{
	using static Renlabex.Omega.Core.Managers;
    [Serializable]
    class Members : Omega.Controls.OmegaDataSelection
    {

        /// <summary>
        /// Not serialized. It holds only the control most recently returned by SettingsControl and
        /// stays null until that property is read.
        /// </summary>
        [NonSerialized]
        private MembersSettings memberSettings;
        private bool showNonMembers = false;
        private bool showInactive = false;
        private bool excludeNoDistrict = false;
        private int districtNumber = 0;

        /// <summary>
        /// Comma-separated record type IDs used to build the SQL filter. The default is type 1
        /// alone.
        /// </summary>
        private string recordTypes = "1";


        public Members()
        {
            Category = "Membership";
            Description = "Select membership records including all personal, address and financial fields.";
            Title = "Individuals";
            Image = Omega.Properties.Resources.user1_32;
            primaryTableName = "tblRecord";

            SecurityCode = "Membership\\View";
            IsDefault = true;

            Priority = 20;

            Initialize();
        }

        public bool ShowNonMembers
        {
            get { return showNonMembers; }
            set { showNonMembers = value; }
        }

        public bool ShowInactive
        {
            get { return showInactive; }
            set { showInactive = value; }
        }

        public bool ExcludeNoDistrict
        {
            get { return excludeNoDistrict; }
            set { excludeNoDistrict = value; }
        }

        /// <summary>
        /// This property can only be set. 0 turns the district filter off. Any other value n picks
        /// the column named "D" plus n, so 2 gives "D2", and QueryData checks that column when
        /// ExcludeNoDistrict is true.
        /// </summary>
        public int DistrictNumber
        {
            set { districtNumber = value; }
        }

        public override void Initialize()
        {
            base.Initialize();

            LoadFieldsFromTable("tblRecord", "Records");
            LoadFieldsFromTable("tblPerson", "Records");
            LoadFieldsFromTable("tblName", "Records");
            LoadFieldsFromTable("tblRecordNotes", "Records");
            LoadFieldsFromTable("tblGiftAid", "Records");

            DistrictNumber districtNumber1 = new DistrictNumber(1);
            StandardFields.Add(districtNumber1);

            DistrictNumber districtNumber2 = new DistrictNumber(2);
            StandardFields.Add(districtNumber2);

            DistrictNumber districtNumber3 = new DistrictNumber(3);
            StandardFields.Add(districtNumber3);

            DistrictContact districtContact1 = new DistrictContact(1);
            StandardFields.Add(districtContact1);

            DistrictContact districtContact2 = new DistrictContact(2);
            StandardFields.Add(districtContact2);

            DistrictContact districtContact3 = new DistrictContact(3);
            StandardFields.Add(districtContact3);

            Voter voterField = new Voter();
            StandardFields.Add(voterField);

            CustomFields.CommunionAttendance communionField = new CustomFields.CommunionAttendance();
            StandardFields.Add(communionField);

            Contributor contributorField = new Contributor();
            StandardFields.Add(contributorField);

            PastoralType pastoralField = new PastoralType();
            StandardFields.Add(pastoralField);

            MaritalStatus maritalField = new MaritalStatus();
            StandardFields.Add(maritalField);

            EmploymentStatus employmentField = new EmploymentStatus();
            StandardFields.Add(employmentField);

            FamilyRoleLookup familyRoleField = new FamilyRoleLookup();
            StandardFields.Add(familyRoleField);

            AddressString addressField = new AddressString();
            StandardFields.Add(addressField);

            GiftAidStatus giftAidField = new GiftAidStatus();
            StandardFields.Add(giftAidField);

            PledgeAmount pledgeField = new PledgeAmount();
            StandardFields.Add(pledgeField);

            Initials initialsField = new Initials();
            StandardFields.Add(initialsField);

            // Add the categories in...
            DataTable tblCategory = DataManager.Query("SELECT category_id, category_name FROM tblCategory");
            // Adds one Category field per row of tblCategory. Its FieldName is taken from
            // CategoryName after CategoryID is set.
            foreach (DataRow dr in tblCategory.Rows)
            {
                Category field = new Category();
                field.CategoryID = dr[0].ToString();
                field.FieldName = field.CategoryName;

                bool exists = false;
                // The scan does not stop at a match. The flag only records whether any existing
                // field has the same FieldName, so a duplicate category, or one whose name matches
                // a standard field, is skipped.
                foreach (Field f in StandardFields)
                {
                    if (f.FieldName == field.FieldName)
                    {
                        exists = true;
                    }
                }

                if (exists == false)
                {
                    StandardFields.Add(field);
                }
            }

            // Only tblPerson is marked Mandatory. tblPerson and tblGiftAid set JoinType to LEFT,
            // while tblName and tblRecordNotes keep the default JoinType of JoinInformation.
            JoinInformation j = new JoinInformation();
            j.TableName = "tblPerson";
            j.JoinType = "LEFT";
            j.ParentTable = "tblRecord" ;
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            j.Mandatory = true;
            joins.Add(j.TableName, j);

            j = new JoinInformation();
            j.TableName = "tblName";
            j.ParentTable = "tblRecord";
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            joins.Add(j.TableName, j);

            j = new JoinInformation();
            j.TableName = "tblRecordNotes";
            j.ParentTable = "tblRecord";
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            joins.Add(j.TableName, j);

            j = new JoinInformation();
            j.TableName = "tblGiftAid";
            j.JoinType = "LEFT";
            j.ParentTable = "tblRecord";
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            joins.Add(j.TableName, j);

            // QueryData reads non_member and record_inactive by name from each returned row.
            HiddenFields.Add("tblRecord.record_id");
            HiddenFields.Add("tblRecord.record_type");
            HiddenFields.Add("tblRecord.record_family");
            HiddenFields.Add("tblPerson.non_member");
            HiddenFields.Add("tblRecord.record_inactive");
            HiddenFields.Add("tblRecord.pastoral_type_id");
            HiddenFields.Add("tblPerson.marital_status");
            HiddenFields.Add("tblPerson.employment_status");
            HiddenFields.Add("tblRecord.record_family_role");
        }

        /// <summary>
        /// Every read creates a new control seeded from the current flags and replaces the stored
        /// one, so SynchronizeToSettings sees only the latest control.
        /// </summary>
        public override System.Windows.Forms.Control SettingsControl
        {
            get
            {
                memberSettings = new MembersSettings();
                memberSettings.IncludeInactive = showInactive;
                memberSettings.IncludeNonMembers = showNonMembers;

                return memberSettings;

            }
        }


        /// <summary>
        /// Does nothing if SettingsControl was never read. Otherwise it copies the two include
        /// flags back. The district options are not set from the control.
        /// </summary>
        public override void SynchronizeToSettings()
        {          
            if (memberSettings != null)
            {
                showInactive = memberSettings.IncludeInactive;
                showNonMembers = memberSettings.IncludeNonMembers;
            }
        }

        public override List<Field> PreviewFields
        {
            get 
            {
                List<Field> fields = new List<Field>();
                fields.Add(FieldByName("Records.Forename"));
                fields.Add(FieldByName("Records.Surname"));
                fields.Add(FieldByName("Records.D1"));
                return fields;
            }
        }

        public string RecordTypes
        {
            get { return recordTypes; }
            set { recordTypes = value; }
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers and rewrites each in plain
        /// form, so only integer text and commas reach the SQL. For example, " 1, 2,x,03" gives
        /// "1,2,3". Null, or input with no valid parts, gives an empty string.
        /// </summary>
        private static string SafeRecordTypes(string types)
        {
            if (types == null)
                return "";

            List<string> ids = new List<string>();
            foreach (string part in types.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    ids.Add(id.ToString());
            }
            return string.Join(",", ids.ToArray());
        }

        public override System.Data.DataSet QueryData(List<Field> fields)
        {
            // An empty result clears SystemWhereClause rather than producing "IN ()", so no record
            // type filter applies. The clause is assigned before ReturnSql builds the SQL.
            string types = SafeRecordTypes(recordTypes);
            if (types != "")
                SystemWhereClause = "record_type IN (" + types + ")";
            else
                SystemWhereClause = "";

            DataSet set = new DataSet();
            string sql = ReturnSql(fields);
            DataTable data = DataManager.Query(sql);
            // The table is named "Records", the same name the fields were loaded under and the
            // prefix used in PreviewFields.
            data.TableName = "Records";

            // Rows to drop are gathered first and removed after the loop, because removing rows
            // from data.Rows while enumerating it would invalidate the enumerator.
            List<DataRow> remove = new List<DataRow>();
            foreach (DataRow dr in data.Rows)
            {
                // Unless specified otherwise, exclude any recrods where non_member is true or record is inactive
                if (showNonMembers == false)
                {
                    // The value is compared as text with "True", so a false or DBNull value keeps
                    // the row.
                    if (dr["non_member"].ToString() == "True")
                    {
                        remove.Add(dr);
                        // continue skips the inactive check for a row already marked, so no row is
                        // added to the list twice.
                        continue;
                    
                    }
                }

                if (showInactive == false)
                {
                    if (dr["record_inactive"].ToString() == "True")
                    {
                        remove.Add(dr);
                        continue;
                    }
                }
            }

            foreach (DataRow dr in remove)
            {
                data.Rows.Remove(dr);
            }
            // The list is emptied so it can be reused for the district pass.
            remove.Clear();

            // The district check runs only after PostQuery has processed the table.
            PostQuery(data,fields);

            // Exclude any with no district number for this ministry.
            foreach (DataRow dr in data.Rows)
            {

                // For example, with ExcludeNoDistrict true and districtNumber 2, each row whose D2
                // value is empty or DBNull, since both convert to "", is removed. With
                // districtNumber 0, no row is removed.
                if (excludeNoDistrict)
                {
                    if (districtNumber != 0)
                    {
                        if (dr["D" + districtNumber].ToString() == "")
                            remove.Add(dr);
                    }
                }

            }

            foreach (DataRow dr in remove)
            {
                data.Rows.Remove(dr);
            }

            set.Tables.Add(data);

            return set;
        }


    }

}
