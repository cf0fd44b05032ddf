using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Pastoral.Controls
{
	/// <summary>
	/// Edits the upper bound of one staff member's share of a schedule (ScheduleRatioSetting):
	/// the staff member takes the records after the previous member's bound (StartingValue) up
	/// to this one (SettingValue).
	/// </summary>
	public class SettingControl : UserControl
	{
		private Label lblFrom = new Label { Dock = DockStyle.Left, Width = 90 };
		protected TextBox txtValue = new TextBox { Dock = DockStyle.Fill };
		private Control owner;

		public event EventHandler SettingChanged;

		public SettingControl()
		{
			Height = 22;
			Controls.Add(txtValue);
			Controls.Add(lblFrom);
			txtValue.TextChanged += delegate { if (SettingChanged != null) SettingChanged(this, EventArgs.Empty); };
		}

		/// <summary>The row that hosts this control.</summary>
		public Control Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		public virtual string SettingValue
		{
			get { return txtValue.Text.Trim(); }
			set { txtValue.Text = value; }
		}

		/// <summary>The bound the previous staff member ends at, shown as where this share starts.</summary>
		public string StartingValue
		{
			set { lblFrom.Text = "After " + value + " to:"; }
		}
	}
}
