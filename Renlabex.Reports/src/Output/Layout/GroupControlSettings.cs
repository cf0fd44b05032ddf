/*
 * A serializable set of grouping options: the group-by field, the heading, listed and total field
 * lists, landscape printing, and a count with its label. ChildGroupControlSettings links to the
 * settings for a nested sub-group, forming a chain that is serialized together with its parent.
 * Setters for the group-by field and the child settings ignore null, so once set, those values
 * cannot be cleared through their properties.
 */
using System;
using System.Collections.Generic;

namespace Renlabex.Reports.Output.Layout
{
    [Serializable]
    public class GroupControlSettings
    {

        ListedField groupByListedField = null;

        public ListedField GroupByListedField
        {
            get { return groupByListedField; }
            // A null value is ignored and the earlier field is kept.
            set { if (value != null) groupByListedField = value; }
        }

        List<ListedField> groupHeadingListedFields = null;

        public List<ListedField> GroupHeadingListedFields
        {
            get { return groupHeadingListedFields; }
            set { groupHeadingListedFields = value; }
        }

        List<ListedField> listedFields = null;

        public List<ListedField> ListedFields
        {
            get { return listedFields; }
            // The caller's list object itself is stored, so later changes to that list show here.
            // Null is accepted.
            set { listedFields = new List<ListedField>();
                listedFields = value; }
        }

        List<ListedField> listedTotalFields = null;

        public List<ListedField> ListedTotalFields
        {
            get { return listedTotalFields; }
            // Like ListedFields, this stores the caller's list itself and accepts null.
            set { listedTotalFields = new List<ListedField> (); 
                listedTotalFields = value; }
        }

        bool printLandscape = false;

        public bool PrintLandscape
        {
            get { return printLandscape; }
            set { printLandscape = value; }
        }

        bool showCount = false;

        public bool ShowCount
        {
            get { return showCount; }
            set { showCount = value; }
        }

        string countLabel = "";

        public string CountLabel
        {
            get { return countLabel; }
            set { countLabel = value; }
        }

        /// <summary>
        /// Because the class is [Serializable], the whole chain of nested settings is serialized
        /// along with its parent.
        /// </summary>
        GroupControlSettings groupControlSettings = null;

        public GroupControlSettings ChildGroupControlSettings
         {
            get { return groupControlSettings; }
            // A null value is ignored, so an existing child chain cannot be removed through this
            // setter.
            set { if (value != null) 
            {
                groupControlSettings = new GroupControlSettings();
                groupControlSettings = value; }
            }
        }

        
     

    }
}
