/*
 * Lists visitation schedules in a grid and opens the dialogs that add, edit, print or manage staff
 * for them. The constructor defines two grid columns and a DataTable data control, then calls
 * LoadSchedules. LoadSchedules reads every schedule, then runs one query per schedule to fill an
 * added schedule_staff column with a running number and the sorted, comma-joined staff names. Add,
 * edit and double-click open frmSchedule and reload the grid only when it returns OK. Delete
 * removes the selected schedule's rows from three tables and then reloads.
 */
#region Using Directives

using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Controls;
using Renlabex;
using Renlabex.Omega.Pastoral;
using Renlabex.Omega.Controls;

#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class frmSchedules : Form
    {

        #region Variables

        public ScreenPanel pnlScreen;
        private RenlabexGrid lstSchedules;
        private GroupBoxArea groupBoxArea3;
        private Label label9;
        private SecureButton cmdDelete;
        private GroupBoxArea groupBoxArea2;
        private Label label7;
        private SecureButton cmdEdit;
        private GroupBoxArea groupBoxArea1;
        private SecureButton cmdAdd;
        private Label label5;
        private ImageButton cmdStaff;
        private GroupBoxArea groupBoxArea4;
        private SecureButton cmdPrint;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Initialisation

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSchedules));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.cmdStaff = new Renlabex.Controls.ImageButton();
            this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
            this.cmdPrint = new Renlabex.Omega.Controls.SecureButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
            this.label9 = new System.Windows.Forms.Label();
            this.cmdDelete = new Renlabex.Omega.Controls.SecureButton();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdEdit = new Renlabex.Omega.Controls.SecureButton();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.cmdAdd = new Renlabex.Omega.Controls.SecureButton();
            this.label5 = new System.Windows.Forms.Label();
            this.lstSchedules = new Renlabex.Controls.RenlabexGrid();
            this.pnlScreen.SuspendLayout();
            this.groupBoxArea4.SuspendLayout();
            this.groupBoxArea3.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.cmdStaff);
            this.pnlScreen.Controls.Add(this.groupBoxArea4);
            this.pnlScreen.Controls.Add(this.groupBoxArea3);
            this.pnlScreen.Controls.Add(this.groupBoxArea2);
            this.pnlScreen.Controls.Add(this.groupBoxArea1);
            this.pnlScreen.Controls.Add(this.lstSchedules);
            this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.sun_and_cloud_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(0, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Visitation Schedules";
            this.pnlScreen.SecurityCode = "Pastoral\\Setup";
            this.pnlScreen.Size = new System.Drawing.Size(751, 501);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 0;
            // 
            // cmdStaff
            // 
            this.cmdStaff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdStaff.BackColor = System.Drawing.Color.Transparent;
            this.cmdStaff.BorderColor = System.Drawing.Color.Transparent;
            this.cmdStaff.ButtonText = "Staff Setup";
            this.cmdStaff.ImageOff = global::Renlabex.Omega.Properties.Resources.pastor_shadow_24;
            this.cmdStaff.ImageOn = global::Renlabex.Omega.Properties.Resources.pastor_24_plain;
            this.cmdStaff.Location = new System.Drawing.Point(643, 5);
            this.cmdStaff.Name = "cmdStaff";
            this.cmdStaff.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdStaff.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdStaff.Size = new System.Drawing.Size(96, 24);
            this.cmdStaff.TabIndex = 38;
            this.cmdStaff.Tooltip = "";
            this.cmdStaff.Click += new System.EventHandler(this.cmdStaff_Click);
            // 
            // groupBoxArea4
            // 
            this.groupBoxArea4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea4.BackColor = System.Drawing.Color.White;
            this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea4.Controls.Add(this.cmdPrint);
            this.groupBoxArea4.Controls.Add(this.label1);
            this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea4.Highlighted = false;
            this.groupBoxArea4.Location = new System.Drawing.Point(539, 46);
            this.groupBoxArea4.Name = "groupBoxArea4";
            this.groupBoxArea4.Size = new System.Drawing.Size(200, 100);
            this.groupBoxArea4.TabIndex = 37;
            this.groupBoxArea4.Title = "Print Schedule";
            this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrint.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrint.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdPrint.Image = global::Renlabex.Omega.Properties.Resources.printer;
            this.cmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdPrint.Location = new System.Drawing.Point(98, 66);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.SecurityFunction = "Modules\\Pastoral\\Features\\Add Staff";
            this.cmdPrint.Size = new System.Drawing.Size(88, 24);
            this.cmdPrint.TabIndex = 11;
            this.cmdPrint.Text = "  &Print";
            this.cmdPrint.UseVisualStyleBackColor = false;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 39);
            this.label1.TabIndex = 12;
            this.label1.Text = "View and print a staff member\'s schedule";
            // 
            // groupBoxArea3
            // 
            this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea3.BackColor = System.Drawing.Color.White;
            this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea3.Controls.Add(this.label9);
            this.groupBoxArea3.Controls.Add(this.cmdDelete);
            this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea3.Highlighted = false;
            this.groupBoxArea3.Location = new System.Drawing.Point(539, 366);
            this.groupBoxArea3.Name = "groupBoxArea3";
            this.groupBoxArea3.Size = new System.Drawing.Size(200, 99);
            this.groupBoxArea3.TabIndex = 35;
            this.groupBoxArea3.Title = "Delete a schedule";
            this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(194, 28);
            this.label9.TabIndex = 11;
            this.label9.Text = "Remove a schedule that is no longer needed.";
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdDelete.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdDelete.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(98, 64);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.SecurityFunction = "Modules\\Pastoral\\Features\\Delete Staff";
            this.cmdDelete.Size = new System.Drawing.Size(88, 24);
            this.cmdDelete.TabIndex = 10;
            this.cmdDelete.Text = "    &Delete";
            this.cmdDelete.UseVisualStyleBackColor = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.label7);
            this.groupBoxArea2.Controls.Add(this.cmdEdit);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(539, 258);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(200, 102);
            this.groupBoxArea2.TabIndex = 34;
            this.groupBoxArea2.Title = "Edit a schedule";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(194, 30);
            this.label7.TabIndex = 13;
            this.label7.Text = "Change a schedules settings and visitation frequencies.";
            // 
            // cmdEdit
            // 
            this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point(98, 66);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.SecurityFunction = "Modules\\Pastoral\\Features\\Edit Staff";
            this.cmdEdit.Size = new System.Drawing.Size(88, 24);
            this.cmdEdit.TabIndex = 12;
            this.cmdEdit.Text = "    &Edit";
            this.cmdEdit.UseVisualStyleBackColor = false;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.cmdAdd);
            this.groupBoxArea1.Controls.Add(this.label5);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(539, 152);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(200, 100);
            this.groupBoxArea1.TabIndex = 33;
            this.groupBoxArea1.Title = "Create a new schedule";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdd.BackColor = System.Drawing.Color.Transparent;
            this.cmdAdd.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdAdd.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAdd.Location = new System.Drawing.Point(98, 66);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.SecurityFunction = "Modules\\Pastoral\\Features\\Add Staff";
            this.cmdAdd.Size = new System.Drawing.Size(88, 24);
            this.cmdAdd.TabIndex = 11;
            this.cmdAdd.Text = "    &Add";
            this.cmdAdd.UseVisualStyleBackColor = false;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(194, 39);
            this.label5.TabIndex = 12;
            this.label5.Text = "Create a new schedule for one or more staff members.";
            // 
            // lstSchedules
            // 
            this.lstSchedules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSchedules.BackColor = System.Drawing.Color.White;
            this.lstSchedules.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstSchedules.BorderWidth = 1;
            this.lstSchedules.DefaultColumnWidth = 100;
            this.lstSchedules.DefaultRowHeight = 18;
            this.lstSchedules.EmptyMessage = "No Visitation Schedules setup";
            this.lstSchedules.FireEvents = true;
            this.lstSchedules.GridBehaviour = null;
            this.lstSchedules.HeadingHeight = 18;
            this.lstSchedules.Location = new System.Drawing.Point(12, 46);
            this.lstSchedules.Name = "lstSchedules";
            this.lstSchedules.PrintColumnWidths = "";
            this.lstSchedules.PrintLandscape = false;
            this.lstSchedules.PrintTitle = "Untitled";
            this.lstSchedules.SelectedIndex = -1;
            this.lstSchedules.SelectedValue = null;
            this.lstSchedules.Size = new System.Drawing.Size(521, 443);
            this.lstSchedules.SortColumn = null;
            this.lstSchedules.SortDirection = true;
            this.lstSchedules.TabIndex = 0;
            this.lstSchedules.VScrollPosition = 0;
            this.lstSchedules.DoubleClick += new System.EventHandler(this.lstSchedules_DoubleClick);
            // 
            // frmSchedules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 501);
            this.Controls.Add(this.pnlScreen);
            this.Name = "frmSchedules";
            this.Text = "frmSchedules";
            this.pnlScreen.ResumeLayout(false);
            this.groupBoxArea4.ResumeLayout(false);
            this.groupBoxArea3.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region Sub Forms

        public frmSchedules()
        {
            InitializeComponent();
            // The schedule_staff key matches the column that LoadSchedules adds to the query
            // result, so that column shows the numbered staff list.
            lstSchedules.Columns.NewColumn("schedule_staff","Schedule");
            lstSchedules.Columns.NewColumn("schedule_description","Description");

            lstSchedules.ColumnWidths = "300,100%";
            // The data control is set here, before LoadSchedules assigns a DataTable as the grid's
            // DataSource.
            lstSchedules.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstSchedules);

            LoadSchedules();
        }

        #endregion

        #endregion

        #region Private methods

        private void LoadSchedules()
        {
            // Each call builds a fresh table and replaces the grid's DataSource at the end, so a
            // reload after add, edit or delete shows the current database state.
            DataTable schedules = DataManager.Query("SELECT * FROM tblSchedule");
            schedules.Columns.Add("schedule_staff");

            StringBuilder list;

            // Numbers rows from 1 in query order. It is a display position, not the schedule_id.
            int x = 0;

            foreach (DataRow dr in schedules.Rows)
            {
                x++;

                // Runs one staff query per schedule, with names sorted alphabetically.
                DataTable staff = DataManager.Query("SELECT pastoral_staff_name FROM tblScheduleStaff INNER JOIN tblPastoralStaff ON tblScheduleStaff.pastoral_staff_id = tblPastoralStaff.pastoral_staff_id" +
                " WHERE schedule_id = " + dr["schedule_id"].ToString() + " ORDER BY pastoral_staff_name");

                list = new StringBuilder();
               
                foreach (DataRow d in staff.Rows)
                {
                    list.Append(d[0].ToString() + ", ");
                }

                //Remove the last characters...
                if (list.Length > 0)
                {
                    // Drops the trailing ", " left by the loop, so "Ann, Bob, " becomes "Ann,
                    // Bob". A schedule with no staff keeps an empty builder and skips this step.
                    list.Remove(list.Length - 2, 2);
                }

                // For the second row this gives "2. Ann, Bob", or just "2. " when no staff are
                // linked.
                list.Insert(0, x.ToString() + ". ");

                dr["schedule_staff"] = list;
            }

            lstSchedules.DataSource = schedules;
        }

        #endregion

        #region Events

        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            Renlabex.Omega.Pastoral.frmSchedule frm = new Renlabex.Omega.Pastoral.frmSchedule();

            // The grid is reloaded only when the dialog reports OK, so a cancelled dialog leaves
            // the list as it was.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadSchedules();
            }
        }

        private void cmdEdit_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, and SelectedValue would then be
            // unusable.
            if (lstSchedules.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, please select a schedule from the list and try again.", "No Schedule Selected");
                return;
            }

            // The selected row's value is passed as a string id, and frmSchedule opens that
            // schedule for editing.
            Renlabex.Omega.Pastoral.frmSchedule frm = new Renlabex.Omega.Pastoral.frmSchedule(lstSchedules.SelectedValue.ToString());

            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadSchedules();
            }
        }

        private void cmdStaff_Click(object sender, System.EventArgs e)
        {
            frmAllStaff frm = new frmAllStaff();
            frm.ShowDialog();
        }

        private void cmdPrint_Click(object sender, System.EventArgs e)
        {
            frmPrintSchedule frm = new frmPrintSchedule();
            frm.ShowDialog();
        }

        private void cmdDelete_Click(object sender, System.EventArgs e)
        {
            if (lstSchedules.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, please select a schedule from the list and try again.", "No Schedule Selected");
                return;
            }

            if (Prompt.YesNo("Are you sure you want to delete this schedule?", 
                "Pastoral Schedules") == DialogResult.Yes)
            {
                // All three deletes use the same selected id, and the grid is reloaded only after
                // every one has run.
                DataManager.Execute("DELETE FROM tblSchedule WHERE schedule_id = " + lstSchedules.SelectedValue.ToString());
                DataManager.Execute("DELETE FROM tblScheduleFrequency WHERE schedule_id = " + lstSchedules.SelectedValue.ToString());
                DataManager.Execute("DELETE FROM tblScheduleStaff WHERE schedule_id = " + lstSchedules.SelectedValue.ToString());

                LoadSchedules();
            }
            else
            { 
                //Do nothing...
            }
        }

        private void lstSchedules_DoubleClick(object sender, System.EventArgs e)
        {
            // Unlike Edit, a double-click with no selection returns without showing an alert.
            if (lstSchedules.SelectedIndex == -1)
                return;

            // This takes the id from SelectedRow.Value, whereas the Edit button takes it from
            // SelectedValue.
            Renlabex.Omega.Pastoral.frmSchedule frm = new Renlabex.Omega.Pastoral.frmSchedule(lstSchedules.SelectedRow.Value.ToString());

            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadSchedules();
            }
        }

        #endregion
    }
}
