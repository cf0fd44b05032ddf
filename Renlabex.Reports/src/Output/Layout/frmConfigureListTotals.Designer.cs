using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renlabex.Reports.Output.Layout
{
    public class frmConfigureListTotals : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureListTotals));
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.cmdUp = new System.Windows.Forms.Button();
            this.cmdDown = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.lstInUse = new Renlabex.Controls.RenlabexGrid();
            this.lstAvailable = new Renlabex.Controls.RenlabexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ideaImage1
            // 
            this.ideaImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(10, 340);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 26;
            this.ideaImage1.Tooltip = "";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Location = new System.Drawing.Point(32, 341);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(327, 16);
            this.label3.TabIndex = 25;
            this.label3.Text = "Hint: Try double-clicking field names to add or remove them.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(452, 32);
            this.label2.TabIndex = 24;
            this.label2.Text = "Use the Add and Remove buttons to select the fields you wish to total and the up " +
    "and down arrows to control the order of the fields.";
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(10, 12);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 23;
            this.infoImage1.Tooltip = "";
            // 
            // cmdUp
            // 
            this.cmdUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUp.Image = global::Renlabex.Reports.Properties.Resources.arrow_up_green_16_plain;
            this.cmdUp.Location = new System.Drawing.Point(548, 148);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(42, 23);
            this.cmdUp.TabIndex = 22;
            this.cmdUp.UseVisualStyleBackColor = true;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // cmdDown
            // 
            this.cmdDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDown.Image = global::Renlabex.Reports.Properties.Resources.arrow_down_green_16_plain;
            this.cmdDown.Location = new System.Drawing.Point(548, 177);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(42, 23);
            this.cmdDown.TabIndex = 21;
            this.cmdDown.UseVisualStyleBackColor = true;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Image = global::Renlabex.Reports.Properties.Resources.arrow_left_blue_16_plain;
            this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemove.Location = new System.Drawing.Point(226, 177);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(90, 23);
            this.cmdRemove.TabIndex = 20;
            this.cmdRemove.Text = "    &Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = global::Renlabex.Reports.Properties.Resources.arrow_right_blue_plain_16;
            this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdAdd.Location = new System.Drawing.Point(226, 148);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(90, 23);
            this.cmdAdd.TabIndex = 19;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // lstInUse
            // 
            this.lstInUse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstInUse.BackColor = System.Drawing.Color.White;
            this.lstInUse.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstInUse.BorderWidth = 1;
            this.lstInUse.DefaultColumnWidth = 100;
            this.lstInUse.DefaultRowHeight = 18;
            this.lstInUse.EmptyMessage = "";
            this.lstInUse.FireEvents = true;
            this.lstInUse.GridBehaviour = null;
            this.lstInUse.HeadingHeight = 18;
            this.lstInUse.Location = new System.Drawing.Point(335, 73);
            this.lstInUse.Name = "lstInUse";
            this.lstInUse.PrintColumnWidths = "";
            this.lstInUse.PrintLandscape = false;
            this.lstInUse.PrintTitle = "Untitled";
            this.lstInUse.SelectedIndex = -1;
            this.lstInUse.SelectedValue = null;
            this.lstInUse.Size = new System.Drawing.Size(197, 248);
            this.lstInUse.SortColumn = null;
            this.lstInUse.SortDirection = true;
            this.lstInUse.TabIndex = 18;
            this.lstInUse.VScrollPosition = 0;
            this.lstInUse.DoubleClick += new System.EventHandler(this.lstInUse_DoubleClick);
            // 
            // lstAvailable
            // 
            this.lstAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstAvailable.BackColor = System.Drawing.Color.White;
            this.lstAvailable.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstAvailable.BorderWidth = 1;
            this.lstAvailable.DefaultColumnWidth = 100;
            this.lstAvailable.DefaultRowHeight = 18;
            this.lstAvailable.EmptyMessage = "";
            this.lstAvailable.FireEvents = true;
            this.lstAvailable.GridBehaviour = null;
            this.lstAvailable.HeadingHeight = 18;
            this.lstAvailable.Location = new System.Drawing.Point(10, 73);
            this.lstAvailable.Name = "lstAvailable";
            this.lstAvailable.PrintColumnWidths = "";
            this.lstAvailable.PrintLandscape = false;
            this.lstAvailable.PrintTitle = "Untitled";
            this.lstAvailable.SelectedIndex = -1;
            this.lstAvailable.SelectedValue = null;
            this.lstAvailable.Size = new System.Drawing.Size(197, 249);
            this.lstAvailable.SortColumn = null;
            this.lstAvailable.SortDirection = true;
            this.lstAvailable.TabIndex = 17;
            this.lstAvailable.VScrollPosition = 0;
            this.lstAvailable.DoubleClick += new System.EventHandler(this.lstAvailable_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(310, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Use this control to select the fields you wish to total on the report";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Reports.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(511, 333);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 28);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(430, 333);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 28);
            this.cmdOK.TabIndex = 14;
            this.cmdOK.Text = "    &Save";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmConfigureListTotals
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 373);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.infoImage1);
            this.Controls.Add(this.cmdUp);
            this.Controls.Add(this.cmdDown);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.lstInUse);
            this.Controls.Add(this.lstAvailable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Name = "frmConfigureListTotals";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Total Selection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public frmConfigureListTotals()
        {
            InitializeComponent();
            Setup();
        }

        public frmConfigureListTotals(RenlabexReport report)
        {
            InitializeComponent();
            this.report = report;
            Setup();
        }

        void Setup()
        {
            // available
            lstAvailable.Columns.NewColumn("field", "Field Name");
            lstAvailable.ColumnWidths = "100%";
            lstAvailable.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstAvailable);
            // used
            lstInUse.Columns.NewColumn("field", "Field Name");
            lstInUse.ColumnWidths = "100%";
            // table for available fields
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("field");
            System.Data.DataRow row;
            // add the fields to both controls
            if (report != null)
            foreach (Renlabex.Reports.Generation.Field field in report.GenerationSettings.DataSelection.AllFields)
            {
                
                // must be a number..
                if (field.FieldType.Name == "Double" || field.FieldType.Name == "Int32")
                {
                    // add a new row to the grid
                    row = dt.NewRow();
                    row[0] = field.FieldName;
                    // Add the row to the data set
                    dt.Rows.Add(row);
                }
            }
            dt.DefaultView.Sort = "field ASC";
            lstAvailable.DataSource = dt;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (lstAvailable.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a field from the list.", "Use Field");
            }
            else
            {
                Renlabex.Controls.RenlabexGridRow row = lstInUse.Rows.NewRow();
                row[0].Value = lstAvailable.SelectedRow[0].Value;
                lstInUse.Invalidate();
            }
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a field from the list.", "Remove Field");
            }
            else
            {
                lstInUse.Rows.Remove(lstInUse.SelectedRow);
                lstInUse.Invalidate();
            }
        }

        private System.Collections.Generic.List<ListedField> totalFields;

        public List<ListedField> TotalFields
        {
            get { return totalFields; }
            set
            {
                if (value != null)
                {
                    totalFields = value;
                    for (int i = 0; i < totalFields.Count; i++)
                    {
                        // load the normal fields
                        Renlabex.Controls.RenlabexGridRow row = lstInUse.Rows.NewRow();
                        row[0].Value = totalFields[i].FieldName;
                        row.Data1 = totalFields[i].Width;
                        lstInUse.Invalidate();
                    }
                }
            }
        }

        private RenlabexReport report;

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // export the fields
            this.DialogResult = DialogResult.OK;
            totalFields = new System.Collections.Generic.List<ListedField>();
            for (int i = 0; i < lstInUse.Rows.Count; i++)
            {
                ListedField field = new ListedField();
                field.FieldName = lstInUse.Rows[i][0].Value.ToString();
                field.Position = i;
                int w = 100;
                if(lstInUse.Rows[i].Data1 != null)
                    int.TryParse(lstInUse.Rows[i].Data1.ToString(), out w);
                field.Width = w;
                totalFields.Add(field);
            }
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a field from the list.", "Order Field");
            }
            else
            {
                if (lstInUse.SelectedIndex <= 0) return;
                Renlabex.Controls.RenlabexGridRow moveRow = lstInUse.SelectedRow;
                int rowIndex = lstInUse.SelectedIndex;
                moveRow.Index -= 1;
                lstInUse.Rows.Rows.Remove(lstInUse.SelectedRow);
                lstInUse.Rows.Rows.Insert(Math.Max(0, rowIndex -1), moveRow);
                lstInUse.Rows[rowIndex].Index = rowIndex;
                lstInUse.SelectedIndex = moveRow.Index;
                lstInUse.Invalidate();
            }
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Renlabex.Controls.Prompt.Alert("Sorry, you must select a field from the list.", "Order Field");
            }
            else
            {
                if (lstInUse.SelectedIndex >= lstInUse.Rows.Count - 1) return;
                Renlabex.Controls.RenlabexGridRow moveRow = lstInUse.SelectedRow;
                int rowIndex = lstInUse.SelectedIndex;
                moveRow.Index += 1;
                lstInUse.Rows.Rows.Remove(lstInUse.SelectedRow);
                lstInUse.Rows.Rows.Insert(moveRow.Index, moveRow);
                lstInUse.Rows[rowIndex].Index = rowIndex;
                lstInUse.SelectedIndex = moveRow.Index;
                lstInUse.Invalidate();
            }
        }

        private void lstAvailable_DoubleClick(object sender, EventArgs e)
        {
            cmdAdd_Click(sender, e);
        }

        private void lstInUse_DoubleClick(object sender, EventArgs e)
        {
            cmdRemove_Click(sender, e);
        }

        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.IconImages.InfoImage infoImage1;
        private System.Windows.Forms.Button cmdUp;
        private System.Windows.Forms.Button cmdDown;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdAdd;
        private Renlabex.Controls.RenlabexGrid lstInUse;
        private Renlabex.Controls.RenlabexGrid lstAvailable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
    }
}
