using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// The drop-down list of a RecordSearchBox: a borderless window holding the result grid
	/// lstRecords, shown under the box without taking the focus from it.
	/// </summary>
	public class frmRecordSearchPanel : Form
	{
		public RenlabexGrid lstRecords;

		/// <summary>
		/// Raised when a record is chosen by a double click; the sender is the record's id.
		/// </summary>
		public event EventHandler RecordSelected;
		/// <summary>
		/// Raised before the panel hides because the user went elsewhere; cancel to keep it open.
		/// </summary>
		public event CancelEventHandler PopupClosing;

		public frmRecordSearchPanel(RecordSearchBox owner)
		{
			this.lstRecords = new RenlabexGrid();
			this.SuspendLayout();
			this.lstRecords.Dock = DockStyle.Fill;
			this.lstRecords.Name = "lstRecords";
			this.lstRecords.Columns.NewColumn("record_name", "Name");
			this.lstRecords.ColumnWidths = "100%";
			this.lstRecords.DoubleClick += new EventHandler(lstRecords_DoubleClick);
			this.Controls.Add(this.lstRecords);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Size = new Size(250, 180);
			this.ResumeLayout(false);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		public void ShowPopup(Form parent)
		{
			// Mono leaves an owned window on screen when its owner closes.
			if (parent != null && this.Owner != parent) parent.FormClosed += delegate { HidePopup(); };
			if (parent != null && this.Owner != parent) this.Owner = parent;
			if (!this.Visible) this.Show();
			this.BringToFront();
		}

		public void HidePopup()
		{
			this.Hide();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			CancelEventArgs closing = new CancelEventArgs();
			if (PopupClosing != null) PopupClosing(this, closing);
			if (!closing.Cancel) HidePopup();
		}

		private void lstRecords_DoubleClick(object sender, EventArgs e)
		{
			if (lstRecords.SelectedValue != null && RecordSelected != null)
				RecordSelected(lstRecords.SelectedValue.ToString(), e);
		}
	}
}
