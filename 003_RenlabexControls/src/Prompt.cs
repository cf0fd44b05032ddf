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
		private FlowLayoutPanel pnlButtons;

		public Prompt(string Message, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			Text = Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Padding = new Padding(10);

			picIcon = new PictureBox();
			picIcon.Size = new Size(32, 32);
			picIcon.Location = new Point(12, 12);
			picIcon.Image = IconFor(Icon).ToBitmap();
			lblMessage = new Label();
			lblMessage.AutoSize = true;
			lblMessage.MaximumSize = new Size(380, 0);
			lblMessage.Location = new Point(56, 14);
			lblMessage.Text = Message;
			pnlButtons = new FlowLayoutPanel();
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.AutoSize = true;
			pnlButtons.Location = new Point(56, Math.Max(52, 26 + lblMessage.PreferredSize.Height));
			Controls.Add(picIcon);
			Controls.Add(lblMessage);
			Controls.Add(pnlButtons);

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
		/// Adds a button for each result, in order; the first is the default, the last answers Escape
		/// </summary>
		private void AddButtons(params DialogResult[] Results)
		{
			for (int i = Results.Length - 1; i >= 0; i--) {
				Button b = new Button();
				b.Text = Results[i] == DialogResult.OK ? "OK" : Results[i].ToString();
				b.Name = "cmd" + Results[i];
				b.DialogResult = Results[i];
				pnlButtons.Controls.Add(b);
				if (i == 0) AcceptButton = b;
				if (i == Results.Length - 1) CancelButton = b;
			}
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
