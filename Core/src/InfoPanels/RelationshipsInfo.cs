/*
 * Builds a relationships list for a record and hands it to a single relationship item in a display
 * table. LoadRecord first works out a group id: the linked family for record type "1", or the
 * record itself otherwise. It then lists every record linked to that id with its name, role, age
 * and status. For type "1" it also appends rows for the other parties of active rel_id 2 links.
 * SelectedTab reads the type stored by the last LoadRecord call to choose a tab.
 */
using System;
using System.Data;
using Renlabex.Controls.DisplayTable;
using System.Windows.Forms;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class RelationshipsInfo : Controls.InfoPanel
    {
        private System.ComponentModel.IContainer components = null;
        private DisplayTable displayTable1;
        public RelationshipsInfo()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.displayTable1 = new Renlabex.Controls.DisplayTable.DisplayTable();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right;
            this.displayTable1.AutoScroll = true;
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.LabelValueRatio = 0.5D;
            this.displayTable1.Location = new System.Drawing.Point(14, 34);
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size(133, 113);
            this.displayTable1.TabIndex = 2;
            // 
            // RelationshipsInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = Renlabex.Omega.Properties.Resources.users_family;
            this.Controls.Add(this.displayTable1);
            this.IconImage = Renlabex.Omega.Properties.Resources.users_family_shadow_32;
            this.Name = "RelationshipsInfo";
            this.Priority = 100;
            this.Title = "Relationships";
            this.Controls.SetChildIndex(this.displayTable1, 0);
            this.ResumeLayout(false);

        }
        #endregion
        private string recordID;

        /// <summary>
        /// Null until LoadRecord runs, so SelectedTab returns "MemberRelationshipsTab" before then.
        /// </summary>
        private string recordType;

        public override string[] SupportedRecordTypes
        {
            get
            {

                return new string[] { "1", "3" };
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // While collapsed the height is left alone. While expanded it is forced back to 150 on
            // every paint.
            if (!Expanded)
                return;

            Height = 150;
        }

        public override void LoadRecord(string recordID)
        {
            string personID = "";

            this.recordID = recordID;

            displayTable1.Items.Clear();
            recordType = DataManager.ReturnValue("SELECT record_type FROM tblRecord WHERE record_id = " + this.recordID).ToString();

            if (recordType == "1") //individual
            {
                HideEdit = false;
                // An individual's family is the rel_data_b of its rel_id 3 link; the family
                // members are then looked up from that id.
                // A person in no family (an imported contact) has no members to list.
                object family = DataManager.ReturnValue("SELECT rel_data_b FROM tblRelData WHERE rel_data_a = " + this.recordID + " AND rel_id = 3");
                personID = family == null ? "0" : family.ToString();
            }
            else
            {
                HideEdit = false;
                personID = this.recordID;
            }

            System.Data.DataTable dt = new System.Data.DataTable();
            // Members are the rel_data_a side of any link whose rel_data_b is the group id, with
            // no rel_id filter. For example, if record 12 has a rel_id 3 link to 40, personID is
            // "40" and every record linked to 40 is listed in rel_index order.
            dt = DataManager.Query("SELECT rel_data_a, rel_active FROM tblRelData WHERE rel_data_b = " + personID + " ORDER BY rel_index");

            // These columns are added after the query so each row can carry looked-up values.
            // Active stays unset for member rows and is filled only for the rows added later.
            dt.Columns.Add("Name");
            dt.Columns.Add("Role");
            dt.Columns.Add("Age");
            dt.Columns.Add("Marriage", typeof(bool));
            dt.Columns.Add("RecordInactive");
            dt.Columns.Add("NonMember");
            dt.Columns.Add("Active");
            
            string sql;
            System.Data.DataTable dtTemp;
            foreach (DataRow dr in dt.Rows)
            {
                sql = @"SELECT tblrecord.record_inactive, tblPerson.non_member, tblPerson.person_forename, tblFamilyRoles.RoleName, tblPerson.person_dob
                    FROM tblRecord 
                    LEFT JOIN tblFamilyRoles ON tblRecord.record_family_role = tblFamilyRoles.RoleID
                    LEFT JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id
                    WHERE tblRecord.record_id = " + dr["rel_data_a"].ToString();
                dtTemp = DataManager.Query(sql);
             
                // Each member's details come from the first row of a per-member query that joins
                // the record to its role and person data.
                dr["Name"] = dtTemp.Rows[0]["person_forename"].ToString();
                dr["Role"] = dtTemp.Rows[0]["RoleName"].ToString();

                // Age is computed only when a date of birth is present; otherwise the column stays
                // DBNull.
                if (dtTemp.Rows[0]["person_dob"].ToString() != "")
                    dr["Age"] = Renlabex.Omega.Controls.Service.GetAge(dtTemp.Rows[0]["person_dob"].ToString());

                dr["Marriage"] = false;
                dr["RecordInactive"] = dtTemp.Rows[0]["record_inactive"].ToString();
                dr["NonMember"] = dtTemp.Rows[0]["non_member"].ToString();
            }

            if (recordType == "1") //individual
            {
                System.Data.DataTable dtRelData = new System.Data.DataTable();
                // If this query throws, the exception is swallowed and dtRelData stays the empty
                // table created above, so no extra rows are added.
                try
                {
                    dtRelData = DataManager.Query("SELECT rel_data_b, rel_active FROM tblRelData WHERE rel_data_a = " + this.recordID + " AND rel_id = 2");
                }
                catch (Exception)
                {
                }

                if (dtRelData.Rows.Count > 0)
                {
                    foreach (DataRow drRelData in dtRelData.Rows)
                    {
                        string id = "";
                        string name = "";
                        string dob = "";

                        // The other party is any record, apart from this one, that links to the
                        // same rel_data_b with rel_id 2. If none is found, the name stays empty.
                        object val = DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_a != " + this.recordID + " AND rel_data_b = " + drRelData["rel_data_b"].ToString() + " AND rel_id = 2");
                        if (val != null)
                        {
                            id = val.ToString();

                            if (id != "")
                            {
                                name = DataManager.ReturnValue("SELECT person_forename FROM tblPerson WHERE record_id = " + id).ToString();
                            }
                        }

                        // The variable named dob holds the record_name of the shared rel_data_b
                        // record, and it is written to the Age column.
                        if (drRelData["rel_data_b"].ToString() != "")
                            dob = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + drRelData["rel_data_b"].ToString()).ToString();



                        // add the other relationship
                        DataRow dr = dt.NewRow();
                        dr["Name"] = name;
                        dr["Marriage"] = true;
                        dr["Active"] = drRelData["rel_active"].ToString();
                        dr["Age"] = dob;

                        // Rows whose rel_active text is "False" are built but never added.
                        if (drRelData["rel_active"].ToString() != "False")
                            dt.Rows.Add(dr);
                    }
                }
            }

            // Offsets are reset before the one relationship item is added. Its data is assigned
            // after AddItem, through the same reference.
            displayTable1.ResetOffsets();
            DisplayTableItemRelationshipInfo ditri = new DisplayTableItemRelationshipInfo();
            displayTable1.AddItem(ditri);

            ditri.Data = dt;

        }

        public override string SelectedTab
        {
            get
            {
                // Any value other than "3", including null, falls through to
                // "MemberRelationshipsTab".
                if (recordType == "3") //company
                    return "RelationshipsTab";
                else
                    return "MemberRelationshipsTab";
            }
        }
    }
}
