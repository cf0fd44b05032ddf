/*
 * Fills a read-only, scrollable text box with a description of the exception and offers a single
 * Close button. Describe builds the text recursively along the chain of inner exceptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega
{
	/// <summary>
	/// Reports an exception that nothing caught: its type, message and stack trace, inner
	/// exceptions included.
	/// </summary>
	public class frmError : Form
	{
		private TextBox txtDetails;

		public frmError(Exception ex)
		{
			Text = "Omega Error";
			Size = new Size(600, 400);
			StartPosition = FormStartPosition.CenterScreen;

			Label lblMessage = new Label();
			lblMessage.Dock = DockStyle.Top;
			lblMessage.Height = 40;
			lblMessage.Text = "Sorry, an unexpected error has occurred in Omega. Please pass the details below to Omega Support.";

			txtDetails = new TextBox();
			txtDetails.Multiline = true;
			txtDetails.ReadOnly = true;
			txtDetails.ScrollBars = ScrollBars.Both;
			txtDetails.Dock = DockStyle.Fill;
			txtDetails.Text = Describe(ex);

			Button cmdClose = new Button();
			cmdClose.Text = "Close";
			cmdClose.DialogResult = DialogResult.OK;
			cmdClose.Dock = DockStyle.Bottom;
			AcceptButton = cmdClose;

			// The Fill box is added first so the bottom button and the top label take their strips
			// before it fills what remains.
			Controls.Add(txtDetails);
			Controls.Add(lblMessage);
			Controls.Add(cmdClose);
		}

		private static string Describe(Exception ex)
		{
			// Only the caller can pass null here, because the recursive call is made only for a
			// non-null InnerException.
			if (ex == null)
				return "No details are available.";
			string text = ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
			// Each inner exception is appended after a blank line, outermost first; a wrapper with
			// one inner exception gives two blocks.
			if (ex.InnerException != null)
				text += Environment.NewLine + Environment.NewLine + Describe(ex.InnerException);
			return text;
		}
	}
}
