namespace Renlabex.Reports.Generation
{
	using System;
    using System.Data;
    using System.Collections.Generic;
	using Renlabex.Reports.Dialogs;
    using System.Text;

	/// <summary>
	/// Data selection obtaining its data from a database query.
	/// </summary>
    [Serializable]
    public abstract class DbDataSelection : DataSelection
    {
        /// <summary>
        /// The table being used as the primary in the query
        /// </summary>
        protected string primaryTableName = "";
        /// <summary>
        /// A collection of joins that may be used by the query
        /// </summary>
        [NonSerialized]
        protected Dictionary<string, JoinInformation> joins = new Dictionary<string, JoinInformation>();
        /// <summary>
        /// A list of fields being hidden from the report (fields included to help performance)
        /// </summary>
        [NonSerialized]
        protected List<string> hiddenFields = new List<string>();
        /// <summary>
        /// A list of fields to be included in the settings box that are not
        /// part of StandardFields
        /// </summary>
        [NonSerialized]
        protected List<string> extraHiddenFields = new List<string>();
        /// <summary>
        /// Indicates whether to hide hidden fields from the report
        /// </summary>
        private bool keepHiddenFields = false;
        /// <summary>
        /// Where clause which is configurable
        /// </summary>
        [NonSerialized]
        private string whereClause = "";
        /// <summary>
        /// Where clause used by the data selection only
        /// </summary>
        [NonSerialized]
        private string systemWhereClause = "";

		/// <summary>
		/// Constructor
		/// </summary>
		protected DbDataSelection()
		{
		}

        /// <summary>
        /// A list of fields to be included in the settings box.  These fields will be hidden
        /// from the end user (but available when executing reports)
        /// </summary>
        protected List<string> HiddenFields
        {
            get
            {
                return hiddenFields;
            }
            set
            {
                hiddenFields = value;
            }
        }

        /// <summary>
        /// A list of fields to be included in the settings box that are not
        /// part of StandardFields
        /// </summary>
        public List<string> ExtraHiddenFields
        {
            get
            {
                return extraHiddenFields;
            }
            set
            {
                extraHiddenFields = value;
            }
        }

        /// <summary>
        /// Where Clause used my system code, the user specified where clause 
        /// is appended to this if present when the query is executed
        /// </summary>
        protected string SystemWhereClause
        {
            get
            {
                return systemWhereClause;
            }
            set
            {
                systemWhereClause = value;
            }
        }

        /// <summary>
        /// Where Clause applied by the user of the report
        /// </summary>
        public string WhereClause
        {
            get
            {
                return whereClause;
            }
            set
            {
                whereClause = value;
            }
        }

        /// <summary>
        /// Flag indicated whether to keep hidden fields when running a report
        /// </summary>
        public bool KeepHiddenFields
        {
            get
            {
                return keepHiddenFields;
            }
            set
            {
                keepHiddenFields = value;
            }
        }


        /// <summary>
        /// Called by the generation engine to initialize the data selection
        /// </summary>
        /// <remarks>
        /// In base level classes, ensure that this base exists and is called
        /// by the overriden function
        /// </remarks>
        public override void Initialize()
        {
            // The joins and both hidden-field lists are NonSerialized, so after deserialization
            // they hold null until this runs. Recreating them here also drops entries left over
            // from an earlier run.
            base.Initialize();

            joins = new Dictionary<string, JoinInformation>();
            hiddenFields = new List<string>();
            extraHiddenFields = new List<string>();
        }
        
