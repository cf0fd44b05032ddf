using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Renlabex.Reports.Generation.Filters
{
	///<summary>
	/// A base class to handle some of the necessities of implementing
	/// the IFilterControl interface.
	///</summary>
	public class FilterControl : System.Windows.Forms.UserControl, IFilterControl
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		/// <summary>
		/// Another of those mystery members that the designer likes to generate
		/// automatically.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private FilterItemSettings filterItemSettings;

		/// <summary>
		/// Initialize the FilterControl
		/// </summary>
		public FilterControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Provides a usable reference for when the user clicks
		/// the reset button.
		/// </summary>
		public FilterItemSettings FilterItemSettings
		{
			get
			{
				return filterItemSettings;
			}

			set
			{
				filterItemSettings = value;
			}
		}

		/// <summary>
		/// Initializes this FilterControl - providing a
		/// link back to the FilterItemSettings control.
		/// </summary>
		/// <param name="filterItemSettings"></param>
		public FilterControl(FilterItemSettings filterItemSettings)
		{
			this.filterItemSettings = filterItemSettings;
			InitializeComponent();
		}

		/// <summary>
		/// Override to provide data filtering - this piece of code
		/// will be called when the report button is clicked.
		/// </summary>
		/// <param name="reportData">The data to be acted on, formatted as generated from DataSelection.QueryData</param>
		/// <returns>An ArrayList containing row indexes to be included in the result set.</returns>
		public virtual ArrayList Filter(DataTable reportData, Field field)
		{
			// The base includes no rows; derived filters must return the row indexes to keep.
			return new ArrayList();
		}

		#region Filter Settings Interfaces

		/// <summary>
		/// Provides a Dictionary of values where the key is control name, and
		/// the value is a value which reflects the control's state
		/// </summary>
		public Dictionary<string, string> ControlSettings
		{
			get
			{
				Dictionary<string, string> dict = new Dictionary<string, string>();
				// Keys are control names across the whole child tree. Two captured controls with
				// the same Name make Dictionary.Add throw.
				GatherControlData(this, dict);
				return dict;
			}
			set
			{
				// Keys with no matching control are ignored. Controls absent from the dictionary
				// keep their current state.
				PopulateControlData(this, value);
			}
		}

		/// <summary>
		/// Populates the controls in a recursive fashion from the values
		/// held in the dictionary.
		/// </summary>
		private void PopulateControlData(Control ctl, Dictionary<string, string> controlSettings)
		{
			string name = ctl.Name;
			if (controlSettings.ContainsKey(name))
			{
				string data = controlSettings[name];
				// Matches on the exact runtime type name, so classes derived from these controls
				// are neither saved nor restored.
				switch (ctl.GetType().Name)
				{
					case "TextBox": 
						((TextBox) ctl).Text = data;
						break;
					case "ComboBox": 
						((ComboBox) ctl).Text = data;
						break;
					case "RadioButton": 
						((RadioButton) ctl).Checked = data == "True"? true: false;
						break;
					case "CheckBox": 
						((CheckBox) ctl).Checked = data == "True"? true: false;
						break;
					case "DateTimePicker": 
						// DateTime.Parse uses the current culture, like the Value.ToString used
						// when saving. A value that does not parse or lies outside the picker's
						// range leaves the picker unchanged.
						try
						{
							((DateTimePicker) ctl).Value = DateTime.Parse(data);
						}
						catch (Exception)
						{
							// Invalid serialized date values are ignored.
						}
						break;
				}
			}

			// Children are visited even when the parent has no entry, so nested panels restore
			// too.
			foreach (Control child in ctl.Controls)
			{
				PopulateControlData(child, controlSettings);
			}
		}

		/// <summary>
		/// Gathers control data from a control, and recursively from each of its child controls.
		/// </summary>
		private void GatherControlData(Control ctl, Dictionary<string, string> controlSettings)
		{
			string name = ctl.Name;
			string data = "";
			switch (ctl.GetType().Name)
			{
				case "TextBox": 
					data = ((TextBox) ctl).Text;
					break;
				case "ComboBox": 
					data = ((ComboBox) ctl).Text;
					break;
				case "RadioButton": 
					data = ((RadioButton) ctl).Checked.ToString();
					break;
				case "CheckBox": 
					data = ((CheckBox) ctl).Checked.ToString();
					break;
				case "DateTimePicker": 
					data = ((DateTimePicker) ctl).Value.ToString();
					break;
			}
			// Empty values are not stored, so an empty TextBox is not cleared on restore; it keeps
			// whatever text it already has.
			if (data.Length > 0)
			{
				controlSettings.Add(name, data);
			}
			foreach (Control child in ctl.Controls)
			{
				GatherControlData(child, controlSettings);
			}
		}
		#endregion
	}
}
