using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using Renlabex.Reports.Data;
using Renlabex.Reports.Layout.Drawing;
using Renlabex.Reports.Layout.Primitives;
using System.Collections;
using Renlabex.Reports.Layout.Objects.Triggers;

namespace Renlabex.Reports.Layout.Objects
{
    /// <summary>
    /// Repeats its child layout once per distinct value of GroupField in GroupTable, filtering the
    /// view to that value and feeding summary triggers each time.
    /// </summary>
    public class GroupObject : SectionObject, IDataProvider
    {
        /// <summary>
        /// Parent table for the group. This should be a table
        /// specified on the parent report. We return a filtered
        /// dataview on this name.
        /// </summary>
        string groupTable;
        
        /// <summary>
        /// Fieldname on which we are to group
        /// </summary>
        string groupField;

        /// <summary>
        /// Filtered Dataview
        /// </summary>
        DataView groupDataView;
        
        /// <summary>
        /// FieldTriggers for any group fields to receive group based
        /// calculations
        /// </summary>
        private List<FieldTrigger> summaryTriggers = new List<FieldTrigger>();

        /// <summary>
        /// Signify whether we are to carry out a pagebreak after this group
        /// </summary>
        private bool pageBreakAfter = false;

        /// <summary>
        /// Hides the KeepTogether of SectionObject, so the section pagination test reads the base
        /// field, not this one.
        /// </summary>
        private bool keepTogether = false;

        ArrayList discreteValues = new ArrayList();

        int currentGroupIndex = 0;

        private bool readabilityLine = false;
        private float readabilityLineX = 100;
        private float readabilityLineWidth = 650;
        
        public bool ReadabilityLine
        {
            get { return readabilityLine; }
            set { readabilityLine = value; }
        }

        public float ReadabilityLineX
        {
            get { return readabilityLineX; }
            set { readabilityLineX = value; }
        }

        public float ReadabilityLineWidth
        {
            get { return readabilityLineWidth; }
            set { readabilityLineWidth = value; }
        }

        public GroupObject(ReportPage page) : base(page, SectionType.General)
		{
            this.PageSet += new EventHandler(GroupObject_PageSet);
        }
		
		public List<FieldTrigger> SummaryTriggers
		{
			get { return summaryTriggers; }
		}
		
		public bool PageBreakAfter
		{
			get { return pageBreakAfter; }
			set { pageBreakAfter = value; }
		}
		
		public bool KeepTogether
		{
			get { return keepTogether; }
			set { keepTogether = value; }
		}

		public string GroupField
		{
            get { return groupField; }
			set { groupField = value; }
		}
		
		public string GroupTable
		{
			get { return groupTable; }
			set { groupTable = value; }
		}

		/// <summary>
		/// Builds a row filter for the current group value, combines it with the filter the table
		/// had before the group ran, and pumps that group's rows into summary triggers.
		/// </summary>
		private void FilterGroup(bool measureOnly)
		{
            // Determine the group value
            if (discreteValues.Count == 0)
                return;

            object groupValue = discreteValues[currentGroupIndex];
            // Null values need IS NULL because an equality test never matches DBNull in a DataView
            // filter.
            string filter = groupField;

            if (groupValue == DBNull.Value)
                filter += " IS NULL";
            else
                filter += " = '" + Renlabex.Controls.Toolkit.MsSqlQuoteString(groupValue.ToString ()) + "'";
            
		    groupDataView = DataProvider.GetDataView(groupTable);

		    // Test if we have a parent filter which we should apply
		    // cumulatively over the group filter...
		    if (parentFilter != "")
		        filter = "( " + parentFilter + " ) AND ( " + filter + " ) ";
		    
            groupDataView.RowFilter = filter;

            // Execute the group triggers to allow group wide calculations
			foreach (FieldTrigger ft in summaryTriggers)
			{
                // While measuring, only resetting triggers run; accumulating triggers would
                // otherwise count rows again on the later printing pass.
                if (measureOnly && ft.ResetOnChange == false)
                    continue;

                if (ft.TableName == groupDataView.Table.TableName && groupDataView.Table.Columns.Contains(ft.FieldName))
                {
                    if (ft.ResetOnChange)
                        ft.Trigger.Reset();

                    foreach (DataRowView drv in groupDataView)
                    {
                        ft.Trigger.ReceivePump(this, drv[ft.FieldName]);
                    }
                }
			}
		}
		
