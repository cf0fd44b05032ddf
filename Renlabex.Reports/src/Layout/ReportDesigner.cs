using System.Windows.Forms;

namespace Renlabex.Reports.Layout
{
	/// <summary>
	/// Shows a report document's pages for moving and sizing its objects.
	/// </summary>
	public class ReportDesigner : Form
	{
		private DesignableView view = new DesignableView();

		public ReportDesigner(ReportDocument document)
		{
			Text = "Report Designer";
			ClientSize = new System.Drawing.Size(800, 600);
			view.Dock = DockStyle.Fill;
			Controls.Add(view);
			view.ReportDocument = document;
		}
	}
}
