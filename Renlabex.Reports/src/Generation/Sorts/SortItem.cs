/*
 * A user-control row for choosing one sort field and its direction. When built with a SortList
 * whose settings carry a data selection, the field combo is filled from a static cache, one list
 * per DataSelection. Each list is built once in three parts: fields under each category heading,
 * the common fields, then all fields. Picking a "---" heading line resets the text to "None".
 * Every text change raises SortFieldChanged and shows the direction combo only when the field is
 * not "None". SortInformation and Direction convert between the combo's "Ascending"/"Descending"
 * text and "ASC"/"DESC".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlabex.Reports.Controls;

namespace Renlabex.Reports.Generation.Sorts
{
    public partial class SortItem : UserControl
    {
        public event SortFieldChangedHandler SortFieldChanged;
        SortList sortList;
        /// <summary>
        /// Leaves sortList null and skips PopulateFieldList, which reads sortList, so the combo
        /// keeps only the designer's "None" item.
        /// </summary>
        public SortItem()
        {
            InitializeComponent();
        }

        public SortInformation SortInformation
        {
            get
            {
                var i = new SortInformation();
                i.FieldName = FieldName;
                // Any direction text other than exactly "Ascending", including empty or typed
                // text, is reported as "DESC".
                i.SortDirection = fieldDirection.Text == "Ascending" ? "ASC" : "DESC";
                
                return i;
            }
            set
            {
                Service.SelectItemInCombo(fieldName, value.FieldName);
                // Any SortDirection other than "ASC" selects "Descending"; value itself must not
                // be null.
                var d = value.SortDirection == "ASC" ? "Ascending" : "Descending";
                Service.SelectItemInCombo(fieldDirection, d);
            }
        }

        public string Direction
        {
            get
            {
                return fieldDirection.Text == "Ascending" ? "ASC" : "DESC";
            }
            set
            {
                var d = value == "ASC" ? "Ascending" : "Descending";
                Service.SelectItemInCombo(fieldDirection, d);
            }
        }

        /// <summary>
        /// InitializeComponent must run before PopulateFieldList because it creates the fieldName
        /// combo that the items are added to, and sortList must already be set because
        /// PopulateFieldList reads its settings.
        /// </summary>
        public SortItem(SortList sortList)
        {
            this.sortList = sortList;
            InitializeComponent();
            PopulateFieldList();
        }

        /// <summary>
        /// Static, so it is shared by every SortItem and lookups use DataSelection's own equality;
        /// once a selection's list is cached, later changes to its fields are not picked up unless
        /// the cache is replaced through CachedFieldList.
        /// </summary>
        static Dictionary<DataSelection, List<string>> cachedFieldList = new Dictionary<DataSelection, List<string>>();
        internal static Dictionary<DataSelection, List<string>> CachedFieldList { get => cachedFieldList; set => cachedFieldList = value; }

        private void PopulateFieldList()
        {
            // A list made without settings, as the designer makes it, has no fields to offer.
            var ds = sortList.SortListSettings == null ? null : sortList.SortListSettings.GenerationSettings.DataSelection;

            if (ds != null)
            {
                var fieldsList = new List<string>();

                if (cachedFieldList.ContainsKey(ds))
                {
                    fieldsList = cachedFieldList[ds];

                }
                else
                {

                    var categories = ds.FieldCategories;
                    var commonFields = new SortedList<string, Field>();
                    var allFields = new SortedList<string, Field>();
                    var standardFields = ds.StandardFields;

                    // Category section keeps StandardFields order and does no de-duplication; only
                    // fields with a FilterControl are offered anywhere in the list.
                    foreach (var fieldCategory in categories)
                    {
                        fieldsList.Add("--- " + fieldCategory + " ---");
                        foreach (var f0 in standardFields)
                        {
                            var f = (Field)f0;
                            if (f.FilterControl != null && f.FieldCategory == fieldCategory)
                                fieldsList.Add(f.FieldName);
                        }
                    }

                    fieldsList.Add("--- Common Fields ---");
                    // The SortedList de-duplicates by name (the first field with a name wins) and
                    // orders the common fields by the default string comparer.
                    foreach (var f0 in standardFields)
                    {
                        var f = (Field)f0;
                        if (f.FilterControl != null && f.CommonField && !commonFields.ContainsKey(f.FieldName))
                            commonFields.Add(f.FieldName, f);

                    }

                    foreach (var f0 in commonFields.Values)
                    {
                        var f = (Field)f0;
                        fieldsList.Add(f.FieldName);
                    }


                    fieldsList.Add("--- All Fields ---");

                    commonFields.Clear();

                    // Example: categories X and Y, field A (category X, common) and field B
                    // (category Y) give "--- X ---", A, "--- Y ---", B, "--- Common Fields ---",
                    // A, "--- All Fields ---", A, B.
                    foreach (var f0 in standardFields)
                    {
                        var f = (Field)f0;
                        if (f.FilterControl != null)
                        {
                            if (!allFields.ContainsKey(f.FieldName))
                                allFields.Add(f.FieldName, f);
                        }
                    }

                    foreach (var f0 in allFields.Values)
                    {
                        var f = (Field)f0;
                        fieldsList.Add(f.FieldName);
                    }
                    cachedFieldList[ds] = fieldsList;
                }

                // Added after the designer's "None" item, so "None" stays first.
                fieldName.Items.AddRange(fieldsList.ToArray());
            }
        }

        private void fieldName_TextChanged(object sender, EventArgs e)
        {
            // Subscribers receive whatever the combo text is, including typed text and "None".
            if (SortFieldChanged != null) SortFieldChanged(fieldName.Text);
            // The direction combo starts hidden in the designer, so it appears only once a field
            // is chosen.
            fieldDirection.Visible = fieldName.Text != "None";
        }

        public string FieldName { get => fieldName.Text; }

        private void fieldName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The length check keeps Substring from throwing on short text; headings are always
            // longer than three characters.
            if (fieldName.Text.Length > 3)
            {
                if (fieldName.Text.Substring(0, 3) == "---") fieldName.Text = "None";
            }
        }
    }
}