        /// <summary>
        /// Called after the query has run but before dummy data has been populated
        /// </summary>
        /// <param name="reportData">Data obtained from the query</param>
        /// <param name="fields">Fields that the report requires</param>
        public virtual void PostQuery(DataTable reportData, List<Field> fields)
        {            
            // Every custom field gets its progress entry, sized to the row count, before any
            // Populate call. The dialog then lists all of them from the start.
            ProgressDialog.ClearDialogs();
            ProgressDialog progressDialog = ProgressDialog.GetDialog("Generation");

            // Preparation of certain specific fields require knowledge of all of the other rows in the
            // query.  Since these fields implement the CustomField interface, give them a chance to
            // prepare before processing anything else
            foreach (Field field in fields)
            {
                if (field is CustomField)
                {
                    ProgressInformation progress = progressDialog[field.FieldName];
                    progress.Count = reportData.Rows.Count;
                    progress.Position = 0;
                    progressDialog.UpdateStatus();
                }
            }

            foreach (Field field in fields)
            {
                // Settings are synchronized before Populate so that the field prepares with its
                // current settings.
                if (field is CustomFieldWithSettings)
                {
                    ((CustomFieldWithSettings)field).SynchronizeToSettings();
                }

                if (field is CustomField)
                {
                    ProgressInformation progress = progressDialog[field.FieldName];
                    progress.Message = "Preparing Field: " + field.FieldName;
                    progress.Position = 0;
                    progressDialog.UpdateStatus();
                
                    ((CustomField)field).Populate(reportData);
                    // Setting Position to the row count marks this field's preparation as
                    // complete.
                    progress.Position = reportData.Rows.Count;
                    progressDialog.UpdateStatus();
                }
            }

            // Any column whose name matches no requested field is dropped, hidden fields included.
            // Names are compared case-sensitively.
            if (!keepHiddenFields)
            {
                for (int i = 0; i < reportData.Columns.Count; i++)
                {
                    DataColumn column = reportData.Columns[i];
                    bool found = false;
                    foreach (Field field in fields)
                    {
                        if (field.FieldName == column.ColumnName)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        reportData.Columns.Remove(column);
                        // Remove shifts the next column into index i, so the index steps back to
                        // avoid skipping that column.
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Create a standard field collection from information in a format that a public variable
        /// can read
        /// </summary>
        /// <param name="fieldSpec">Public variable that will contain string data seperated 
        /// by newlines (\r\n) and commas (,).  4 attributes are supported 
        /// (Field Name, Database Field Name, Database Table Name, Field Type)</param>
        protected void CreateFields(string fieldSpec)
        {
            // Each row needs at least four comma-separated cells, or indexing throws. A trailing
            // "\r\n" yields an empty last row, which throws the same way.
            string[] rows = fieldSpec.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            foreach (string row in rows)
            {
                string[] cells = row.Split(new string[] {","}, StringSplitOptions.None);
                DbField field = new DbField();
                field.FieldName = cells[0];
                field.RealFieldName = cells[1];
                // TableName takes primaryTableName as it stands at call time, so set it before
                // calling.
                field.TableName = this.primaryTableName;
                field.RealTableName = cells[2];
                // throwOnError and ignoreCase are both true: an unknown type name throws, and
                // "system.int32" resolves like "System.Int32".
                field.FieldType = Type.GetType(cells[3], true, true);
                StandardFields.Add(field);
            }
        }

        public string ReturnSql(List<Field> fields)
        {
            StringBuilder fieldsClause = new StringBuilder(200);

            StringBuilder fromClause = new StringBuilder(primaryTableName, 256);

            // Hidden fields are appended verbatim, ahead of the requested fields. They are not
            // checked against duplicates.
            foreach (string hiddenField in hiddenFields)
            {
                fieldsClause.Append(hiddenField);
                fieldsClause.Append(",");
            }
            foreach (string hiddenField in extraHiddenFields)
            {
                fieldsClause.Append(hiddenField);
                fieldsClause.Append(",");
            }

            List<string> include = new List<string>();
            int j = 0;
            // Mandatory joins are always added. The include list keeps a table from being joined
            // twice, here and again below for the fields.
            foreach (JoinInformation join in joins.Values)
            {
                if (join.Mandatory)
                {
                    if (include.Contains(join.TableName))
                        continue;

                    fromClause.Append(join.ReturnJoin());
                    fromClause.Append(" )");
                    j++;
                    include.Add(join.TableName);
                }
            }

            List<string> fieldsUsed = new List<string>();
            foreach (Field field in fields)
            {
                if (field is DbField)
                {
                    DbField dbField = field as DbField;

                    // Sometimes the same field gets requested by different reports - need
                    // to allow that
                    if (fieldsUsed.Contains(dbField.FieldName))
                        continue;
                    fieldsUsed.Add(dbField.FieldName);

                    // Build the select clause            
                    fieldsClause.Append(dbField.RealTableName);
                    fieldsClause.Append(".");
                    fieldsClause.Append(dbField.RealFieldName);
                    fieldsClause.Append(" AS ");
                    fieldsClause.Append(field.FieldName);
                    fieldsClause.Append(",");
                    if (dbField.RealTableName != primaryTableName)
                    {
                        if (!include.Contains(dbField.RealTableName))
                        {
                            // Every table other than the primary must have an entry in joins, or
                            // the indexer throws KeyNotFoundException.
                            JoinInformation join = joins[dbField.RealTableName];
                            fromClause.Append(join.ReturnJoin());
                            fromClause.Append(" )");
                            j++;
                            include.Add(dbField.RealTableName);
                        }
                    }
                }
            }

            // Each entry ends with a comma, so the last one is trimmed. If nothing was appended,
            // the select list stays empty.
            if (fieldsClause.Length > 0)
                fieldsClause.Remove(fieldsClause.Length - 1, 1);

            // Each join appended above ends with " )", so j opening parentheses are prefixed to
            // balance them. With two joins the result is "((T" + join1 + " )" + join2 + " )".
            fromClause.Insert(0, "(", j);
            string sql = "SELECT " + fieldsClause.ToString() + " FROM " + fromClause;

            // These clauses are NonSerialized and not reset by Initialize, so they may be null
            // after deserialization, hence the null checks.
            string where = "";
            // The user clause comes first and the system clause second, both joined by AND.
            if (whereClause != null && whereClause != "")
                where += whereClause + " AND ";
            if (systemWhereClause != null && systemWhereClause != "")
                where += systemWhereClause + " AND ";

            if (where != "")
            {
                // The trailing " AND " is five characters. "A = 1 AND B = 2 AND " becomes "A = 1
                // AND B = 2".
                sql += " WHERE " + where.Substring(0, where.Length - 5);
            }

            return sql;
        }
	}
}
