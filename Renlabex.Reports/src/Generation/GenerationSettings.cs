/*
 * Holds a report's filter and sort settings and turns a list of fields into a filtered, sorted
 * DataSet. GenerateData widens the field list with the fields that sorts, filters and custom
 * fields depend on, then asks the DataSelection to query them. It rewrites Boolean columns as
 * Yes/No text, applies the filters and custom post-processing, and sets each table's default view
 * sort. Finally it drops the columns that were added only for custom fields. The DataSelection
 * property has to be set before generating or synchronizing, because those paths dereference it.
 * The object is saved and restored with BinaryFormatter, and AfterDeserialize rebuilds its state
 * after loading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Renlabex.Reports.Generation.Filters;
using Renlabex.Reports.Generation.Sorts;
using Renlabex.Reports.Exceptions;
using System.IO;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Reports.Generation {
    /// <summary>
    /// Stores settings for building data. Only one of these objects can be used per report.
    /// GenerationSettings offers a rudimentary filtering, sorting and grouping methods.
    /// The GenerationSettings object is used after control has passed from the DataSelection object.
    /// </summary>
    [Serializable()]
    public class GenerationSettings : IReportGui {
        /// <summary>
        /// The filter and sort settings are given a back reference to this object; the
        /// DataSelection is attached later through its property.
        /// </summary>
        public GenerationSettings() {
            filterListSettings = new FilterListSettings(this);
            sortListSettings = new SortListSettings(this);
        }

        private DataSelection dataSelection;

        public SortListSettings SortListSettings {
            get {
                return sortListSettings;
            }
            set {
                sortListSettings = value;
            }
        }

        /// <summary>
        /// Generate the data, including subtables, according to the settings in the
        /// GenerationSettings and DataSelection objects.
        /// </summary>
        /// <param name="fields">A List of fields to generate.</param>
        /// <returns>A DataSet containing tables based on the fields that the user selected.</returns>
        public DataSet GenerateData(List<Field> fields) {
            // Current control values are pulled into the filter and sort settings first, so the
            // field lists read below match what the user has set.
            filterListSettings.SynchronizeToSettings();
            sortListSettings.SynchronizeToSettings();

            // Passed-in fields that are not among the DataSelection's AllFields are recorded in
            // its CustomisedFields list.
            foreach (Field f in fields) {
                if (!dataSelection.AllFields.Contains(f)) {
                    dataSelection.CustomisedFields.Add(f);
                }
            }
            // A sorted field must be queried even if the user did not select it; sorts whose field
            // name is "None" are skipped here and when building sort expressions.
            foreach (SortInformation si in sortListSettings.Sorts) {
                if (si.FieldName != "None")
                    if (!fields.Contains(dataSelection.FieldByName(si.FieldName)))
                        fields.Add(dataSelection.FieldByName(si.FieldName));
            }
            List<IFilter> filters = filterListSettings.AllFilters;
            // Each filtered field is added to the query the same way; filters with an empty field
            // name are skipped.
            foreach (FilterItemSettings filter in filters) {
                if (filter.FieldName != "")
                    if (!fields.Contains(dataSelection.FieldByName(filter.FieldName)))
                        fields.Add(dataSelection.FieldByName(filter.FieldName));
            }

            // Fields that custom fields need but that are not already in the list are gathered
            // once each, so they can be removed again at the end. For example, if a custom field
            // needs Price and Qty and Price is already selected, only Qty is collected.
            List<Field> explicitlyRequested = new List<Field>();
            foreach (Field f in fields) {
                if (f is CustomField) {
                    CustomField customField = (CustomField)f;
                    List <Field> requiredFields = customField.GetRequiredFields(dataSelection);
                    foreach (Field requiredField in requiredFields) {
                        if (!fields.Contains(requiredField) && !explicitlyRequested.Contains(requiredField))
                        {
                            explicitlyRequested.Add(requiredField);
                        }
                    }
                }
            }
            // These are added after the loop because adding to fields while enumerating it would
            // make the enumerator throw.
            foreach (Field f in explicitlyRequested) {
                fields.Add(f);
            }


            DataSet ds = dataSelection.QueryData(fields);
            // A custom field with no table name is assigned to the first returned table, because
            // post-processing looks tables up by each custom field's TableName.
            foreach (Field f in fields) {
                if (f is CustomField) {
                    CustomField c = f as CustomField;
                    if (c.TableName == "")
                        c.TableName = ds.Tables[0].TableName;
                }
            }
            // Each Boolean column is replaced by a text column with the same name. A "_temp"
            // string column is filled with "Yes" or "No", then the original column is removed and
            // the temp column renamed. Null values match neither string, so their cells stay
            // empty. Example: Active = True becomes "Yes" in a column still named Active, now
            // placed last.
            foreach (DataTable dt in ds.Tables) {
                List<string> boolColumns = new List<string>();
                foreach (DataColumn dc in dt.Columns) {
                    if (dc.DataType == typeof(Boolean)) {
                        boolColumns.Add(dc.ColumnName);
                    }
                }
                if (boolColumns.Count > 0) {
                    foreach (string colName in boolColumns) {
                        dt.Columns.Add(colName + "_temp", typeof(String));
                    }
                    foreach (DataRow dr in dt.Rows) {
                        foreach (string colName in boolColumns) {
                            if (dr[colName].ToString() == "False") { dr[colName + "_temp"] = "No"; }
                            if (dr[colName].ToString() == "True") { dr[colName + "_temp"] = "Yes"; }
                           
                        }
                    }
                    foreach (string colName in boolColumns) {
                        dt.Columns.Remove(colName);
                        dt.Columns[colName + "_temp"].ColumnName = colName;
                    }
                }
            }
            // The "Sorts" progress count starts as the number of sort entries and is reset below
            // to the number of tables that are actually sorted.
            ProgressDialog.ClearDialogs();
            ProgressDialog pd = ProgressDialog.GetDialog("Generation");
            ProgressInformation pi = pd["Sorts"];
            pi.Count = this.sortListSettings.Sorts.Count;
            pi.Message = "Sorting";
            pi.Position = 0;
            // Filtering runs before custom post-processing, so each custom field works on its
            // table's rows after filtering.
            this.filterListSettings.FilterList.SetUpProgesses(ds);
            this.filterListSettings.FilterList.FilterDataSet(ds);
            foreach (Field f in fields) {
                if (f is CustomField) {
                    CustomField c = (CustomField)f;
                    c.PostFilterProcessing(ds.Tables[c.TableName]);
                }
            }

            // Sort terms are grouped per table as "field direction, " pieces. For example, two
            // sorts on table People, Name then Age, give "Name <dir>, Age <dir>, ", in the order
            // the sorts are listed.
            Dictionary<string, string> sorts = new Dictionary<string, string>();
            foreach (SortInformation si in this.sortListSettings.Sorts) {
                if (si.FieldName == "None") continue;
                Field field = dataSelection.FieldByName(si.FieldName);
                string tableName = field.TableName;
                if (!sorts.ContainsKey(tableName))
                    sorts.Add(tableName, si.FieldName + " " + si.SortDirection + ", ");
                else {
                    sorts[tableName] = sorts[tableName] + si.FieldName + " " + si.SortDirection + ", ";
                }
            }
            IEnumerator<KeyValuePair<string, string>> enu;
            enu = sorts.GetEnumerator();
            int count = 0;
            pi.Count = sorts.Count;
            pd.UpdateStatus();
            while (enu.MoveNext()) {
                string tableName = enu.Current.Key;
                string sortText = enu.Current.Value;
                // Removes the trailing ", " left by the last term.
                sortText = sortText.Substring(0, sortText.Length - 2);
                // Only the default view is sorted, and the rows stay in query order; FlattenData
                // turns the view order into row order.
                ds.Tables[tableName].DefaultView.Sort = sortText;
                count++;
                pi.Position = count;
                pd.UpdateStatus();
            }

            // Helper columns go only after custom post-filter processing, which needs them. The
            // result then holds only selected, sorted and filtered fields.
            foreach (Field field in explicitlyRequested) {
                ds.Tables[field.TableName].Columns.Remove(field.FieldName);
            }
            return ds;
        }

        /// <summary>
        /// Return a flattened version of the DataTable, with its rows in the order of its default view.
        /// </summary>
        public static DataTable FlattenData(DataTable originalDataTable) {
            // Clone copies the schema without rows, and ImportRow copies each row in view order.
            // The view's sort and row filter thus become the physical content and order.
            DataTable newDataTable = originalDataTable.Clone();
            foreach (DataRowView row in originalDataTable.DefaultView) {
                newDataTable.ImportRow(row.Row);
            }
            return newDataTable;
        }

        /// <summary>
        /// Builds a new DataSet with a flattened copy of each table; relations between the original
        /// tables are not recreated.
        /// </summary>
        public static DataSet FlattenData(DataSet originalDataSet) {
            DataSet ds = new DataSet();
            foreach (DataTable dt in originalDataSet.Tables) {
                DataTable tempDt = FlattenData(dt);
                ds.Tables.Add(tempDt);
            }
            return ds;
        }

        /// <summary>
        /// Add a filter with the field name and settings submitted.
        /// </summary>
        public void AddFilter(string fieldName, FilterControl filterSettings) {
            // Links the settings object and the control in both directions before adding it to the
            // filter list; the cast expects the settings' FilterControl to be a FilterItem.
            FilterItemSettings filterItemSettings = new FilterItemSettings(this.filterListSettings);
            filterItemSettings.FieldName = fieldName;
            FilterItem i = (FilterItem)filterItemSettings.FilterControl;
            i.FilterSettingsControl = filterSettings;
            i.SelectedFieldName = fieldName;
            filterSettings.FilterItemSettings = filterItemSettings;
            filterListSettings.Filters.Add(filterItemSettings);
        }

        /// <summary>
        /// Adds each filter's field to the list PreviewFields returns, unless it is already there.
        /// Filters that are not FilterItemSettings, or that have an empty field name, are skipped.
        /// </summary>
        public List<Field> AllPreviewFields {
            get {
                List<Field> f = dataSelection.PreviewFields;
                List<IFilter> filters = filterListSettings.AllFilters;
                foreach (IFilter filter in filters) {
                    if (filter is FilterItemSettings) {
                        FilterItemSettings filterItemSettings = filter as FilterItemSettings;
                        if (filterItemSettings.FieldName != "" && !f.Contains(dataSelection.FieldByName(filterItemSettings.FieldName)))
                            f.Add(dataSelection.FieldByName(filterItemSettings.FieldName));
                    }
                }
                return f;
            }
        }

        private FilterListSettings filterListSettings;

        public FilterListSettings FilterListSettings {
            get {
                return filterListSettings;
            }
            set {
                filterListSettings = value;
            }
        }




        private SortListSettings sortListSettings;

        /// <summary>
        /// A pointer to the DataSelection object that is used to
        /// generate the data and return the fields used for filters and sorts.
        /// </summary>
        public DataSelection DataSelection {
            get {
                return dataSelection;
            }
            set {
                // A change is judged by class name only, and the first assignment counts as one.
                // Assigning another instance of the same class keeps the existing filters and
                // sorts.
                bool dataSelectionTypeChanged = (dataSelection == null || dataSelection.GetType().Name != value.GetType().Name);
                dataSelection = value;
                if (dataSelectionTypeChanged) {
                    filterListSettings.DataSelectionChanged();
                    sortListSettings.SortList.DataSelectionChanged();
                }
            }
        }

        /// <summary>
        /// The DataSelection is synchronized first, then filters, then sorts; SynchronizeToControls
        /// below keeps the same order.
        /// </summary>
        public void SynchronizeToSettings() {
            dataSelection.DoSynchronizeToSettings();
            filterListSettings.SynchronizeToSettings();
            sortListSettings.SynchronizeToSettings();
        }

        public void SynchronizeToControls() {
            dataSelection.DoSynchronizeToControls();
            filterListSettings.SynchronizeToControls();
            sortListSettings.SynchronizeToControls();
        }

        /// <summary>
        /// After loading, the DataSelection is initialised and its controls refreshed before the
        /// filter and sort settings restore themselves.
        /// </summary>
        public void AfterDeserialize() {
            dataSelection.Initialize();
            dataSelection.SynchronizeToControls();
            filterListSettings.AfterDeserialize();
            sortListSettings.AfterDeserialize();
        }

        /// <summary>
        /// Control values are synchronized into the settings first, so the serialized object graph
        /// reflects the current UI.
        /// </summary>
        public byte[] SerializedSettings() {
            SynchronizeToSettings();
            MemoryStream serializedReportMemStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(serializedReportMemStream, this);
            byte[] bytes = serializedReportMemStream.ToArray();
            serializedReportMemStream.Close();
            return bytes;
        }

        /// <summary>
        /// Expects a byte array produced by SerializedSettings. Types are resolved through
        /// RenlabexReport.SettingsBinder while deserializing. Serialization failures and a wrong
        /// root type both become ReportLoadException. The stream is closed in every case, and
        /// AfterDeserialize runs only after a successful load.
        /// </summary>
        public static GenerationSettings FromSerializedString(object settings) {
            Debug.Assert(settings != null, "settings != null");
            byte[] bytes = (byte[])settings;
            Debug.Assert(bytes != null, "bytes != null");
            Debug.Assert(bytes.Length > 0, "bytes.Length > 0");
            if (bytes == null) throw new ReportLoadException();
            if (bytes.Length < 0) throw new ReportLoadException();
            RenlabexReport report = new RenlabexReport();
            MemoryStream reportMemStream = new MemoryStream(bytes);
            GenerationSettings gens;
            try {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new RenlabexReport.SettingsBinder();
                gens = (GenerationSettings)bf.Deserialize(reportMemStream);
            } catch (System.Runtime.Serialization.SerializationException) {
                throw new ReportLoadException();
            } catch (InvalidCastException) {
                throw new ReportLoadException();
            } finally {
                reportMemStream.Close();
            }
            gens.AfterDeserialize();
            return gens;
        }
    }
}
