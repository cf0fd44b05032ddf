/*
 * Report form that extends OmegaReport with a "Custom Fields" panel placed in the second pane of
 * the inherited split container. The panel holds a check-on-click list of fields. LoadCustomFields
 * fills that list from a data selection.
 */
using System.Windows.Forms;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.Controls
{
    public class OmegaReportCustom : OmegaReport
    {
        private System.Windows.Forms.Label label1;
        protected Renlabex.Controls.GroupBoxArea groupBoxArea2;
        protected System.Windows.Forms.CheckedListBox chkCustomFields;
        private Renlabex.Controls.HelpButton helpButton1;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OmegaReportCustom));
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.chkCustomFields = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Size = new System.Drawing.Size(344, 286);
            // 
            // splitContainer1
            // 
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxArea2);
            this.splitContainer1.Panel2Collapsed = false;
            this.splitContainer1.Size = new System.Drawing.Size(559, 286);
            this.splitContainer1.SplitterDistance = 344;
            // 
            // screenPanel1
            // 
            this.screenPanel1.Icon = global::Renlabex.Omega.Controls.Properties.Resources.presentation_chart_24_shadow;
            this.screenPanel1.Size = new System.Drawing.Size(574, 335);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 335);
            this.pnlButtonBar.Size = new System.Drawing.Size(574, 50);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.helpButton1);
            this.groupBoxArea2.Controls.Add(this.chkCustomFields);
            this.groupBoxArea2.Controls.Add(this.label1);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(211, 286);
            this.groupBoxArea2.TabIndex = 4;
            this.groupBoxArea2.Title = "Custom Fields";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "These are a list of additional fields you can add to this report. Any fields whic" +
                "h appear by default in the report do not appear here.";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(187, 26);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 2;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCustomFields.CheckOnClick = true;
            this.chkCustomFields.FormattingEnabled = true;
            this.chkCustomFields.Location = new System.Drawing.Point(6, 66);
            this.chkCustomFields.Name = "chkCustomFields";
            this.chkCustomFields.Size = new System.Drawing.Size(198, 124);
            this.chkCustomFields.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(4, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use the box below to add additional fields to your report";
            // 
            // OmegaReportCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 385);
            this.Name = "OmegaReportCustom";
            this.Text = "OmegaReportCustom";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private System.ComponentModel.IContainer components = null;

        public OmegaReportCustom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the list before adding, so each call replaces the items rather than appending,
        /// and earlier check marks are lost. Each entry is the Field object itself, so the list
        /// shows each item through its ToString.
        /// </summary>
        protected void LoadCustomFields(DataSelection dataSelection)
        {
            this.chkCustomFields.Items.Clear();
            foreach (Field field in dataSelection.StandardFields)
            {
                this.chkCustomFields.Items.Add(field);
            }
        }
    }
}
