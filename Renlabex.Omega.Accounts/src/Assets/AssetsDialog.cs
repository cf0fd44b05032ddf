/*
 * Shows the assets register (an AssetsControl filling the screen panel below its title) in a
 * dialog. Close returns OK, and Depreciation opens AssetDepreciation modally.
 */
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Controls;

namespace Renlabex.Omega.Accounts.Assets
{
    /// <summary>
    /// The assets register (AssetsControl) in a dialog, with the depreciation run.
    /// </summary>
    public class AssetsDialog : Renlabex.Omega.Controls.OmegaBaseForm
    {
        public AssetsDialog()
        {
            screenPanel1.ScreenName = "Assets Register";
            ClientSize = new System.Drawing.Size(720, 480);
            AssetsControl assets = new AssetsControl();
            assets.SetBounds(5, 40, screenPanel1.Width - 10, screenPanel1.Height - 45);
            assets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            screenPanel1.Controls.Add(assets);
            DialogLayout.Button(pnlButtonBar, "Close", DialogResult.OK, null);
            // DialogResult.None keeps the register open while AssetDepreciation runs; the result
            // of that form is not read here.
            DialogLayout.Button(pnlButtonBar, "Depreciation", DialogResult.None, delegate { new AssetDepreciation().ShowDialog(); });
        }
    }
}
