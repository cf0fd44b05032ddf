namespace Renlabex.Omega
{
    public partial class frmGiftAidMenu : System.Windows.Forms.Form
    {
        public Renlabex.Omega.Controls.MenuScreenPanel pnlScreen;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem1;
        private Renlabex.Omega.Controls.LargeMenuItem largeMenuItem2;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGiftAidMenu));
            this.pnlScreen = new Renlabex.Omega.Controls.MenuScreenPanel();
            this.largeMenuItem2 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.largeMenuItem1 = new Renlabex.Omega.Controls.LargeMenuItem();
            this.pnlScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.largeMenuItem2);
            this.pnlScreen.Controls.Add(this.largeMenuItem1);
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "Gift_Aid";
            this.pnlScreen.Icon = Renlabex.Omega.Properties.Resources.mail_into_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Gift Aid";
            this.pnlScreen.SecurityCode = "";
            this.pnlScreen.Size = new System.Drawing.Size(697, 401);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // largeMenuItem2
            // 
            this.largeMenuItem2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem2.BackColor = System.Drawing.Color.White;
            this.largeMenuItem2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem2.Description = "Redisplay previous claims.";
            this.largeMenuItem2.ImageOffset = 35;
            this.largeMenuItem2.LargeIcon = Renlabex.Omega.Properties.Resources.mail2_view_plain_128;
            this.largeMenuItem2.Location = new System.Drawing.Point(22, 125);
            this.largeMenuItem2.Name = "largeMenuItem2";
            this.largeMenuItem2.ScreenName = "PreviousClaims";
            this.largeMenuItem2.SecurityCode = "Finance\\Gift Aid";
            this.largeMenuItem2.Size = new System.Drawing.Size(595, 63);
            this.largeMenuItem2.TabIndex = 0;
            this.largeMenuItem2.Title = "Previous Claims";
            // 
            // largeMenuItem1
            // 
            this.largeMenuItem1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.largeMenuItem1.BackColor = System.Drawing.Color.White;
            this.largeMenuItem1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.largeMenuItem1.Description = "Preview and generate new claims";
            this.largeMenuItem1.ImageOffset = 25;
            this.largeMenuItem1.LargeIcon = Renlabex.Omega.Properties.Resources.mail_new_plain_128;
            this.largeMenuItem1.Location = new System.Drawing.Point(22, 51);
            this.largeMenuItem1.Name = "largeMenuItem1";
            this.largeMenuItem1.ScreenName = "CreateClaims";
            this.largeMenuItem1.SecurityCode = "Finance\\Gift Aid";
            this.largeMenuItem1.Size = new System.Drawing.Size(595, 63);
            this.largeMenuItem1.TabIndex = 0;
            this.largeMenuItem1.Title = "Create new claims";
            // 
            // frmGiftAidMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 401);
            this.Controls.Add(this.pnlScreen);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGiftAidMenu";
            this.Text = "frmGiftAidMenu";
            this.pnlScreen.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
