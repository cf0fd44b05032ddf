/*
 * Collects a consent item name and an organisation choice, then adds one row to the
 * tblConsentItems table. The constructor sets up the organisation drop-down. OK checks the name,
 * writes a new record with the name and the chosen organisation id, saves it and closes with an OK
 * result. Cancel just closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Organisations {
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Dialog that adds one consent item, either for all organisations or for the one chosen in
    /// involvementID.
    /// </summary>
    public class ConsentForm : OmegaBaseForm
    {
        private System.Windows.Forms.TextBox item_name;
        private System.Windows.Forms.Label label1;
private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label2;
        private Renlabex.Omega.Controls.OrganisationsDropDown involvementID;

        private Renlabex.Omega.Controls.OrganisationsDropDown involvement_id;
        private System.Windows.Forms.CheckBox checkBox1;

        public ConsentForm()
        {
            // InitializeComponent must run first, because the involvementID drop-down it creates
            // is configured on the next lines.
            InitializeComponent();
            // The default text is the choice meaning the item applies to every organisation.
            involvementID.DefaultTextValue = "All Organisations";
            involvementID.RemoveAllOrgs = true;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.item_name = new System.Windows.Forms.TextBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.involvementID = new Renlabex.Omega.Controls.OrganisationsDropDown();
            this.label2 = new System.Windows.Forms.Label();
            this.involvement_id = new Renlabex.Omega.Controls.OrganisationsDropDown();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.involvementID);
            this.screenPanel1.Controls.Add(this.item_name);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.document_info_shadow_24;
            this.screenPanel1.ScreenName = "Consent Item";
            this.screenPanel1.Size = new System.Drawing.Size(325, 138);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdOk);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 138);
            this.pnlButtonBar.Size = new System.Drawing.Size(325, 50);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name:";
            // 
            // item_name
            // 
            this.item_name.Location = new System.Drawing.Point(92, 58);
            this.item_name.Name = "item_name";
            this.item_name.Size = new System.Drawing.Size(203, 20);
            this.item_name.TabIndex = 2;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOk.Location = new System.Drawing.Point(131, 10);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 28);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "    &OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(225, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // involvementID
            // 
            this.involvementID.FormattingEnabled = true;
            this.involvementID.Location = new System.Drawing.Point(92, 94);
            this.involvementID.Name = "involvementID";
            this.involvementID.Size = new System.Drawing.Size(203, 21);
            this.involvementID.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Consent For:";
            // 
            // involvement_id
            // 
            this.involvement_id.FormattingEnabled = true;
            this.involvement_id.Location = new System.Drawing.Point(93, 87);
            this.involvement_id.Name = "involvement_id";
            this.involvement_id.Size = new System.Drawing.Size(157, 21);
            this.involvement_id.TabIndex = 5;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(24, 143);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(169, 17);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "This is a general consent item.";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // ConsentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(325, 188);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConsentForm";
            this.Text = "Consent Item";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // A name of only spaces is rejected and the dialog stays open.
            if (item_name.Text.Trim().Length == 0)
            {
                Renlabex.Controls.Prompt.Alert("Sorry you must enter a consent item name", "New Consent Item");
            }
            else
            { 
                // The table is fetched by name from RelationshipManager each time OK is clicked,
                // so the record goes into that shared table object.
                Table t = (Table)RelationshipManager.Tables["tblConsentItems"]; 

                // NewRecord is called before the field writes so that CurrentRow is the fresh row
                // that receives the name and organisation.
                t.NewRecord();
                // The name is stored as typed, without trimming.
                t.CurrentRow["item_name"] = item_name.Text;
                // The id comes from involvementID, the drop-down placed on screenPanel1 and
                // configured in the constructor.
                t.CurrentRow["involvement_id"] = involvementID.OrganisationID;

                // If Save throws, the next two lines never run, so the dialog stays open without
                // an OK result.
                t.Save();

                // OK is set only after Save returns. Cancel closes with the Cancel result set on
                // the button.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
    }
}
