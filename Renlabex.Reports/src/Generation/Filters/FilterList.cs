/*
 * Hosts an editable list of filters and filter groups whose state lives in a FilterListSettings
 * object. It lays out one control per filter above two buttons, one that adds a filter and one
 * that adds a group. Filter runs each applicable filter over a table and combines the rows each
 * one returns according to the AND/OR operator, and FilterDataSet then deletes the combined rows
 * from every table. The toggle button flips the operator, and the LogicalOperator setter keeps the
 * button's caption and image in step with the settings. A static counter numbers the per-filter
 * progress entries and is reset at the start of each run.
 */
namespace Renlabex.Reports.Generation.Filters
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
    using System.Data;
    using Gui;
    using Renlabex.Reports.Generation;

    [Serializable]
	public class FilterList : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Panel pnlFilterList;
        private ClickToAddButton clickToAdd = new ClickToAddButton();
        private ClickToAddButton clickToAddGroup = new ClickToAddButton();
        private DataSelection dataSelection;
    	/// <summary>
    	/// Holds the filter collection and the operator. LogicalOperator and ArrangeFilters allow
    	/// it to be null, but the add, remove and filtering paths use it without a null check.
    	/// </summary>
    	private FilterListSettings filterListSettings;
        private System.Windows.Forms.Button cmdToggleLogic;
        /// <summary>
        /// Shared by every FilterList instance. Filter and SetUpProgesses reset it to zero, and the
        /// AND branch of Filter advances it to pick the next "filterPost" progress entry.
        /// </summary>
        internal static int filterNumber = 0;

        /// <summary> 
        /// Constructor
        /// </summary>
        public FilterList()
        {
            InitializeComponent();
            filterListSettings = new FilterListSettings();
            Setup();
        }

        /// <summary>
        /// Read/write access to the filter list settings
        /// </summary>
        public FilterListSettings FilterListSettings
        {
            get
            {
                return filterListSettings;
            }
            set
            {
                filterListSettings = value;
                // Going through LogicalOperator updates the toggle button's image and text to
                // match the new settings.
                if (value != null)
                {
                    LogicalOperator = value.LogicalOperator;
                }
            }
        }

        /// <summary> 
        /// Constructor
        /// </summary>
        public FilterList(FilterListSettings filterListSettings)
        {
            InitializeComponent();
            // Stores the passed settings directly, so the toggle button is not updated from them
            // the way the property setter would update it.
            this.filterListSettings = filterListSettings;
            Setup();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlFilterList = new System.Windows.Forms.Panel();
            this.cmdToggleLogic = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlFilterList
            // 
            this.pnlFilterList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFilterList.AutoScroll = true;
            this.pnlFilterList.Location = new System.Drawing.Point(3, 32);
            this.pnlFilterList.Name = "pnlFilterList";
            this.pnlFilterList.Size = new System.Drawing.Size(530, 309);
            this.pnlFilterList.TabIndex = 0;
            this.pnlFilterList.Resize += new System.EventHandler(this.pnlFilterList_Resize);
            // 
            // cmdToggleLogic
            // 
            this.cmdToggleLogic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdToggleLogic.Image = global::Renlabex.Reports.Properties.Resources.logic_and;
            this.cmdToggleLogic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdToggleLogic.Location = new System.Drawing.Point(420, 3);
            this.cmdToggleLogic.Name = "cmdToggleLogic";
            this.cmdToggleLogic.Size = new System.Drawing.Size(113, 23);
            this.cmdToggleLogic.TabIndex = 1;
            this.cmdToggleLogic.Text = "Using \'AND\'";
            this.cmdToggleLogic.UseVisualStyleBackColor = false;
            this.cmdToggleLogic.Click += new System.EventHandler(this.cmdToggleLogic_Click);
            // 
            // FilterList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdToggleLogic);
            this.Controls.Add(this.pnlFilterList);
            this.Name = "FilterList";
            this.Size = new System.Drawing.Size(536, 344);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Boolean operator used to determine how filters interact with one another
        /// </summary>
        public string LogicalOperator
        {
            get 
            {
                // With no settings the list reports AND, and the setter does nothing.
                if (filterListSettings == null)
                    return "AND";
                else
                    return filterListSettings.LogicalOperator; 
            }
            set
            {
                if (filterListSettings == null)
                    return;

                filterListSettings.LogicalOperator = value;
                // Only the exact string "OR" shows the OR state; any other value displays as AND.
                if (filterListSettings.LogicalOperator == "OR")
                {
                    cmdToggleLogic.Image = Renlabex.Reports.Properties.Resources.logic_or;
                    cmdToggleLogic.Text = "Using 'OR'";
                }
                else
                {
                    cmdToggleLogic.Image = Renlabex.Reports.Properties.Resources.logic_and;
                    cmdToggleLogic.Text = "Using 'AND'";
                }
            }
        }


        public Renlabex.Reports.Generation.DataSelection DataSelection
        {
            get
            {
                return dataSelection;
            }
            set
            {
                dataSelection = value;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Indicate when the data selection has changed
        /// </summary>
        internal void DataSelectionChanged()
        {
            // Any change of data selection only rebuilds the filter layout.
            ArrangeFilters();
        }

        /// <summary>
        /// Setup all controls for display
        /// </summary>
        private void Setup()
        {
            clickToAdd.ButtonText = "Click to add a filter";
            clickToAdd.Click +=new EventHandler(clickToAdd_Click);
            clickToAdd.ImageOn = Renlabex.Reports.Properties.Resources.add2;
            clickToAdd.ImageOff = Renlabex.Reports.Properties.Resources.add2_shadow_16;

            clickToAddGroup.ButtonText = "Click to add a new group";
            clickToAddGroup.Click += new EventHandler(clickToAddGroup_Click);
            clickToAddGroup.ImageOn = Renlabex.Reports.Properties.Resources.elements_selection;
            clickToAddGroup.ImageOff = Renlabex.Reports.Properties.Resources.elements_selection_shadow_16;

            ArrangeFilters();

            // If DataSelection.UnSerializingDataSelection is set when the control is built, that
            // selection becomes this list's data selection.
            if (Generation.DataSelection.UnSerializingDataSelection != null)
                dataSelection = Generation.DataSelection.UnSerializingDataSelection;
        }

        void clickToAddGroup_Click(object sender, EventArgs e)
        {
            // Starts at 1 and counts the existing groups so the dialog gets the next number; with
            // two groups already present it is passed "3".
            int n = 1;
            foreach (Generation.Filters.IFilter filter in filterListSettings.Filters)
            {
                if (filter is FilterGroup)
                    n++;
            }

            frmGroupEdit group = new frmGroupEdit(filterListSettings.GenerationSettings, n.ToString());

            // The group is added only when the dialog returns OK, and the dialog's edited filter
            // list becomes the new group's settings.
            if (group.ShowDialog() == DialogResult.OK)
            {
                Generation.Filters.FilterGroupSettings newGroup = new FilterGroupSettings(filterListSettings);
                newGroup.FilterListSettings = group.Group;
                AddFilter(newGroup);
            }
        }

        private void clickToAdd_Click(object sender, EventArgs e)
        {
            FilterItemSettings newFilter = new FilterItemSettings(filterListSettings);
            AddFilter(newFilter);
        }

        /// <summary>
        /// Arrange all of the custom filter controls to the filter list
        /// </summary>
        public void ArrangeFilters()
        {
            // Scrolling is turned off while the controls are cleared and rebuilt, then turned back
            // on at the end. With null settings the method returns early, leaving the panel empty
            // and scrolling off.
            pnlFilterList.AutoScroll = false;
            pnlFilterList.Controls.Clear();

            int top = 0;
            if (filterListSettings == null)
                return;

            foreach (Generation.Filters.IFilter filter in filterListSettings.Filters)
            {
                pnlFilterList.Controls.Add(filter.FilterControl);
                filter.FilterControl.Top = top;
                filter.FilterControl.Width= pnlFilterList.Width;
                filter.FilterControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                // Stacks the controls in collection order with a 4-pixel gap; two controls 31
                // pixels high put the buttons at top 70.
                top += (filter.FilterControl.Height + 4);
            }

            clickToAdd.Top = top;
            // Each button takes half the panel width minus 8, and the group button starts 8 pixels
            // past the middle. For a width of 530, the add button is 257 wide and the group button
            // is 257 wide from left 273.
            clickToAdd.Width = pnlFilterList.Width / 2 - 8;
            clickToAdd.Height = 30;
            clickToAdd.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

            clickToAddGroup.Top = top;
            clickToAddGroup.Left = pnlFilterList.Width / 2 + 8;
            clickToAddGroup.Width = pnlFilterList.Width / 2 - 8;
            clickToAddGroup.Height = 30;
            clickToAddGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

            pnlFilterList.Controls.Add(clickToAdd);
            pnlFilterList.Controls.Add(clickToAddGroup);
            pnlFilterList.AutoScroll = true;
        }

        /// <summary>
        /// Add a filter control to the filter list
        /// </summary>
        internal void AddFilter(IFilter filter)
        {
            // The filter is added through the settings' collection, and the new layout then picks
            // up its control.
            filterListSettings.Filters.Add(filter);
            ArrangeFilters();
        }

        /// <summary>
        /// Filter an entire data set (all tables)
        /// </summary>
        /// <param name="reportData"></param>
        public void FilterDataSet(System.Data.DataSet reportData)
        {
            foreach (System.Data.DataTable table in reportData.Tables)
            {
                // Rows are deleted only after Filter has built its list, because the removal loop
                // walks that list and not the Rows collection it changes.
                ArrayList rows = Filter(table);
                foreach (DataRow row in rows)
                {
                    table.Rows.Remove(row);
                }
            }
        }

        public void SetUpProgesses(System.Data.DataSet reportData)
        {
            // Resets the shared counter before each filter prepares its progress entries against
            // the data set.
            filterNumber = 0;
            foreach (IFilter filter in filterListSettings.Filters)
            {
                filter.SetupProgresses(reportData);
            }
        }

        /// <summary>
        /// Filter an individual table (or just a set of rows from the table)
        /// </summary>
        /// <param name="reportData"></param>
        public ArrayList Filter(System.Data.DataTable reportData)
        {
            // The counter restarts so each run uses progress entries from "filterPost0" onward.
            filterNumber = 0;

            ArrayList returnValue = new ArrayList();

            Dictionary<DataRow, int> anded = new Dictionary<DataRow, int>();
            int count = 0;

            foreach (IFilter filter in filterListSettings.Filters)
            {
                if (filter is FilterItemSettings)
                {
                    FilterItemSettings fis = filter as FilterItemSettings;
                    // A field filter whose column is not in this table is skipped and not counted.
                    // It adds no rows and does not raise the total that the OR case compares
                    // against.
                    if (!reportData.Columns.Contains(fis.FieldName))
                    {
                        continue;
                    }
                }

                count++;

                // Each filter returns rows of the table, and FilterDataSet deletes whatever this
                // method finally returns.
                ArrayList singleFilter = filter.Filter(reportData);
                
                // With AND, the result is the union of the rows every filter returned, each row
                // listed once. A row returned by any filter is removed, so the rows kept must pass
                // all filters.
                if (filterListSettings.LogicalOperator == "AND")
                {
                    Renlabex.Reports.Dialogs.ProgressInformation progress = Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("Generation")["filterPost" + filterNumber];
                    filterNumber++;

                    progress.Message = "Filtering";
                    progress.Position = 0;
                    progress.Count = singleFilter.Count;

                    // it's an AND
                    //   in this case we need to add all rows in the list, as any not
                    //   in the list will have already been removed due to a previous filter
                    foreach (DataRow rowToAdd in singleFilter)
                    {
                        progress.Position++;
                        Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("Generation").UpdateStatus();
                        if (!returnValue.Contains(rowToAdd))
                        {
                            returnValue.Add(rowToAdd);
                        }
                    }
                }
                else
                {
                    Renlabex.Reports.Dialogs.ProgressInformation progress = Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("Generation")["filterPost" + filterNumber];
                    progress.Message = "Filtering";
                    progress.Position = 0;
                    progress.Count = singleFilter.Count;

                    // it's an OR
                    //   in this case, we need to keep a record of how many times
                    //   a given row occurs in the list with a count of how many
                    //   fields there are in total (if it occurs that many times
                    //   then it was in everyone so it gets added), anything else
                    //   does not get added
                    foreach (DataRow rowToAdd in singleFilter)
                    {
                        progress.Position++;
                        Renlabex.Reports.Dialogs.ProgressDialog.GetDialog("Generation").UpdateStatus();

                        // Counts how many filters returned each row, for the comparison with count
                        // below.
                        if (anded.ContainsKey(rowToAdd))
                        {
                            anded[rowToAdd]++;
                        }
                        else
                            anded[rowToAdd] = 1;
                    }
                }
            }

            // With OR, only rows returned by every counted filter go into the result. With two
            // filters, a row returned by both has a count of 2 and is removed, while a row
            // returned by one has a count of 1 and stays in the table. With no counted filters
            // nothing is returned.
            if (filterListSettings.LogicalOperator == "OR")
            {
                // add all rows from dictionary where n == count
                IDictionaryEnumerator it = anded.GetEnumerator();
                while (it.MoveNext())
                {
                    if ((int)it.Value == count)
                    {
                        if (!returnValue.Contains(it.Key))
                        {
                            returnValue.Add(it.Key);
                        }
                    }
                }
            }

            return returnValue;
        }

        public void RemoveFilter(IFilter filter)
        {
            filterListSettings.RemoveFilter(filter);
        }

        private void cmdToggleLogic_Click(object sender, EventArgs e)
        {
            // Any value other than "AND" switches to "AND".
            LogicalOperator = LogicalOperator == "AND" ? "OR" : "AND";
        }

        private void pnlFilterList_Resize(object sender, EventArgs e)
        {
            // Recomputes the button sizes the same way ArrangeFilters does, so the buttons keep
            // splitting the panel after a resize.
            clickToAdd.Width = pnlFilterList.Width/2 - 8;
            clickToAddGroup.Left = pnlFilterList.Width / 2 + 8;
            clickToAddGroup.Width = pnlFilterList.Width / 2 - 8;
        }

        public void RemoveBlanks()
        {
            // Blank field filters are collected first and removed afterwards, so
            // filterListSettings.Filters is not changed while it is being enumerated.
            ArrayList removeThese = new ArrayList();
            foreach (IFilter filter in filterListSettings.Filters)
            {
                if (filter is FilterItemSettings)
                {
                    FilterItemSettings fis = filter as FilterItemSettings;
                    // Both null and empty field names count as blank; group filters are never
                    // removed here.
                    if (fis.FieldName == null || fis.FieldName == "")
                    {
                        removeThese.Add(fis);
                    }
                }
            }

            foreach (object aRemove in removeThese)
            {
                IFilter filter = (IFilter) aRemove;
                RemoveFilter(filter);
            }
        }
	}
}
