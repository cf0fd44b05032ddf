using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

namespace Renlabex.Reports.Generation.Sorts {
    /// <summary>
    /// The WinForms control that displays sorting options.
    /// </summary>
    public class SortList : System.Windows.Forms.UserControl {
        private System.ComponentModel.IContainer components = null;

        private SortListSettings sortListSettings;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SortList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode
                    = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SortList";
            this.Size = new System.Drawing.Size(220, 126);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The settings object containing the sorting options.
        /// </summary>
        internal SortListSettings SortListSettings {
            get {
                return sortListSettings;
            }
        }

        private SortedList<int, SortItem> sorts = new SortedList<int, SortItem>();

        /// <summary>
        /// A SortedList containing information about all the sorts.
        /// </summary>
        public SortedList<int, SortItem> Sorts {
            get {
                return sorts;
            }
        }

        /// <summary>
        /// Call this method after the selected table has been changed. All current sort controls
        /// will be removed.
        /// </summary>
        public void DataSelectionChanged(){
            // Clearing first leaves key 0 free for AddSort.
            sorts.Clear();
            Controls.Clear();
            AddSort();
        }

        /// <summary>
        /// Create a new sort list.
        /// </summary>
        public SortList() {
            InitializeComponent();
            AddSort();
        }

        /// <summary>
        /// Create a new sort list using sort list settings.
        /// </summary>
        public SortList(SortListSettings sortListSettings) {
            this.sortListSettings = sortListSettings;
            InitializeComponent();
            AddSort();
        }

        private void AddSort() {
            
            SortItem si = new SortItem(this);
            si.SortFieldChanged += new SortFieldChangedHandler(initialSort_SortFieldChanged);
            // Key 0 must be free, so this is only called on an empty list. LayoutControls then
            // appends a blank sort at key 1.
            sorts.Add(0, si);
            LayoutControls();
        }

        /// <summary>
        /// Call this method to add a new sort that has sort information from a loaded report.
        /// </summary>
        /// <param name="sortInformation">Sort information from a loaded report</param>
        public void AddSort(SortInformation sortInformation) {
            SortItem si = new SortItem(this);
            si.SortInformation = sortInformation;
            si.SortFieldChanged += new SortFieldChangedHandler(initialSort_SortFieldChanged);
            // The count stays a unique key only while keys run from 0 to Count-1. No layout
            // happens here, so call LayoutControls after loading.
            sorts.Add(sorts.Count, si);
            
        }

        private void initialSort_SortFieldChanged(string fieldText) {
            LayoutControls();
        }

        /// <summary>
        /// Call this method after a sort list has been added or deleted, and the sort lists
        /// need to be layed out.
        /// </summary>
        public void LayoutControls() {
            int currentTop = 0;
            int itemIndex = sorts.Count;
            int sortItemCount = 0;
            int maxIndex = 0;
            ArrayList itemsToDelete = new ArrayList();
            IEnumerator <KeyValuePair <int, SortItem> > enu = sorts.GetEnumerator();
            SortItem sortItem;
            // Items set to "None" are only collected here, because removing them from sorts inside
            // the loop would invalidate the enumerator.
            while(enu.MoveNext()){
                sortItem = (SortItem) enu.Current.Value;
                maxIndex = Math.Max(maxIndex, enu.Current.Key);

                if (sortItem.FieldName == "None") {
                    itemsToDelete.Add(sortItem);
                    Controls.Remove(sortItem);
                    continue;
                }
                sortItemCount++;
                // Filled sorts take 50 pixels and the trailing blank sort takes 26.
                sortItem.Height = 50;
                sortItem.Top = currentTop;
                // After InitializeComponent the control is 220 wide, giving items 188 wide.
                sortItem.Width = this.Width - 32;
                sortItem.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                this.Controls.Add(sortItem);

                currentTop += sortItem.Height;
            }
            foreach (SortItem i in itemsToDelete) {
                sorts.RemoveAt(sorts.IndexOfValue(i));
            }
            SortItem newSort = new SortItem(this);
            newSort.Top = currentTop;
            newSort.Height = 26;
            newSort.SortFieldChanged += new SortFieldChangedHandler(initialSort_SortFieldChanged);
            // Every layout ends with one blank sort after the highest key, so there is always an
            // empty slot to fill. Keys are not renumbered, so gaps left by removed sorts remain.
            sorts.Add(maxIndex + 1, newSort);
            this.Controls.Add(newSort);
        }
    }
}
