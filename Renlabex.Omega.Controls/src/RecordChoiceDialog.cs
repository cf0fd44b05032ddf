using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// Base of the dialogs that ask which kind of record to create and create it; RecordID holds
	/// the record made (null until one is).
	/// </summary>
	public class RecordChoiceDialog : Form
	{
		private string recordID = null;

		public RecordChoiceDialog()
		{
			this.Text = "New Record";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
		}

		public string RecordID
		{
			get { return recordID; }
			set { recordID = value; }
		}
	}
}
