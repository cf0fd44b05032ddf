/*
 * Configuration panel for editing name and salutation templates held in the tblRel table from
 * RelationshipManager. The selected tab picks the rows: rel_id 5 for the Members tab and rel_id 2
 * for Marriages. A single shared pnlNaming is moved onto whichever tab is selected and filled from
 * tblRel. Save gathers the text boxes back into tblRel and stores them. Rebuild runs
 * ReconstructNamingOptions on every tblRecord row of record type 1 for Members or 4 for Marriages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex.Controls.IconList;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class NamingOptions : ConfigurationTool
    {
        /// <summary>
        /// Re-fetched and re-queried on every tab change, so Save writes whichever rel_id rows were
        /// loaded last.
        /// </summary>
        private Table tblRel;
        private System.Windows.Forms.TextBox rel_name_address_report;
        private System.Windows.Forms.TextBox rel_name_salutation_general;
        private System.Windows.Forms.TextBox rel_name_address_legal;
        private System.Windows.Forms.TextBox rel_name_address_formal;
        private System.Windows.Forms.TextBox rel_name_salutation_formal;
        private System.Windows.Forms.TextBox rel_name_address_general;
        private System.Windows.Forms.TextBox rel_name_salutation_legal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox rel_name_salutation_report;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private Renlabex.Controls.IconImages.WarningImage warningImage1;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbNaming;
        private System.Windows.Forms.TabPage tbMarriages;
        private System.Windows.Forms.Panel pnlNaming;
        private System.Windows.Forms.Button cmdRebuild;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public NamingOptions()
        {
            InitializeComponent();
            // Called by hand because setting SelectedIndex to 0 in the designer does not raise the
            // event, and tblRel must be loaded before Save can use it.
            tabControl1_SelectedIndexChanged(this, new EventArgs());
        }

        /// <summary>
        /// Builds a new list item on each get. Reference points back to this tool so a selected
        /// item can reach it.
        /// </summary>
        public override SmallIconListItem SmallIconListItem
        {
            get
            {
                SmallIconListItem iconListItem = new SmallIconListItem();
                iconListItem.Image = Renlabex.Omega.Properties.Resources.index_edit_24_plain;
                iconListItem.Description = Description;
                iconListItem.Title = Title;
                iconListItem.Reference = this;

                return iconListItem;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            tblRel = RelationshipManager.Tables["tblRel"];
            if (tabControl1.SelectedIndex == 0)
                tblRel.Query("rel_id = 5");
            else
                tblRel.Query("rel_id = 2");

            // The panel is filled while still on its old tab. Adding it to the new tab's Controls
            // removes it from its previous parent, so only one tab ever shows it.
            tblRel.PopulateControlData(this.pnlNaming);
            tabControl1.SelectedTab.Controls.Add(this.pnlNaming);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (Prompt.YesNo("Are you sure you wish to save these changes?", "Saving Naming Options") == DialogResult.Yes)
            {
                // Gathering must come before Save, or the edited text box values are not written.
                tblRel.GatherControlData(pnlNaming);
                tblRel.Save();
                // Saving changes only the templates; existing records keep their old names until
                // Rebuild runs.
                Prompt.Information("Naming Option settings have been saved successfully. To update current records with the new format press the 'Rebuild' button below.", "Naming Options Saved");
            }
        }

        private void cmdRebuild_Click(object sender, EventArgs e)
        {
            if (Prompt.YesNo("Are you sure you wish to rebuild naming options?", "Rebuild Naming Options") == DialogResult.Yes)
            {
                // Any tab other than the first, meaning Marriages, uses record type 4.
                string recordType = "4";
                if (tabControl1.SelectedIndex == 0)
                    recordType = "1";

                DataTable records = DataManager.Query("SELECT record_id FROM tblRecord WHERE record_type = " + recordType);
                progressBar1.Maximum = records.Rows.Count;
                ReconstructNamingOptions reconstruct = new ReconstructNamingOptions();
                // Disabled so the DoEvents calls below cannot start a second rebuild.
                cmdRebuild.Enabled = false;

                int i = 0;
                foreach (DataRow record in records.Rows)
                {
                    // The value is set before each record runs, so it shows how many records have
                    // already finished.
                    progressBar1.Value = i;
                    // Lets the form repaint and handle input, because the loop runs on the UI
                    // thread.
                    System.Windows.Forms.Application.DoEvents();
                    // A record that throws is skipped and the loop moves on to the next one.
                    try
                    {
                        // The record ID is passed as a string inside the argument array.
                        reconstruct.Invoke(new object[] { record["record_id"].ToString() });
                    }
                    catch (Exception)
                    {
                        
                    }
                    i++;
                }
                cmdRebuild.Enabled = true;

                Prompt.Information("Naming Option settings have been rebuilt.", "Naming Options");
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose, then lets the
            // base class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NamingOptions));
            this.rel_name_address_report = new System.Windows.Forms.TextBox();
            this.rel_name_salutation_general = new System.Windows.Forms.TextBox();
            this.rel_name_address_legal = new System.Windows.Forms.TextBox();
            this.rel_name_address_formal = new System.Windows.Forms.TextBox();
            this.rel_name_salutation_formal = new System.Windows.Forms.TextBox();
            this.rel_name_address_general = new System.Windows.Forms.TextBox();
            this.rel_name_salutation_legal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.rel_name_salutation_report = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbNaming = new System.Windows.Forms.TabPage();
            this.pnlNaming = new System.Windows.Forms.Panel();
            this.tbMarriages = new System.Windows.Forms.TabPage();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmdRebuild = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.warningImage1 = new Renlabex.Controls.IconImages.WarningImage();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.tabControl1.SuspendLayout();
            this.tbNaming.SuspendLayout();
            this.pnlNaming.SuspendLayout();
            this.SuspendLayout();
            // 
            // rel_name_address_report
            // 
            this.rel_name_address_report.Location = new System.Drawing.Point(103, 85);
            this.rel_name_address_report.Name = "rel_name_address_report";
            this.rel_name_address_report.Size = new System.Drawing.Size(239, 20);
            this.rel_name_address_report.TabIndex = 0;
            // 
            // rel_name_salutation_general
            // 
            this.rel_name_salutation_general.Location = new System.Drawing.Point(103, 111);
            this.rel_name_salutation_general.Name = "rel_name_salutation_general";
            this.rel_name_salutation_general.Size = new System.Drawing.Size(239, 20);
            this.rel_name_salutation_general.TabIndex = 1;
            // 
            // rel_name_address_legal
            // 
            this.rel_name_address_legal.Location = new System.Drawing.Point(103, 59);
            this.rel_name_address_legal.Name = "rel_name_address_legal";
            this.rel_name_address_legal.Size = new System.Drawing.Size(239, 20);
            this.rel_name_address_legal.TabIndex = 2;
            // 
            // rel_name_address_formal
            // 
            this.rel_name_address_formal.Location = new System.Drawing.Point(103, 33);
            this.rel_name_address_formal.Name = "rel_name_address_formal";
            this.rel_name_address_formal.Size = new System.Drawing.Size(239, 20);
            this.rel_name_address_formal.TabIndex = 3;
            // 
            // rel_name_salutation_formal
            // 
            this.rel_name_salutation_formal.Location = new System.Drawing.Point(103, 137);
            this.rel_name_salutation_formal.Name = "rel_name_salutation_formal";
            this.rel_name_salutation_formal.Size = new System.Drawing.Size(239, 20);
            this.rel_name_salutation_formal.TabIndex = 4;
            // 
            // rel_name_address_general
            // 
            this.rel_name_address_general.Location = new System.Drawing.Point(103, 7);
            this.rel_name_address_general.Name = "rel_name_address_general";
            this.rel_name_address_general.Size = new System.Drawing.Size(239, 20);
            this.rel_name_address_general.TabIndex = 5;
            // 
            // rel_name_salutation_legal
            // 
            this.rel_name_salutation_legal.Location = new System.Drawing.Point(103, 162);
            this.rel_name_salutation_legal.Name = "rel_name_salutation_legal";
            this.rel_name_salutation_legal.Size = new System.Drawing.Size(239, 20);
            this.rel_name_salutation_legal.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "General Address";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Formal Address";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Legal Address";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Report Address";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "General Salutation";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Formal Salutation";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 165);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Legal Salutation";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 191);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Report Salutation";
            // 
            // rel_name_salutation_report
            // 
            this.rel_name_salutation_report.Location = new System.Drawing.Point(103, 188);
            this.rel_name_salutation_report.Name = "rel_name_salutation_report";
            this.rel_name_salutation_report.Size = new System.Drawing.Size(239, 20);
            this.rel_name_salutation_report.TabIndex = 15;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbNaming);
            this.tabControl1.Controls.Add(this.tbMarriages);
            this.tabControl1.Location = new System.Drawing.Point(3, 102);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(364, 250);
            this.tabControl1.TabIndex = 20;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tbNaming
            // 
            this.tbNaming.Controls.Add(this.pnlNaming);
            this.tbNaming.Location = new System.Drawing.Point(4, 22);
            this.tbNaming.Name = "tbNaming";
            this.tbNaming.Padding = new System.Windows.Forms.Padding(3);
            this.tbNaming.Size = new System.Drawing.Size(356, 224);
            this.tbNaming.TabIndex = 0;
            this.tbNaming.Text = "Members";
            this.tbNaming.UseVisualStyleBackColor = true;
            // 
            // pnlNaming
            // 
            this.pnlNaming.Controls.Add(this.rel_name_address_general);
            this.pnlNaming.Controls.Add(this.label1);
            this.pnlNaming.Controls.Add(this.rel_name_salutation_formal);
            this.pnlNaming.Controls.Add(this.label7);
            this.pnlNaming.Controls.Add(this.label5);
            this.pnlNaming.Controls.Add(this.label2);
            this.pnlNaming.Controls.Add(this.rel_name_salutation_report);
            this.pnlNaming.Controls.Add(this.rel_name_salutation_legal);
            this.pnlNaming.Controls.Add(this.label4);
            this.pnlNaming.Controls.Add(this.rel_name_address_legal);
            this.pnlNaming.Controls.Add(this.rel_name_address_formal);
            this.pnlNaming.Controls.Add(this.rel_name_salutation_general);
            this.pnlNaming.Controls.Add(this.rel_name_address_report);
            this.pnlNaming.Controls.Add(this.label8);
            this.pnlNaming.Controls.Add(this.label3);
            this.pnlNaming.Controls.Add(this.label6);
            this.pnlNaming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNaming.Location = new System.Drawing.Point(3, 3);
            this.pnlNaming.Name = "pnlNaming";
            this.pnlNaming.Size = new System.Drawing.Size(350, 218);
            this.pnlNaming.TabIndex = 21;
            // 
            // tbMarriages
            // 
            this.tbMarriages.Location = new System.Drawing.Point(4, 22);
            this.tbMarriages.Name = "tbMarriages";
            this.tbMarriages.Padding = new System.Windows.Forms.Padding(3);
            this.tbMarriages.Size = new System.Drawing.Size(356, 224);
            this.tbMarriages.TabIndex = 1;
            this.tbMarriages.Text = "Marriages";
            this.tbMarriages.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 358);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 28);
            this.progressBar1.TabIndex = 22;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(34, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(393, 27);
            this.label9.TabIndex = 23;
            this.label9.Text = "Caution: This utility will rewrite the naming options according to your specifications. Please contact Omega Support if you are wary about proceeding.";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(34, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(367, 33);
            this.label10.TabIndex = 24;
            this.label10.Text = "Enter into the boxes the fields you need within curly braces '{' and '}'. Please contact Omega Support for  more information on the fields available.";
            // 
            // cmdRebuild
            // 
            this.cmdRebuild.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdRebuild.Image = Renlabex.Omega.Properties.Resources.replace2;
            this.cmdRebuild.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRebuild.Location = new System.Drawing.Point(369, 358);
            this.cmdRebuild.Name = "cmdRebuild";
            this.cmdRebuild.Size = new System.Drawing.Size(95, 28);
            this.cmdRebuild.TabIndex = 21;
            this.cmdRebuild.Text = "    &Rebuild";
            this.cmdRebuild.UseVisualStyleBackColor = true;
            this.cmdRebuild.Click += new System.EventHandler(this.cmdRebuild_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdSave.Image = Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(369, 324);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(95, 28);
            this.cmdSave.TabIndex = 19;
            this.cmdSave.Text = "    &Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // warningImage1
            // 
            this.warningImage1.BackColor = System.Drawing.Color.Transparent;
            this.warningImage1.Image = ((System.Drawing.Image)(resources.GetObject("warningImage1.Image")));
            this.warningImage1.Location = new System.Drawing.Point(12, 56);
            this.warningImage1.Name = "warningImage1";
            this.warningImage1.Size = new System.Drawing.Size(20, 16);
            this.warningImage1.TabIndex = 18;
            this.warningImage1.Tooltip = "";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 10);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 17;
            this.infoImage1.Tooltip = "";
            // 
            // NamingOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.cmdRebuild);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.warningImage1);
            this.Controls.Add(this.infoImage1);
            this.Description = "Setup and rebuild your naming options";
            this.Name = "NamingOptions";
            this.Priority = 90;
            this.SecurityCode = "Membership\\Administration";
            this.Size = new System.Drawing.Size(472, 395);
            this.Title = "Naming Options";
            this.tabControl1.ResumeLayout(false);
            this.tbNaming.ResumeLayout(false);
            this.pnlNaming.ResumeLayout(false);
            this.pnlNaming.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
