using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.GiftAid;

namespace Renlabex.Omega
{
	/// <summary>
	/// Preview of a Gift Aid claim for a period: the number of claimable transactions and donors,
	/// their total and the tax to reclaim; Details opens the per-donor preview.
	/// </summary>
	public class frmPreviewClaim : Form
	{
		private GiftAidPeriod period;

		public frmPreviewClaim(GiftAidPeriod period)
		{
			this.period = period;
			period.QueryData();
			Text = "Preview Gift Aid Claim";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(340, 200);
			Label lblSummary = new Label();
			lblSummary.SetBounds(12, 12, 316, 136);
			lblSummary.Text = "Period: " + period.From.ToShortDateString() + " to " + period.To.ToShortDateString()
				+ "\n\nTransactions: " + period.Transactions
				+ "\nDonors: " + period.UniqueRecords
				+ "\nTotal donated: " + period.TransactionTotal.ToString("C")
				+ "\nTax rate: " + period.TaxRate + "%"
				+ "\nGift Aid to claim: " + period.GiftAidTotal.ToString("C");
			Button cmdDetails = new Button();
			cmdDetails.Text = "&Details...";
			cmdDetails.SetBounds(12, 160, 80, 28);
			cmdDetails.Click += delegate { new frmDetailedPreview(period).ShowDialog(); };
			Button cmdClose = new Button();
			cmdClose.Text = "&Close";
			cmdClose.DialogResult = DialogResult.OK;
			cmdClose.SetBounds(248, 160, 80, 28);
			Controls.AddRange(new Control[] { lblSummary, cmdDetails, cmdClose });
			AcceptButton = CancelButton = cmdClose;
		}
	}
}
