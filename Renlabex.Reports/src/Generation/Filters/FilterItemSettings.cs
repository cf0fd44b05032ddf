/*
 * Holds the serializable side of the filter editor. FilterItemSettings stores a field name and its
 * input control's settings, and FilterGroupSettings stores a nested FilterListSettings. Each
 * builds its WinForms control lazily in FilterControl and leaves that control out of
 * serialization. After loading, AfterDeserialize restores state, and the SynchronizeTo methods
 * copy values between the settings and the controls. Before a run, SetupProgresses gives each
 * single filter its own step in the "Generation" dialog. Filter then passes the table to the
 * control, which returns the rows to remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Reports.Generation.Filters
{
	/// <summary>
	/// The saved form of one filter: the field filtered on and the state of its input control.
	/// The FilterItem control is built from these on demand.
	/// </summary>
	[Serializable]
	public class FilterItemSettings : IFilter
	{
		private FilterListSettings filterListSettings;
		private string fieldName;
		private string filterProgressName = "";
		private Dictionary<string, string> controlSettings = new Dictionary<string, string>();
		/// <summary>
		/// Not serialized, so after loading this is null until FilterControl builds a new control.
		/// </summary>
		[NonSerialized]
		private FilterItem filterItem;

		public FilterItemSettings(FilterListSettings filterListSettings)
		{
			this.filterListSettings = filterListSettings;
		}

		public FilterListSettings FilterListSettings
		{
			get { return filterListSettings; }
			set { filterListSettings = value; }
		}

		public string FieldName
		{
			get { return fieldName; }
			set { fieldName = value; }
		}

		public string FilterProgressName
		{
			get { return filterProgressName; }
		}

		public Control FilterControl
		{
			get
			{
				// A disposed control is also rebuilt. The new control is wired to Delete and given
				// the field list, but holds no field until SynchronizeToControls runs.
				if (filterItem == null || filterItem.IsDisposed)
				{
					filterItem = new FilterItem(this);
					filterItem.DeleteClicked += new EventHandler(filterItem_DeleteClicked);
					filterItem.PopulateFieldList();
				}
				return filterItem;
			}
		}

		private void filterItem_DeleteClicked(object sender, EventArgs e)
		{
			filterListSettings.RemoveFilter(this);
		}

		public void SynchronizeToSettings()
		{
			// Without a control there is nothing newer to read. A control with no selected field
			// or no settings control leaves the stored values unchanged.
			if (filterItem == null) return;
			if (filterItem.SelectedFieldName != null)
				fieldName = filterItem.SelectedFieldName;
			if (filterItem.FilterSettingsControl != null)
				controlSettings = filterItem.FilterSettingsControl.ControlSettings;
		}

		public void SynchronizeToControls()
		{
			FilterItem item = (FilterItem)FilterControl;
			// The control is built before this check, so it exists even when no field is stored.
			// SetField runs before FilterSettingsControl is read.
			if (fieldName == null || fieldName == "") return;
			item.SetField(fieldName);
			item.FilterSettingsControl.ControlSettings = controlSettings;
		}

		public void AfterDeserialize()
		{
			if (filterItem == null)
				SynchronizeToControls();
		}

		public void SetupProgresses(DataSet reportData)
		{
			// Each call takes a new name from the shared counter FilterList.filterNumber, so
			// filters set up one after another get separate steps. Filter later reports progress
			// under this name.
			filterProgressName = "filter" + FilterList.filterNumber++;
			ProgressInformation progress = ProgressDialog.GetDialog("Generation")[filterProgressName];
			progress.Message = "Filtering " + fieldName;
			progress.Position = 0;
			progress.Count = 0;
			// Count sums the rows of every table that has the field as a column, and stays 0 when
			// no field is set.
			foreach (DataTable table in reportData.Tables)
				if (fieldName != null && table.Columns.Contains(fieldName))
					progress.Count += table.Rows.Count;
		}

		public ArrayList Filter(DataTable reportData)
		{
			return ((FilterItem)FilterControl).Filter(reportData);
		}
	}

	/// <summary>
	/// A group of filters, combined with the group's own AND/OR, standing as one filter in its
	/// owner's list.
	/// </summary>
	[Serializable]
	public class FilterGroupSettings : IFilter
	{
		private FilterListSettings owner;
		private FilterListSettings filterListSettings;
		[NonSerialized]
		private FilterGroup filterGroup;

		public FilterGroupSettings(FilterListSettings owner)
		{
			this.owner = owner;
		}

		/// <summary>The list this group stands in.</summary>
		public FilterListSettings Owner
		{
			get { return owner; }
		}

		/// <summary>The group's own filters.</summary>
		public FilterListSettings FilterListSettings
		{
			get { return filterListSettings; }
			// Assigning a new list drops the cached control, so FilterControl builds one for the
			// new list.
			set { filterListSettings = value; filterGroup = null; }
		}

		public Control FilterControl
		{
			get
			{
				if (filterGroup == null || filterGroup.IsDisposed)
				{
					filterGroup = new FilterGroup(filterListSettings);
					filterGroup.FilterGroupSettings = this;
				}
				return filterGroup;
			}
		}

		public void SynchronizeToSettings()
		{
			filterListSettings.SynchronizeToSettings();
		}

		public void SynchronizeToControls()
		{
			filterListSettings.SynchronizeToControls();
		}

		public void AfterDeserialize()
		{
			// The nested list takes the owner's GenerationSettings before its own AfterDeserialize
			// runs, so its filters see the same settings. The old control is then dropped.
			filterListSettings.GenerationSettings = owner.GenerationSettings;
			filterListSettings.AfterDeserialize();
			filterGroup = null;
		}

		public void SetupProgresses(DataSet reportData)
		{
			foreach (IFilter filter in filterListSettings.Filters)
				filter.SetupProgresses(reportData);
		}

		public ArrayList Filter(DataTable reportData)
		{
			// Filtering runs through the nested list's FilterList, which applies the group's
			// filters to the table.
			return filterListSettings.FilterList.Filter(reportData);
		}
	}
}
