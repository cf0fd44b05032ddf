/*
 * Shows a borderless, centred dialog that lists the staff members whose hide flag is false, sorted
 * by name, in a combo box. loadStaff binds the table so that each entry displays
 * pastoral_staff_name and carries pastoral_staff_id as its value. OK passes that id to
 * frmMarkComplete, and Cancel only closes the dialog.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex;
using Renlabex.Omega.Controls;

#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class frmSelectStaff : System.Windows.Forms.Form
    {
        /// <summary>
        /// After loadStaff binds it, this combo box's SelectedValue is the chosen pastoral_staff_id
        /// rather than the displayed name.
        /// </summary>
        private System.Windows.Forms.ComboBox pastoral_staff_id;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label1;
        private Renlabex.Omega.Controls.ScreenPanel screenPanel1;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmSelectStaff()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The list is bound during construction, so it is already filled when the dialog
            // appears.
            loadStaff();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectStaff));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.pastoral_staff_id = new System.Windows.Forms.ComboBox();
            this.screenPanel1 = new Renlabex.Omega.Controls.ScreenPanel();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(212, 50);
            this.label1.TabIndex = 14;
            this.label1.Text = "Please choose the appropiate staff member for the schedule you want to process.";
            // 
            // cmdCancel
            // 
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(171, 127);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 23);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "    Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(93, 127);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(72, 23);
            this.cmdOK.TabIndex = 12;
            this.cmdOK.Text = "    OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // pastoral_staff_id
            // 
            this.pastoral_staff_id.Location = new System.Drawing.Point(34, 98);
            this.pastoral_staff_id.Name = "pastoral_staff_id";
            this.pastoral_staff_id.Size = new System.Drawing.Size(181, 21);
            this.pastoral_staff_id.TabIndex = 11;
            // 
            // screenPanel1
            // 
            this.screenPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.screenPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.screenPanel1.Controls.Add(this.infoImage1);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.cmdCancel);
            this.screenPanel1.Controls.Add(this.pastoral_staff_id);
            this.screenPanel1.Controls.Add(this.cmdOK);
            this.screenPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.pastor_shadow_24;
            this.screenPanel1.Location = new System.Drawing.Point(0, 0);
            this.screenPanel1.Name = "screenPanel1";
            this.screenPanel1.ScreenName = "Select a Staff Member";
            this.screenPanel1.Size = new System.Drawing.Size(255, 163);
            this.screenPanel1.TabIndex = 1;
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(10, 42);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 2;
            this.infoImage1.Tooltip = "";
            // 
            // frmSelectStaff
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(255, 163);
            this.Controls.Add(this.screenPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSelectStaff";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSelectStaff";
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // The staff id is read before Close, and the next form opens only after this dialog
            // has closed. With nothing selected, SelectedValue is null and nothing is opened.
            if (pastoral_staff_id.SelectedValue == null)
                return;
            frmMarkComplete frm = new frmMarkComplete(pastoral_staff_id.SelectedValue.ToString());
            Close();
            frm.ShowDialog();
        }

        #endregion

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Closing a modal dialog this way gives the caller a Cancel result, and no further
            // form is opened.
            Close();
        }

        private void loadStaff()
        {
            // ReturnValueAsString writes false as the database's boolean literal, so only staff
            // rows that are not hidden are returned.
            DataTable dt = DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = " + DataManager.ReturnValueAsString(false, SqlType.Boolean) + " ORDER BY pastoral_staff_name");
            
            // DisplayMember and ValueMember are set before DataSource so that the first bind
            // already uses them.
            pastoral_staff_id.DisplayMember = "pastoral_staff_name";
            pastoral_staff_id.ValueMember = "pastoral_staff_id";
            pastoral_staff_id.DataSource = dt;
        }
    }
}
