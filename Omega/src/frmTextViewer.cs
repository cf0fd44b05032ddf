using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	/// <summary>
	/// Shows a block of text (e.g. the data consistency report); callers fill TextBox.Text.
	/// </summary>
	public class frmTextViewer : Form
	{
		private TextBox textBox;

		public frmTextViewer()
		{
			textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.WordWrap = false;
			textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
			textBox.Dock = DockStyle.Fill;
			Controls.Add(textBox);
			Text = "Omega";
			Size = new Size(640, 480);
			StartPosition = FormStartPosition.CenterParent;
		}

		public TextBox TextBox
		{
			get { return textBox; }
		}
	}
}
