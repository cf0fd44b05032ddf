/*
 * Provides one clickable report entry and a helper for choosing a combo box entry.
 * Service.SelectItemInCombo matches a value against each item, reading the ValueMember column for
 * data-bound rows and the item's text otherwise. ReportItem owner-draws an icon and a name,
 * highlights itself while the pointer is over it, and calls the virtual Launch on a left click.
 * Every public constructor stores its fields, then calls Setup before InitializeComponent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Reports.Controls {
	internal class Service {
		private Service() {
		}

		/// <summary>
		/// Selects an item in a combo box.  Also deals with combo boxes which
		/// are populated by databases.
		/// </summary>
		/// <param name="combo"></param>
		/// <param name="itemValue"></param>
		public static void SelectItemInCombo(ComboBox combo, string itemValue) {
			// The first matching item is selected and the loop stops; with no match, the combo's
			// selection is left as it was.
			foreach (object item in combo.Items) {
				if (item is DataRowView) {
					DataRowView dataItem = (DataRowView)item;
					System.Console.WriteLine(dataItem.Row[combo.ValueMember].ToString() + "=" + itemValue);
					// Matching uses the text form of the ValueMember column, while the combo shows
					// the DisplayMember column.
					if (dataItem.Row[combo.ValueMember].ToString() == itemValue) {
						combo.Text = dataItem.Row[combo.DisplayMember].ToString();
						combo.SelectedIndex = combo.Items.IndexOf(item);
						break;
					}
				}
				else {
					if (item.ToString() == itemValue) {
						combo.Text = item.ToString();
						combo.SelectedIndex = combo.Items.IndexOf(item);
						break;
					}
				}
			}
		}
	}

	public class ReportItem : System.Windows.Forms.UserControl
	{
		private ReportCategory owner;
		private System.Drawing.Image icon;
		private string reportName;
		private System.ComponentModel.IContainer components = null;
		private string securityCode = "";

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ReportItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.ForeColor = System.Drawing.Color.MidnightBlue;
			this.Name = "ReportItem";
			this.Size = new System.Drawing.Size(305, 23);
			this.ResumeLayout(false);
		}

		protected ReportItem()
		{
		}

		public ReportItem(ReportCategory owner, string reportName)
		{
			this.owner = owner;
			// The icon is taken from the owner's IconImage, so owner must not be null here.
			this.icon = owner.IconImage;
			this.reportName = reportName;

			this.Setup();
			InitializeComponent();
		}

		public ReportItem(ReportCategory owner, string reportName, System.Drawing.Image icon)
		{
			this.owner = owner;
			this.icon = icon;
			this.reportName = reportName;

			this.Setup();
			InitializeComponent();
		}

		public ReportItem(string reportName)
		{
			this.icon = Renlabex.Reports.Properties.Resources.document_gear_plain_16;
			this.reportName = reportName;

			this.Setup();
			InitializeComponent();
		}

		public ReportItem(string reportName, System.Drawing.Image icon)
		{
			this.icon = icon;
			this.reportName = reportName;

			this.Setup();
			InitializeComponent();
		}

		public System.Drawing.Image Icon {
			get {
				return icon;
			}
			set {
				icon = value;
			}
		}

		public string SecurityCode {
			get {
				return securityCode;
			}
			set {
				securityCode = value;
			}
		}

		public ReportCategory Owner {
			get {
				return owner;
			}
			set {
				owner = value;
			}
		}

		/// <summary>
		/// Setup must run before InitializeComponent, because setting BackColor to Transparent
		/// there throws unless SupportsTransparentBackColor is already on. The double-buffering
		/// styles keep the hover repaint from flickering.
		/// </summary>
		private void Setup() {
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.Cursor = Cursors.Hand;
		}

		public string ReportName
		{
			get
			{
				return reportName;
			}
			set
			{
				reportName = value;
			}
		}

		/// <summary>
		/// Hover is judged from the live cursor position in screen coordinates, so any repaint
		/// shows where the pointer is now.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// If the mouse is over the report, then we hilight its background.
			if (this.RectangleToScreen(this.ClientRectangle).Contains(System.Windows.Forms.Cursor.Position))
				e.Graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(50, System.Drawing.Color.LightBlue)), this.ClientRectangle);

			base.OnPaint(e);
			int startPos = 2;

			if (icon != null) {
				e.Graphics.DrawImage(icon, startPos, 2, 16, 16);
				// Text starts at x 20 when an icon is drawn and at x 2 without one.
				startPos += 18;
			}
			if (reportName != "")
				e.Graphics.DrawString(reportName, this.Font, new System.Drawing.SolidBrush(this.ForeColor), new System.Drawing.PointF(startPos, 2));
		}

		/// <summary>
		/// Does nothing here; derived items override it to act on a left click.
		/// </summary>
		public virtual void Launch()
		{
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			// Repaints so that OnPaint re-tests the cursor and adds or drops the highlight.
			this.Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
				Launch();
		}
	}
}
