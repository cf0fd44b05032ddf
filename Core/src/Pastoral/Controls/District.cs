using System;

namespace Renlabex.Omega.Pastoral.Controls
{
	/// <summary>A share of a schedule bounded by district number; only whole numbers are kept.</summary>
	public class District : SettingControl
	{
		public District()
		{
			txtValue.KeyPress += delegate(object sender, System.Windows.Forms.KeyPressEventArgs e) { e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar); };
		}
	}
}
