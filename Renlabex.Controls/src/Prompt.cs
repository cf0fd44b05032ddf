using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Controls
{
	/// <summary>
	/// Message box of the Renlabex controls: a message, an icon and the buttons asked for. The static methods show it
	/// over the active form and return the button the user pressed.
	/// </summary>
	public class Prompt : Form
	{
		private Label lblMessage;
		private PictureBox picIcon;

		public Prompt(string Message, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			Text = Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			picIcon = new PictureBox();
			picIcon.Size = new Size(32, 32);
			picIcon.Location = new Point(12, 12);
			picIcon.Image = IconFor(Icon).ToBitmap();
			lblMessage = new Label();
			lblMessage.Text = Message;
			lblMessage.Location = new Point(56, 14);
			lblMessage.Size = TextRenderer.MeasureText(Message, Font, new Size(360, 0), TextFormatFlags.WordBreak) + new Size(4, 4);
			Controls.Add(picIcon);
			Controls.Add(lblMessage);

			switch (Buttons) {
				case MessageBoxButtons.OKCancel:
					AddButtons(DialogResult.OK, DialogResult.Cancel);
					break;
				case MessageBoxButtons.YesNo:
					AddButtons(DialogResult.Yes, DialogResult.No);
					break;
				case MessageBoxButtons.YesNoCancel:
					AddButtons(DialogResult.Yes, DialogResult.No, DialogResult.Cancel);
					break;
				default:
					AddButtons(DialogResult.OK);
					break;
			}
		}
		/// <summary>
		/// Adds a row of buttons under the message, one for each result in order; the first is the default, the last answers Escape
		/// </summary>
		private void AddButtons(params DialogResult[] Results)
		{
			int width = Math.Max(lblMessage.Right + 12, Results.Length * 81 + 68);
			int top = Math.Max(56, lblMessage.Bottom + 14);
			for (int i = 0; i < Results.Length; i++) {
				Button b = new Button();
				b.Text = Results[i] == DialogResult.OK ? "OK" : Results[i].ToString();
				b.DialogResult = Results[i];
				b.Size = new Size(75, 23);
				b.Location = new Point(width - 12 - (Results.Length - i) * 81 + 6, top);
				Controls.Add(b);
				if (i == 0) AcceptButton = b;
				if (i == Results.Length - 1) CancelButton = b;
			}
			ClientSize = new Size(width, top + 35);
		}
		private static Icon IconFor(MessageBoxIcon Icon)
		{
			switch (Icon) {
				case MessageBoxIcon.Error: return SystemIcons.Error;
				case MessageBoxIcon.Warning: return SystemIcons.Warning;
				case MessageBoxIcon.Question: return SystemIcons.Question;
				default: return SystemIcons.Information;
			}
		}
		private static DialogResult Ask(string Message, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			using (Prompt p = new Prompt(Message, Title, Buttons, Icon)) {
				return p.ShowDialog(Form.ActiveForm);
			}
		}
		/// <summary>
		/// Tells the user something went wrong in what they asked for (OK)
		/// </summary>
		public static DialogResult Alert(string Message, string Title)
		{
			return Ask(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		public static DialogResult Information(string Message, string Title)
		{
			return Ask(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		public static DialogResult Error(string Message, string Title)
		{
			return Ask(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public static DialogResult YesNo(string Message, string Title)
		{
			return Ask(Message, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
		public static DialogResult YesNoCancel(string Message, string Title)
		{
			return Ask(Message, Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
		public static DialogResult OkCancel(string Message, string Title)
		{
			return Ask(Message, Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}
	}
}
