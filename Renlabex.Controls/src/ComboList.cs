using System;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Drop-down list whose SelectedValue is read and set as text, so a value read from a DataRow selects the matching item
	/// </summary>
	public class ComboList : ComboBox
	{
		public ComboList()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}
		/// <summary>
		/// The ValueMember value of the selected item as text (null when none); setting it selects the item whose value has that text, or none
		/// </summary>
		public new string SelectedValue {
			get { return SelectedIndex == -1 ? null : Convert.ToString(FilterItemOnProperty(SelectedItem, ValueMember)); }
			set {
				for (int i = 0; i < Items.Count; i++) {
					if (Convert.ToString(FilterItemOnProperty(Items[i], ValueMember)) == value) {
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}
	}

	/// <summary>
	/// Date picker of the Renlabex forms: shows the short date
	/// </summary>
	public class SmartDateTimePicker : DateTimePicker
	{
		public SmartDateTimePicker()
		{
			Format = DateTimePickerFormat.Short;
		}
	}
}
