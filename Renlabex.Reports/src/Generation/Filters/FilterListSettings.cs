using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Diagnostics;
using Renlabex.Reports.Exceptions;

namespace Renlabex.Reports.Generation.Filters {
    [Serializable]
    public class FilterListSettings : IReportGui {
        /// <summary>
        /// The collection of IFilter objects that have been associated with this filter list
        /// </summary>
        List<IFilter> filters = new List<IFilter>();

        /// <summary>
        /// The gui used to specify these settings.
        /// </summary>
        [NonSerialized]
        FilterList filterList;

        /// <summary>
        /// The general generation settings - this could be null if this is a FilterList
        /// within a FilterGroup...
        /// </summary>
        GenerationSettings generationSettings;

        string logicalOperator = "AND";

        string groupName = "";
        
        public List<IFilter> Filters {
            get { return filters; }
        }
        
        public string LogicalOperator {
            get { return logicalOperator; }
            set { logicalOperator = value; }
        }
        
        public string GroupName {
            get { return groupName; }
            set { groupName = value; }
        }

        public FilterList FilterList {
            get { return filterList; }
            set { filterList = value; }
        }

        public GenerationSettings GenerationSettings {
            get { return generationSettings; }
            set { 
                generationSettings = value;
                foreach (IFilter f in AllFilters) {
                    if (f is FilterItem) {
                        (f as FilterItem).DataSelection = value.DataSelection;
                    }
                }
            }
        }

        public FilterListSettings() {
            filterList = new FilterList(this);
        }

        public FilterListSettings(GenerationSettings generationSettings) {
            this.generationSettings = generationSettings;
            filterList = new FilterList(this);
        }

        /// <summary>
        /// Removes any wizard filters from the collection that have no field name set.
        /// </summary>
        public void SynchronizeToSettings() {
            // Gather a list of null field name settings that we can delete...
            List<IFilter> listToDelete = new List<IFilter>();
            foreach (IFilter f in filters) {
                if (f is FilterItemSettings) {
                    FilterItemSettings filterItem = f as FilterItemSettings;
                    if (filterItem.FieldName == null) {
                        listToDelete.Add(filterItem);
                    }
                }
            }
            foreach (IFilter f in listToDelete) {
                filters.Remove(f);
            }
            // Also, synchronize each of the remaining filters...
            foreach (IReportGui ireportGui in filters) {
                ireportGui.SynchronizeToSettings();
            }
        }

        public void SynchronizeToControls() {
            // Simply do this for each of the filters...
            foreach (IReportGui ireportGui in filters) {
                ireportGui.SynchronizeToControls();
            }
        }

        /// <summary>
        /// Returns a list of all the individual FilterItem objects of this filter list. This extracts filter items
        /// from all sub filter lists in the filtering system.
        /// </summary>
        public List<IFilter> AllFilters {
            get {
                List<IFilter> returnList = new List<IFilter>();
                foreach (IFilter f in filters) {
                    if (f is FilterGroupSettings) {
                        List<IFilter> iFilters = (f as FilterGroupSettings).FilterListSettings.AllFilters;
                        foreach (IFilter filter in iFilters) {
                            returnList.Add(filter);
                        }
                    } else {
                        returnList.Add(f);
                    }
                }
                return returnList;
            }
        }

        internal void DataSelectionChanged() {
            // We need to remove all the filters as they're no longer going to make any sort of sense..
            filters.Clear();
            FilterList.DataSelectionChanged();
        }

        /// <summary>
        /// Called after deserialization by the report loader to reinitialize the controls used in the
        /// filter display.
        /// </summary>
        public void AfterDeserialize() {
            SynchronizeToControls();
            foreach (IFilter filter in filters) {
                filter.AfterDeserialize();
            }
            filterList = new FilterList(this);
            filterList.LogicalOperator = logicalOperator;
        }

        public void RemoveFilter(IFilter filter) {
            filters.Remove(filter);
            filterList.ArrangeFilters();
        }

        public byte[] SerializedSettings() {
            MemoryStream mem = new MemoryStream();
            BinaryFormatter binFmt = new BinaryFormatter();
            binFmt.Serialize(mem, this);
            byte[] returnBytes = mem.ToArray();
            mem.Close();
            return returnBytes;
        }

        public static FilterListSettings FromSerializedString(object settings) {
            Debug.Assert(settings != null);
            byte[] bytes = (byte[])settings;
            Debug.Assert(bytes != null);
            Debug.Assert(bytes.Length > 0);
            if (bytes == null) throw new ReportLoadException();
            if (bytes.Length < 0) throw new ReportLoadException();
            RenlabexReport report = new RenlabexReport();
            MemoryStream mem = new MemoryStream(bytes);
            FilterListSettings filterListSettings;
            try {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new RenlabexReport.SettingsBinder();
                filterListSettings = (FilterListSettings)bf.Deserialize(mem);
            } catch (SerializationException) {
                throw new ReportLoadException();
            } finally {
                mem.Close();
            }
            return filterListSettings;
        }
    }
}
