/*
 * Dialog for adding or editing one pastoral staff record through the "tblPastoralStaff" table
 * taken from RelationshipManager. The id constructor queries that record and fills the controls
 * from it, while the parameterless constructor starts a new record. OK requires a non-blank name,
 * copies the controls back into the table, saves and returns DialogResult.OK. Cancel closes
 * without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static Renlabex.Omega.Core.Managers;
using Renlabex.Omega.Controls;


namespace Renlabex.Omega
{
	public class frmPastoralStaff : OmegaBaseForm
	{
        
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox pastoral_staff_name;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private Renlabex.Omega.Core.Table tblPastoralStaff;
        private System.Windows.Forms.TextBox pastoral_staff_initials;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        
        private string pastoralStaff = "";
        /// <summary>
        /// Loads the record whose pastoral_staff_id equals the given id and copies its fields into
        /// this form's controls.
        /// </summary>
        public frmPastoralStaff(string pastoral_id)
		{
			InitializeComponent();

            pastoralStaff = pastoral_id;

            tblPastoralStaff = RelationshipManager.Tables["tblPastoralStaff"];
            tblPastoralStaff.Query("pastoral_staff_id = " + pastoralStaff);
            tblPastoralStaff.PopulateControlData(this);

        }

        /// <summary>
        /// Starts a blank record, so the controls keep their designer defaults until the user
        /// types.
        /// </summary>
        public frmPastoralStaff()
		{
			InitializeComponent();

            tblPastoralStaff = RelationshipManager.Tables["tblPastoralStaff"];
            tblPastoralStaff.NewRecord();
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
        
        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
		private void InitializeComponent()
		{
            this.label7 = new System.Windows.Forms.Label();
            this.pastoral_staff_initials = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pastoral_staff_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.label7);
            this.screenPanel1.Controls.Add(this.pastoral_staff_name);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.pastoral_staff_initials);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.pastor_shadow_24;
            this.screenPanel1.ScreenName = "Pastoral Staff Details";
            this.screenPanel1.Size = new System.Drawing.Size(311, 118);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOk);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 118);
            this.pnlButtonBar.Size = new System.Drawing.Size(311, 50);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(22, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 14);
            this.label7.TabIndex = 20;
            this.label7.Text = "Initials:";
            // 
            // pastoral_staff_initials
            // 
            this.pastoral_staff_initials.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pastoral_staff_initials.Location = new System.Drawing.Point(74, 80);
            this.pastoral_staff_initials.Name = "pastoral_staff_initials";
            this.pastoral_staff_initials.Size = new System.Drawing.Size(48, 20);
            this.pastoral_staff_initials.TabIndex = 19;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(211, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOk.Location = new System.Drawing.Point(117, 10);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 28);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = " &OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            // 
            // pastoral_staff_name
            // 
            this.pastoral_staff_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pastoral_staff_name.Location = new System.Drawing.Point(74, 53);
            this.pastoral_staff_name.Name = "pastoral_staff_name";
            this.pastoral_staff_name.Size = new System.Drawing.Size(216, 20);
            this.pastoral_staff_name.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            // 
            // frmPastoralStaff
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(311, 168);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPastoralStaff";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pastoral Staff Details";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void cmdOk_Click(object sender, System.EventArgs e)
        {

            // Trimming means a name made only of spaces counts as empty. Returning early keeps the
            // form open so the user can correct it.
            if (string.IsNullOrEmpty(pastoral_staff_name.Text.Trim()))
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must enter a name for the pastoral staff member.", "Pastoral Staff");
                return;
            }
            // Controls are copied into the table before Save, so the saved values are exactly what
            // is on screen when OK is pressed.
            tblPastoralStaff.GatherControlData(this);
            tblPastoralStaff.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Nothing is gathered or saved here. The button's DialogResult is Cancel and it is the
        /// form's CancelButton, so Escape ends the same way.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
     }
}
