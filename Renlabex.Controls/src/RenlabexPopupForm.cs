using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Border style of the Renlabex controls
	/// </summary>
	public enum RenlabexControlStyle
	{
		None, Border2D, Border3DThin, Border3DThick
	}

	/// <summary>
	/// Icon sizes of the image buttons. Medium is the 24 pixel size
	/// </summary>
	public enum IconSizes
	{
		x16, x24, x32, Medium = x24
	}

	/// <summary>
	/// Raised by RenlabexCalendarTextBox when its date is stepped up or down; oldDate is the date before the step
	/// </summary>
	public delegate void RenlabexCalendarDateHandler(object sender, DateTime oldDate);

	/// <summary>
	/// Borderless drop-down form shown under a control. It hides itself when it loses focus, unless the mouse
	/// is inside TestBounds (the popup and, when the owner control sets it so, the control that opened it)
	/// </summary>
	public class RenlabexPopupForm : Form
	{
		private Rectangle testBounds;

		/// <summary>
		/// Occurs when the popup is hidden
		/// </summary>
		public event EventHandler PopupClosed;

		public RenlabexPopupForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
		}
		/// <summary>
		/// Screen area in which a click does not close the popup
		/// </summary>
		public Rectangle TestBounds { get { return testBounds; } }
		/// <summary>
		/// Sets the screen area in which a click does not close the popup
		/// </summary>
		public void SetBounds(Rectangle Bounds)
		{
			testBounds = Bounds;
		}
		/// <summary>
		/// Shows the popup at its Location, above the owner form
		/// </summary>
		public void ShowPopup(Form Owner)
		{
			if (Owner != null && this.Owner == null) Owner.AddOwnedForm(this);
			Show();
			testBounds = Bounds;
			Activate();
		}
		public void HidePopup()
		{
			if (!Visible) return;
			Hide();
			if (PopupClosed != null) PopupClosed(this, EventArgs.Empty);
		}
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (!testBounds.Contains(Cursor.Position)) HidePopup();
		}
	}
}
