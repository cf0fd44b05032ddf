/*
 * Defines an enrolment data selection that lists people's involvements in organisations, joining
 * each involvement row to its record, person, name, involvement and period rows. The constructor
 * sets the primary table and other properties and then calls Initialize. Initialize registers the
 * table fields, one consent-item field per active consent item, the joins and the hidden columns.
 * QueryData gives each chosen consent item the current period, limits the SQL by record type, runs
 * the query, and then removes leader or member rows in memory before PostQuery. Only the leader
 * and member flags, the record types and the period affect the query.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega.Core;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Omega.Controls;
using System.Collections.Generic;
using Renlabex.Omega.CustomFields;

namespace Renlabex.Omega.DataSelections
{
	using static Renlabex.Omega.Core.Managers;
    [Serializable()]
    class Organisations : OmegaDataSelection
    {
        public Organisations()
        {
            Category = "Organisations";
            Description = "Select leaders and members of various organisations.";
            Title = "Enrolments";
            Image = Renlabex.Omega.Properties.Resources.users_family_32;
            primaryTableName = "tblInvolvements";
            SecurityCode = "Organisations\\View";

            IsDefault = false;
            Priority = 60;

            // Runs after the properties above are assigned, so they are already set when
            // Initialize and base.Initialize execute.
            Initialize();
        }

        private string periodID;
        /// <summary>
        /// ShowLeaders and ShowMembers are applied in QueryData by deleting rows, while
        /// ShowInactive and ShowNonMembers are only copied into the settings control.
        /// </summary>
        private bool showNonMembers = true;
        private bool showInactive = false;
        private bool showLeaders = false;
        private bool showMembers = true;
        /// <summary>
        /// Pasted as-is into an IN list by QueryData, so it must be a comma-separated list of
        /// record types; the default "1" keeps only record_type 1, and an empty string removes the
        /// filter.
        /// </summary>
        private string recordTypes = "1";

        public bool ShowNonMembers
        {
            get
            {
                return showNonMembers;
            }
            set
            {
                showNonMembers = value;
            }
        }

        public bool ShowInactive
        {
            get
            {
                return showInactive;
            }
            set
            {
                showInactive = value;
            }
        }

        public bool ShowLeaders
        {
            get
            {
                return showLeaders;
            }
            set
            {
                showLeaders = value;
            }
        }

        public bool ShowMembers
        {
            get
            {
                return showMembers;
            }
            set
            {
                showMembers = value;
            }
        }




        public override void Initialize()
        {
            base.Initialize();

            LoadFieldsFromTable("tblInvolvements", "Organisations");
            LoadFieldsFromTable("tblRecord", "Organisations");
            LoadFieldsFromTable("tblPerson", "Organisations");
            LoadFieldsFromTable("tblName", "Organisations");
            LoadFieldsFromTable("tblInvolvement", "Organisations");
            LoadFieldsFromTable("tblInvolvementPeriod", "Organisations");
            
            // Only consent items with item_deleted = 0 become fields, one ConsentItem per row;
            // their period is set later in QueryData.
            DataTable consentItems = DataManager.Query("SELECT item_id, item_name FROM tblConsentItems WHERE item_deleted = 0");

            foreach (DataRow row in consentItems.Rows)
            {
                ConsentItem item = new ConsentItem(row["item_id"].ToString(), row["item_name"].ToString());
                StandardFields.Add(item);
            }

            // Only this join sets JoinType explicitly to LEFT; every join hangs off a column of
            // tblInvolvements.
            JoinInformation j = new JoinInformation();
            j.TableName = "tblInvolvement";
            j.JoinType = "LEFT";
            j.ParentTable = "tblInvolvements";
            j.ParentField = "involvement_id";
            j.ChildField = "involvement_id";
            j.Mandatory = true;
            joins.Add(j.TableName, j);

            j = new JoinInformation();
            j.TableName = "tblInvolvementPeriod";
            j.ParentTable = "tblInvolvements";
            j.ParentField = "involvement_period";
            j.ChildField = "involvement_period_id";
            j.Mandatory = true;
            joins.Add(j.TableName, j);


            // tblRecord, tblPerson and tblName are all joined on the involvement's record_id.
            j = new JoinInformation();
            j.TableName = "tblRecord";
            j.ParentTable = "tblInvolvements";
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            j.Mandatory = true;
            joins.Add(j.TableName, j);

            j = new JoinInformation();
            j.TableName = "tblPerson";
            j.ParentTable = "tblInvolvements";
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            j.Mandatory = true;
            joins.Add(j.TableName, j);

            j = new JoinInformation();
            j.TableName = "tblName";
            j.ParentTable = "tblInvolvements";
            j.ParentField = "record_id";
            j.ChildField = "record_id";
            j.Mandatory = true;
            joins.Add(j.TableName, j);

            // involvement_leader must still come back in the query result, because QueryData reads
            // that column by name to filter rows.
            HiddenFields.Add("tblRecord.record_id");
            HiddenFields.Add("tblRecord.record_type");
            HiddenFields.Add("tblRecord.record_family");
            HiddenFields.Add("tblPerson.non_member");
            HiddenFields.Add("tblInvolvements.involvement_leader");
            HiddenFields.Add("tblInvolvements.involvement_id");
            HiddenFields.Add("tblInvolvements.involvement_period");
        }

        /// <summary>
        /// A new control is built on every get, and it carries only the inactive and non-member
        /// flags.
        /// </summary>
        public override Control SettingsControl
        {
            get
            {
                MembersSettings settings = new MembersSettings();
                settings.IncludeInactive = showInactive;
                settings.IncludeNonMembers = showNonMembers;
                return settings;
            }
        }

        /// <summary>
        /// Four preview fields are looked up by the "Organisations." names that come from the
        /// category passed to LoadFieldsFromTable.
        /// </summary>
        public override List<Field> PreviewFields
        {
            get
            {
                List<Field> fields = new List<Field>();
                fields.Add(FieldByName("Organisations.OrganisationName"));
                fields.Add(FieldByName("Organisations.PeriodName"));
                
                fields.Add(FieldByName("Organisations.Surname"));
                fields.Add(FieldByName("Organisations.Forename"));
                return fields;
            }
        }

        public string RecordTypes
        {
            get
            {
                return recordTypes;
            }
            set
            {
                recordTypes = value;
            }
        }

        public string PeriodID
        {
            get
            {
                return periodID;
            }
            set
            {
                periodID = value;
            }
        }



        public override DataSet QueryData(List<Field> fields)
        {
            // The period is pushed into each consent field before ReturnSql builds the SQL; if
            // PeriodID was never set, the fields get null.
            foreach (Field field in fields)
            {
                if (field is ConsentItem)
                {
                    ConsentItem item = field as ConsentItem;
                    item.PeriodID = periodID;
                }
            }

            // For example, RecordTypes "1,2" produces "record_type IN (1,2)".
            if (recordTypes != "")
                SystemWhereClause = "record_type IN (" + recordTypes + ")";
            else
                SystemWhereClause = "";

            DataSet set = new DataSet();
            string sql = ReturnSql(fields);

            DataTable dt = DataManager.Query(sql);
            dt.TableName = "Organisations";

            // Matching rows are collected first and removed in a second loop, because removing
            // from dt.Rows while enumerating it throws InvalidOperationException.
            List<DataRow> toDelete = new List<DataRow>();
            DataRow row;
            // Remove leaders if we do not want them
            if (!showLeaders)
            {
                foreach (var rowObj in dt.Rows)
                {
                    row = (DataRow)rowObj;

                    // The flag is compared in its string form; a DBNull value gives "", which
                    // matches neither "True" nor "False", so that row survives both filters.
                    if (row["involvement_leader"].ToString() == "True")
                    {
                        toDelete.Add(row);
                    }
                }

                foreach (DataRow delete in toDelete)
                {
                    row = delete;
                    dt.Rows.Remove(row);
                }
            }

            // The list is emptied so that the member pass removes only the rows it collected
            // itself, not leader rows that are already gone.
            toDelete.Clear();

            // Remove members if we do not want them
            if (!showMembers)
            {
                foreach (var rowObj in dt.Rows)
                {
                    row = (DataRow)rowObj;

                    if (row["involvement_leader"].ToString() == "False")
                    {
                        toDelete.Add(row);
                    }
                }

                foreach (DataRow delete in toDelete)
                {
                    row = delete;
                    dt.Rows.Remove(row);
                }
            }

            toDelete.Clear();

            // PostQuery sees only the rows left after filtering, in a table named "Organisations".
            PostQuery(dt, fields);
            set.Tables.Add(dt);
            return set;
        }
    }
}
