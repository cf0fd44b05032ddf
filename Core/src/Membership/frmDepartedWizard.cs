/*
 * Marks a person as having left the church. Saving sets person_departed, plus an optional leaving
 * date, in tblPerson, then sets record_inactive in tblRecord. It then logs, closes and signals a
 * record refresh. Cancel only closes the dialog.
 */
using System;
using Renlabex.Omega.Core;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using System.Drawing;
using System.Text.RegularExpressions;
using System.ComponentModel;
using Renlabex.Controls;

namespace Renlabex.Omega.Membership
{
	using static Renlabex.Omega.Core.Managers;
    public class frmDepartedWizard : Renlabex.Omega.Controls.OmegaBaseForm
    {
        private string recordID;
        private TabPage tabPage1;
        private GroupBoxArea groupBoxArea1;
        private Label label1;
        private Label label3;
        private Label label4;
        private Button cmdSave;
        private Button cmdCancel;
        private RenlabexCalendarTextBox txtDateLeft;

        private IContainer components = null;

        public frmDepartedWizard(string recordID)
        {
            InitializeComponent();
            this.recordID = recordID;
        }

        private void Save()
        {
            Table tbl = RelationshipManager.Tables["tblPerson"];
            tbl.Query("record_id = " + recordID);
            tbl.CurrentRow["person_departed"] = 1;

            // DateTime.MinValue marks "no date". Blank text skips parsing, and a failed TryParse
            // also leaves MinValue, so person_departed_date is left untouched.
            DateTime dl = DateTime.MinValue;
            if (txtDateLeft.Text.Length > 0) DateTime.TryParse(txtDateLeft.Text.ToString(), out dl);
            if (dl != DateTime.MinValue) tbl.CurrentRow["person_departed_date"] = dl;
            
            tbl.Save();
            // Now change record itself to inactive status
            Table tbl2 = RelationshipManager.Tables["tblRecord"];
            tbl2.Query("record_id = " + recordID);
            tbl2.CurrentRow["record_inactive"] = 1;
            tbl2.Save(); 
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            Save();
            // Logs code "1006" with this dialog's record id. The refresh after Close uses
            // ApplicationData's recordID instead.
            LogManager.LogMessage("1006", recordID);
            this.Close();
            ModuleManager.Signal("RefreshRecord", ApplicationData["recordID"].ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; AcceptButton ties Enter to Save, and cmdCancel's DialogResult closes
        /// the form without saving.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDepartedWizard));
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.txtDateLeft = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.txtDateLeft);
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label4);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.user1_into_plain;
            this.screenPanel1.ScreenName = "Person Leaving Church";
            this.screenPanel1.Size = new System.Drawing.Size(307, 144);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdSave);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 144);
            this.pnlButtonBar.Size = new System.Drawing.Size(307, 50);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBoxArea1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(418, 346);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(0, 0);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(420, 347);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Group Box Title";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(379, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "You are choosing to mark this person as having left the church. Please enter a ";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.Desktop;
            this.label3.Location = new System.Drawing.Point(18, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(277, 30);
            this.label3.TabIndex = 7;
            this.label3.Text = "Please enter the date this person left the church ( if not known, just leave blan" +
                "k )";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Date Left ";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(213, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "   &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(123, 10);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(88, 28);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "  &Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // txtDateLeft
            // 
            this.txtDateLeft.Date = new System.DateTime(((long)(0)));
            this.txtDateLeft.Location = new System.Drawing.Point(78, 98);
            this.txtDateLeft.Name = "txtDateLeft";
            this.txtDateLeft.ProcessKeyUp = false;
            this.txtDateLeft.Size = new System.Drawing.Size(107, 20);
            this.txtDateLeft.TabIndex = 8;
            // 
            // frmDepartedWizard
            // 
            this.AcceptButton = this.cmdSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(307, 194);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDepartedWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Person Leaving Church";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
