/*
 * Builds the configuration screen from plug-in tools. It takes the types returned by
 * Reflection.GetTypes("ConfigurationTool") and creates each one with its parameterless
 * constructor. It keeps only the tools that pass the ledger and permission checks, sorts them, and
 * lists them in lstTools. Choosing an entry docks that tool inside pnlSettings and shows the
 * titled frame around it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Controls;
using Renlabex.Controls;
using Renlabex.Controls.IconList;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega
{
    public class frmApplicationConfig : OmegaBaseForm
    {
        private Button cmdClose;
        private IContainer components;
        private Label label1;
        private IconList lstTools;
        private GroupBoxArea pnlFrame;
        private Panel pnlSettings;

        public frmApplicationConfig()
        {
            this.InitializeComponent();
            // LoadTools must run after InitializeComponent, because it fills lstTools, which
            // InitializeComponent creates.
            this.LoadTools();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void LoadTools()
        {
            Type[] types = Reflection.GetTypes("ConfigurationTool");
            List<ConfigurationTool> list = new List<ConfigurationTool>();
            foreach (Type type in types)
            {
                // Every discovered type is expected to have a public parameterless constructor,
                // which is invoked with an empty argument array.
                ConstructorInfo ci = type.GetConstructor(Type.EmptyTypes);
                ConfigurationTool item = (ConfigurationTool) ci.Invoke(new object[0]);
                // Only the tool named "DefaultLedgers" depends on Ledger.AccountsEnabled. Every
                // other tool skips that test and is then kept only if Permitted is true.
                if (Ledger.AccountsEnabled || (item.Name != "DefaultLedgers"))
                {
                    if (item.Permitted)
                    {
                        list.Add(item);
                    }
                }
            }
            // Items are added after sorting, so the list order is the order
            // ConfigurationToolComparer gives.
            list.Sort(new ConfigurationToolComparer());
            foreach (ConfigurationTool tool in list)
            {
                this.lstTools.Items.Add(tool.SmallIconListItem);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void lstTools_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadSelectedTool();
        }

        private void LoadSelectedTool()
        {
            // The tool is read back through the Reference of the selected SmallIconListItem that
            // LoadTools added.
            ConfigurationTool reference = (ConfigurationTool) (this.lstTools.SelectedItem as SmallIconListItem).Reference;
            // Clearing first keeps only one tool hosted in pnlSettings at a time.
            this.pnlSettings.Controls.Clear();
            reference.Dock = DockStyle.Fill;
            this.pnlSettings.Controls.Add(reference);
            this.pnlFrame.Title = reference.Title;
            // pnlFrame starts hidden in InitializeComponent and appears only after the first
            // selection.
            this.pnlFrame.Visible = true;
        }

    #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmApplicationConfig));
            this.label1 = new Label();
            this.pnlFrame = new GroupBoxArea();
            this.pnlSettings = new Panel();
            this.lstTools = new IconList();
            this.cmdClose = new Button();
            base.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.pnlFrame.SuspendLayout();
            base.SuspendLayout();
            base.screenPanel1.Controls.Add(this.pnlFrame);
            base.screenPanel1.Controls.Add(this.lstTools);
            base.screenPanel1.Controls.Add(this.label1);
            base.screenPanel1.Icon = Renlabex.Omega.Properties.Resources.gear_edit_24_shadow;
            base.screenPanel1.ScreenName = "Omega Configuration";
            base.screenPanel1.Size = new Size(0x2ef, 0x207);
            this.pnlButtonBar.Controls.Add(this.cmdClose);
            this.pnlButtonBar.Location = new Point(0, 0x207);
            this.pnlButtonBar.Size = new Size(0x2ef, 50);
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(7, 0x2e);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2d7, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = resources.GetString("label1.Text");
            this.pnlFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlFrame.BackColor = Color.White;
            this.pnlFrame.BarColor = Color.DarkRed;
            this.pnlFrame.Controls.Add(this.pnlSettings);
            this.pnlFrame.DisabledBarColor = Color.Transparent;
            this.pnlFrame.Highlighted = false;
            this.pnlFrame.Location = new Point(0x105, 0x60);
            this.pnlFrame.Name = "pnlFrame";
            this.pnlFrame.Size = new Size(0x1e2, 0x1a0);
            this.pnlFrame.TabIndex = 6;
            this.pnlFrame.Title = "Select a setup item from the list.";
            this.pnlFrame.TitleColor = Color.White;
            this.pnlFrame.TitleFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.pnlFrame.Visible = false;
            this.pnlSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlSettings.Location = new Point(5, 0x15);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new Size(0x1d7, 0x188);
            this.pnlSettings.TabIndex = 0;
            this.lstTools.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstTools.BorderStyle = BorderStyle.FixedSingle;
            this.lstTools.DrawMode = DrawMode.OwnerDrawVariable;
            this.lstTools.FormattingEnabled = true;
            this.lstTools.Location = new Point(10, 0x60);
            this.lstTools.Name = "lstTools";
            this.lstTools.Size = new Size(0xf5, 0x1a1);
            this.lstTools.TabIndex = 5;
            this.lstTools.SelectedIndexChanged += new EventHandler(this.lstTools_SelectedIndexChanged);
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Image = Properties.Resources.delete_plain_16;
            this.cmdClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new Point(0x283, 10);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(0x60, 0x1c);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "    &Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            this.BackColor = SystemColors.Control;
            base.CancelButton = this.cmdClose;
            base.ClientSize = new Size(0x2ef, 0x239);
            base.Icon = ((Icon) resources.GetObject("$this.Icon"));
            base.KeyPreview = true;
            base.Name = "frmApplicationConfig";
            base.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Omega Configuration";
            base.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.pnlFrame.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    #endregion
    }
}
