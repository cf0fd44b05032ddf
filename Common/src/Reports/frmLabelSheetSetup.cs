/*
 * Dialog for creating or editing a label sheet, with the work done by the embedded ctlLabel
 * control. The chosen constructor either starts a blank label or loads an existing one by id. OK
 * asks the control to save and closes with an OK result only when the save succeeds. Cancel closes
 * through its DialogResult. LabelID reads the id from the control, so a caller can still read it
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Reports
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for frmLabelSheetSetup.
	/// </summary>
	public class frmLabelSheetSetup : OmegaBaseForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		/// <summary>
		/// Holds all of the label's data; the form keeps no copy of its own.
		/// </summary>
		private ctlLabel ctlLabel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


        public frmLabelSheetSetup()
        {			
			// Must run before the NewLabel call because it creates ctlLabel1.
			InitializeComponent();

            // Starts the control on a blank label.
            ctlLabel1.NewLabel();
		}

        public frmLabelSheetSetup(string LabelID)
		{			
			InitializeComponent();

            // Loads an existing label for editing.
            ctlLabel1.Loadlabel(LabelID);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctlLabel1 = new Renlabex.Omega.Reports.ctlLabel();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            screenPanel1.SuspendLayout();
            pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.ctlLabel1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.table_24_shadow;
            this.screenPanel1.ScreenName = "Label Sheet Details";
            this.screenPanel1.Size = new System.Drawing.Size(500, 384);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOk);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 384);
            this.pnlButtonBar.Size = new System.Drawing.Size(500, 50);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 434);
            this.panel1.TabIndex = 0;
            // 
            // ctlLabel1
            // 
            this.ctlLabel1.Location = new System.Drawing.Point(12, 45);
            this.ctlLabel1.Name = "ctlLabel1";
            this.ctlLabel1.Size = new System.Drawing.Size(472, 328);
            this.ctlLabel1.TabIndex = 5;
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOk.Location = new System.Drawing.Point(285, 10);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(96, 28);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "   &OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(387, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(101, 28);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "   &Cancel";
            // 
            // frmLabelSheetSetup
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(500, 434);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLabelSheetSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Label Sheet Details";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pnlButtonBar, 0);
            this.Controls.SetChildIndex(this.screenPanel1, 0);
            screenPanel1.ResumeLayout(false);
            pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Control Events
		/// <summary>
		/// cmdOk has no DialogResult of its own, unlike cmdCancel, so this handler decides whether
		/// the form closes.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
            // The dialog closes with OK only when the save succeeds. Otherwise it stays open so
            // the details can be corrected.
            if (ctlLabel1.SaveLabel())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
		}
        #endregion

        /// <summary>
        /// Reads through to the label control rather than keeping its own copy.
        /// </summary>
        public string LabelID
        {
            get { return ctlLabel1.LabelID; }
        }
    }
}
