using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	public class HelpButton : ImageButton
	{
		private System.ComponentModel.Container components = null;
		private string helpText = "";

		public HelpButton()
		{
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelpButton));
			this.ImageOff = ((System.Drawing.Image)(resources.GetObject("$this.ImageOff")));
			this.ImageOn = ((System.Drawing.Image)(resources.GetObject("$this.ImageOn")));
			this.Name = "HelpButton";
			this.Size = new System.Drawing.Size(16, 16);
		}
		#endregion

		public string HelpText
		{
			get { return helpText; }
			set { helpText = value; }
		}
		protected override void OnClick(EventArgs e)
		{
			// The popup appears at the button's top-right corner in screen coordinates.
			// base.OnClick is not called, so Click subscribers do not run.
			Help.ShowPopup(this, helpText, this.PointToScreen(new Point(this.Width, 0)));
		}
	}
}
