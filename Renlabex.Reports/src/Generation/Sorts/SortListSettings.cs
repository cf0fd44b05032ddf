using System;
using System.Collections.Generic;

namespace Renlabex.Reports.Generation.Sorts
{
    /// <summary>
    /// SortList is excluded from serialization, so it is null after deserializing until
    /// AfterDeserialize runs. GenerationSettings is serialized along with this object.
    /// </summary>
    [Serializable]
    public class SortListSettings : IReportGui
    {
        [NonSerialized]
        SortList sortList;

        List<SortInformation> sorts = new List<SortInformation>();
        GenerationSettings generationSettings;

        /// <summary>
        /// Set the sortlist that will be represented by this setting. Call the SynchronizeSettingsToGui method to update the GUI.
        /// </summary>
        public SortList SortList
        {
            get { return sortList; }
            set { sortList = value; }
        }

        /// <summary>
        /// Get the savable sort items.
        /// </summary>
        public List<SortInformation> Sorts
        {
            get { return sorts; }
        }

        public GenerationSettings GenerationSettings
        {
            get { return generationSettings; }
            set { generationSettings = value; }
        }

        public SortListSettings(GenerationSettings generationSettings)
        {
            this.generationSettings = generationSettings;
            this.sortList = new SortList(this);
        }

        /// <summary>
        /// Builds a new list rather than filling the old one. A list obtained earlier through Sorts
        /// keeps the old contents.
        /// </summary>
        public void SynchronizeToSettings()
        {
            //This copies the current gui control sort order to the settings.
            sorts = new List<SortInformation>();
            foreach (SortItem sortItem in sortList.Sorts.Values)
            {
                sorts.Add(sortItem.SortInformation);
            }
        }

        public void SynchronizeToControls()
        {
            //This copies the settings to the gui.
            sortList.Sorts.Clear();
            // Clears both the sort items and the controls before re-adding, so nothing is
            // duplicated. Layout runs once, after all items are added.
            sortList.Controls.Clear();

            foreach (SortInformation si in sorts)
            {
                sortList.AddSort(si);
            }

            sortList.LayoutControls();
        }

        /// <summary>
        /// Must be called after deserialization and before either sync method, because sortList is
        /// null until then.
        /// </summary>
        public void AfterDeserialize()
        {
            sortList = new SortList(this);
            SynchronizeToControls();
        }
    }
}
