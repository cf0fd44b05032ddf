using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls.IconImages
{
	/// <summary>
	/// Small hint icon that shows its Tooltip when the mouse rests on it
	/// </summary>
	public class IconImage : PictureBox
	{
		private string tooltip = "";
		private ToolTip toolTip = new ToolTip();

		public IconImage()
		{
			Size = new Size(16, 16);
			BackColor = Color.Transparent;
		}
		public string Tooltip {
			get { return tooltip; }
			set { tooltip = value; toolTip.SetToolTip(this, value); }
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing) toolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Information hint
	/// </summary>
	public class InfoImage : IconImage
	{
		public InfoImage() { Image = Properties.Resources.information2_plain_16; }
	}
	/// <summary>
	/// Tip (light bulb) hint
	/// </summary>
	public class IdeaImage : IconImage
	{
		public IdeaImage() { Image = Properties.Resources.lightbulb_on_plain_16; }
	}
	/// <summary>
	/// Help (lifebelt) hint
	/// </summary>
	public class LifebeltImage : IconImage
	{
		public LifebeltImage() { Image = Properties.Resources.lifebelt_plain_16; }
	}
	/// <summary>
	/// Warning hint
	/// </summary>
	public class WarningImage : IconImage
	{
		public WarningImage() { Image = Properties.Resources.warning; }
	}
}
