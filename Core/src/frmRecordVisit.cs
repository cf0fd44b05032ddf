/*
 * Lets a user search for a record and record a visit against it on a borderless, centred form. The
 * constructor gives the search box a search definition and keeps the record button disabled.
 * Selecting a record loads it into the visit panel and enables the button. Confirming saves the
 * visit, clears the search and disables the button again, so each save needs a fresh selection. A
 * timer moves focus to the search box on its first tick.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Omega.Properties;

#endregion

namespace Renlabex.Omega
{
    public class frmRecordVisit : Form
    {
        #region Members

        private Controls.RecordSearchBox record_id;
        private Controls.SecureButton cmdRecordVisit;
        private Visit Visit1;
        private Button cmdClose;
        private System.ComponentModel.IContainer components;
        private Timer timer1;
        private Controls.ScreenPanel screenPanel1;
        private Controls.FocusArea focusArea1;

        #endregion

        #region Constructors

        public frmRecordVisit()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The search definition must be attached after InitializeComponent, because the
            // designer code sets RecordSearch to null.
            Core.XmlNode node = Core.Managers.ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");
            Controls.RecordSearch rs = new Controls.RecordSearch(node);
            record_id.RecordSearch = rs;
            // Stays disabled until a record is chosen, so a visit cannot be recorded with nothing
            // selected.
            cmdRecordVisit.Enabled = false;

        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Visit1 = new Visit();
            timer1 = new Timer(components);
            screenPanel1 = new Controls.ScreenPanel();
            cmdClose = new Button();
            focusArea1 = new Controls.FocusArea();
            record_id = new Controls.RecordSearchBox();
            cmdRecordVisit = new Controls.SecureButton();
            screenPanel1.SuspendLayout();
            focusArea1.SuspendLayout();
            SuspendLayout();
            // 
            // Visit1
            // 
            Visit1.Location = new Point(6, 123);
            Visit1.Name = "Visit1";
            Visit1.ShowChange = false;
            Visit1.Size = new Size(272, 344);
            Visit1.TabIndex = 4;
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Tick += timer1_Tick;
            // 
            // screenPanel1
            // 
            screenPanel1.BackColor = Color.WhiteSmoke;
            screenPanel1.BorderStyle = BorderStyle.FixedSingle;
            screenPanel1.Controls.Add(cmdClose);
            screenPanel1.Controls.Add(focusArea1);
            screenPanel1.Controls.Add(cmdRecordVisit);
            screenPanel1.Controls.Add(Visit1);
            screenPanel1.Dock = DockStyle.Fill;
            screenPanel1.Icon = Resources.users1_shadow_24;
            screenPanel1.Location = new Point(0, 0);
            screenPanel1.Name = "screenPanel1";
            screenPanel1.ScreenName = "Record a Visit";
            screenPanel1.Size = new Size(283, 508);
            screenPanel1.TabIndex = 1;
            // 
            // cmdClose
            // 
            cmdClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            cmdClose.FlatStyle = FlatStyle.Popup;
            cmdClose.Image = Resources.delete;
            cmdClose.ImageAlign = ContentAlignment.MiddleLeft;
            cmdClose.Location = new Point(195, 472);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(75, 23);
            cmdClose.TabIndex = 0;
            cmdClose.Text = "    Close";
            cmdClose.Click += cmdClose_Click;
            // 
            // focusArea1
            // 
            focusArea1.BackColor = Color.Transparent;
            focusArea1.BarColor = Color.Teal;
            focusArea1.Controls.Add(record_id);
            focusArea1.DisabledBarColor = Color.Transparent;
            focusArea1.Icon = Resources.find_shadow_24;
            focusArea1.Location = new Point(6, 41);
            focusArea1.Name = "focusArea1";
            focusArea1.Size = new Size(262, 76);
            focusArea1.TabIndex = 0;
            focusArea1.Title = "Search for Record";
            focusArea1.TitleColor = Color.WhiteSmoke;
            focusArea1.TitleFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
            // 
            // record_id
            // 
            record_id.BorderStyle = BorderStyle.FixedSingle;
            record_id.Location = new Point(9, 40);
            record_id.Name = "record_id";
            record_id.RecordDisplay = null;
            record_id.RecordID = null;
            record_id.RecordName = null;
            record_id.RecordSearch = null;
            record_id.Size = new Size(237, 20);
            record_id.TabIndex = 1;
            record_id.RecordSelected += record_id_RecordSelected;
            // 
            // cmdRecordVisit
            // 
            cmdRecordVisit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            cmdRecordVisit.BackColor = Color.WhiteSmoke;
            cmdRecordVisit.DeniedMessage = "You do not have sufficient privileges to access this function.";
            cmdRecordVisit.FlatStyle = FlatStyle.Popup;
            cmdRecordVisit.Image = Resources.check;
            cmdRecordVisit.ImageAlign = ContentAlignment.MiddleLeft;
            cmdRecordVisit.Location = new Point(93, 472);
            cmdRecordVisit.Name = "cmdRecordVisit";
            cmdRecordVisit.SecurityFunction = "Modules\\Pastoral\\Features\\Record Visit";
            cmdRecordVisit.Size = new Size(96, 23);
            cmdRecordVisit.TabIndex = 3;
            cmdRecordVisit.Text = "    Record Visit";
            cmdRecordVisit.UseVisualStyleBackColor = false;
            cmdRecordVisit.Click += cmdRecordVisit_Click;
            // 
            // frmRecordVisit
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(283, 508);
            Controls.Add(screenPanel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmRecordVisit";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "frmRecordVisit";
            screenPanel1.ResumeLayout(false);
            focusArea1.ResumeLayout(false);
            focusArea1.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

        private void record_id_RecordSelected(object sender, EventArgs e)
        {
            // A selection event with no RecordID leaves the panel and button as they were.
            if (record_id.RecordID != null)
            {
                Visit1.loadRecordNoStaff(record_id.RecordID);
                cmdRecordVisit.Enabled = true;
            }
        }

        private void cmdRecordVisit_Click(object sender, EventArgs e)
        {
            // Only a Yes answer saves; No leaves the selection and button untouched.
            if (MessageBox.Show("Are you sure you wish to record this visit?", "Omega.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Visit1.Save();
                record_id.Clear();
                cmdRecordVisit.Enabled = false;
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            record_id.Focus();
            // Turning the timer off inside its own handler makes the focus call happen once.
            timer1.Enabled = false;
        }
    }
}