		/// <summary>
		/// Returns the height required to display data at the current width against
		/// the supplied DataSet.
		/// </summary>
		public override float Print(bool measureOnly)
		{
		    // Groups suffer from drawing some objects outside of their
		    // calculated bounds, thus we need to pass on 'level' pagination
		    // to them and return control to us...
		    
		    float initialY = Y;

            // Each Print starts from the first group value; Y advances per group and is restored
            // at the end, so the caller sees only the returned height.
            currentGroupIndex = 0;

            groupDataView = DataProvider.GetDataView(groupTable);

            // Grab the current filter for the table... this will be cumulative together
            // with the groups dynamically derived filter...
            parentFilter = groupDataView.RowFilter;

		    // Enumerate the group values in the dataview
		    EnumerateGroupValues();
		    
            // First, backup all location information for all the child objects:
            Dictionary<ObjectBase, float> locations = new Dictionary<ObjectBase, float>();
            foreach (object o in this.Objects)
            {
                ObjectBase obj = (ObjectBase)o;
                locations.Add(obj, obj.Y);
            }

			while(currentGroupIndex < discreteValues.Count)
			{
			    // filter group
			    FilterGroup(measureOnly);
			
			    // Page on which this group iteration starts; keys the record of groups already
			    // placed on each page.
			    int pageBefore = page.ReportPrinter.PageByY(Y).PageNumber;
			    
                // We need to reset the Y locations for the current 'cycle' through
                // the group.
			    foreach (KeyValuePair<ObjectBase, float> kvpair in locations)
                {
                    kvpair.Key.Y = kvpair.Value;
                }
			    
			    // Group printing is /the/ pain - we must do the grunt work
			    // doing the trigger section, which will effectively
			    // impact upon our object heights without *actually* drawing
			    // the lines till now - since we can't calculate this
			    // value ahead of layout, but can draw before (we previously
			    // masked out triggers which are not marked as reset...)

			    if (keepTogether && !measureOnly &&
                    keepTogetherHistory.ContainsKey(pageBefore) &&
                    keepTogetherHistory[pageBefore].Count > 0)
			    {
                    // Only when a group has already been printed on this page: the group is
                    // measured and, if it does not fit, moved to the next page so it is not split.
                    float height2 = base.Print(true);
                    if (!page.ReportPrinter.TestSpaceAvailable(this.LayoutRectangle.Top, height2))
                    {
                        Y = page.ReportPrinter.GetPageAfter(this.LayoutRectangle.Top).StartY;
                    }
			    }
			    
			    float height = base.Print(measureOnly);
			    
			    // Draw the group readability line...
			    if (!measureOnly)
			    {
    			    if (readabilityLine)
    			    {
    			        Line l = new Line();
    			        l.Bounds = new RectangleF(this.readabilityLineX, this.LayoutRectangle.Top + height, this.readabilityLineWidth, 0);
    			        l.Thickness = 1;
    			        l.Color = Color.Gray;
    			        page.ReportPrinter.PrintPrimitive(l);
    			    }
    			    
                    // Having printed the group, increase the position by the height of the group
                    // print, allowing us to move on to the next group...
                    Y += height;

    			    // Test if we should move onto the next page...
    			    if (pageBreakAfter && currentGroupIndex < discreteValues.Count - 1)
    			    {
                        // No break after the last group, so following content is not pushed to an
                        // empty page.
                        Y = page.ReportPrinter.GetPageAfter(Y).StartY;
    			    }

    		        if (!keepTogetherHistory.ContainsKey(pageBefore))
                        keepTogetherHistory.Add(pageBefore, new List<string>());
                    keepTogetherHistory[pageBefore].Add(currentGroupIndex.ToString());
			    }

			    if (measureOnly)
			        Y += height;

			    currentGroupIndex++;
			}
			
			// Height covers every group printed plus any page jumps; when measuring, it covers the
			// group heights only.
			float totalHeight = Y - initialY;
            Y = initialY;

            groupDataView.RowFilter = this.parentFilter;
            return totalHeight;
		}
		
		private void EnumerateGroupValues()
		{
            // Populate an array containing all the values the group
            // field has...
            discreteValues.Clear();
            DataView v = DataProvider.GetDataView(groupTable);
            foreach(DataRowView drv in v)
            {
		        // ArrayList.Contains uses Equals, so values are kept once each in first-seen
		        // order, with DBNull as one value.
		        object o = drv[groupField];
		        if (!discreteValues.Contains(o))
		            discreteValues.Add(o);
            }
		}
		
        private void GroupObject_PageSet(object sender, EventArgs e)
        {
            DataProvider.DataFiltered += new EventHandler(DataProvider_DataFiltered);
        }

        private void DataProvider_DataFiltered(object sender, EventArgs e)
        {
            EnumerateGroupValues();
        }

        /// <summary>
        /// Children asking for the group table receive the view filtered to the current group
        /// value.
        /// </summary>
        public override DataView GetDataView(string tableName)
        {
            if (tableName == this.groupTable)
            {
                return groupDataView;
            }
            
            return DataProvider.GetDataView(tableName);
        }

        public override DataRow GetCurrentRow(string tableName)
        {
            if (tableName == this.groupTable)
            {
                // Uses the first row of the current group; throws if the filtered view is empty.
                return groupDataView[0].Row;
            }

            return DataProvider.GetCurrentRow (tableName);
        }

        string parentFilter = "";

        public event EventHandler DataFiltered;

        Dictionary<int, List<string>> keepTogetherHistory = new Dictionary<int, List<string>>();
	}
}
