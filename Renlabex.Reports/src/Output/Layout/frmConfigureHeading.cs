/*
 * Runs a dialog where the user picks fields from a report's data selection and puts them in order.
 * Setup fills lstAvailable with every field name from the report, sorted by name. Add, Remove and
 * double-clicks copy names into or out of lstInUse, and the arrow buttons reorder it. The rows of
 * lstInUse are the working state, and cmdOK turns them into the ListedField entries read back
 * through ListedFields. Setting ListedFields after constructing with a report preloads earlier
 * choices, with each width kept in its row's Data1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Reports.Generation;

namespace Renlabex.Reports.Output.Layout
{
    public class frmConfigureHeading : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read only by Setup; the parameterless constructor leaves it null and fills neither grid.
        /// </summary>
        private RenlabexReport report;           // the single report to configure

        /// <summary>
        /// Null until cmdOK runs or ListedFields is set; after Cancel it still holds whatever was
        /// last assigned.
        /// </summary>
        private List<ListedField> listedFields; // save the output

        #region control constructors

        private Button cmdOK;
        private Button cmdCancel;
        private Label label1;
        private RenlabexGrid lstAvailable;
        private RenlabexGrid lstInUse;
        private Button cmdAdd;
        private Button cmdRemove;
        private Button cmdDown;
        private Button cmdUp;
        private InfoImage infoImage1;
        private Label label2;
        private IdeaImage ideaImage1;
        private Label label3;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public frmConfigureHeading()
        {
            // Builds the controls only, so neither grid gets a column or any fields here.
            InitializeComponent();
        }

        /// <summary>
        /// primary constructor - initialises the form
        /// </summary>
        /// <param name="report">the report whose fields are to be selected</param>
        public frmConfigureHeading(RenlabexReport report)
        {
            InitializeComponent();

            this.report = report;

            // Must come after report is stored, because Setup reads the report's fields.
            Setup();
        }

        #endregion


        /// <summary>
        /// sets up the dialog controls according to the selected object
        /// </summary>
        private void Setup()
        {
            lstAvailable.Columns.NewColumn("field", "Field Name");
            lstAvailable.ColumnWidths = "100%";
            // Only lstAvailable is bound to a DataTable; lstInUse rows are created one at a time
            // through Rows.NewRow.
            lstAvailable.DataControl = new RenlabexGridDataControlDataTable(lstAvailable);
            
            lstInUse.Columns.NewColumn("field", "Field Name");
            lstInUse.ColumnWidths = "100%";

            DataTable dtAvailableFields = new DataTable();
            dtAvailableFields.Columns.Add("field");

            foreach (Field fld in report.GenerationSettings.DataSelection.AllFields)
            {
                DataRow dr = dtAvailableFields.NewRow();
                
                dr[0] = fld.FieldName;
                dtAvailableFields.Rows.Add(dr);
            }

            // Sorting the default view shows the names alphabetically, whatever order AllFields
            // returns them in.
            dtAvailableFields.DefaultView.Sort = "field ASC";
            lstAvailable.DataSource = dtAvailableFields;

        }

        /// <summary>
        /// moves the selected field to the selected fields list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (lstAvailable.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Use Field");
                return;
            }
            RenlabexGridRow newRow = lstInUse.Rows.NewRow();
            // Copies only the name from the first cell; the new row has no Data1, so cmdOK gives
            // it the default width of 100.
            newRow[0].Value = lstAvailable.SelectedRow[0].Value;
            lstInUse.Invalidate();
        }


        /// <summary>
        /// removes the selected field from the selected fields list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Remove Field");
                return;
            }
            lstInUse.Rows.Remove(lstInUse.SelectedRow);
            lstInUse.Invalidate();
        }

        /// <summary>
        /// Double-clicking a name acts like Add, including the alert when nothing is selected.
        /// </summary>
        private void lstAvailable_DoubleClick(object sender, EventArgs e)
        {
            cmdAdd_Click(sender, e);
        }

        /// <summary>
        /// Double-clicking a name acts like Remove.
        /// </summary>
        private void lstInUse_DoubleClick(object sender, EventArgs e)
        {
            cmdRemove_Click(sender, e);
        }

        /// <summary>
        /// stores the selected fields, in order, as a list of ListedField
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            // add to List
            listedFields = new List<ListedField>();

            for (int i = 0; i < lstInUse.Rows.Count; i++)
            {
                ListedField lf = new ListedField();

                lf.FieldName = lstInUse.Rows[i][0].Value.ToString();
                // Position is the row's current place in lstInUse, so the order set with the arrow
                // buttons becomes the list order; the third row gets 2.
                lf.Position = i;
                int width = 100;
                // A row with no Data1 keeps width 100, but if Data1 is not an integer, TryParse
                // sets width to 0.
                if ((lstInUse.Rows[i].Data1 != null))
                    int.TryParse(lstInUse.Rows[i].Data1.ToString(), out width);
                lf.Width = width;
                listedFields.Add(lf);
            }
        }

        /// <summary>
        /// Gets or sets the list of selected fields
        /// </summary>
        public List<ListedField> ListedFields
        {
            get { return listedFields; }
            set
            {
                // A null value is ignored, leaving the list and the grid as they were.
                if (value != null)
                {
                    listedFields = value;
                    // Rows are created in list order, not by Position, and each width goes into
                    // Data1 so that cmdOK can read it back.
                    for (int i = 0; i < listedFields.Count; i++)
                    {
                        RenlabexGridRow newRow = lstInUse.Rows.NewRow();
                        newRow[0].Value = listedFields[i].FieldName;
                        newRow.Data1 = listedFields[i].Width;
                        lstInUse.Invalidate();
                    }
                }
            }
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Order Field");
                return;
            }
            // The top row can't move up, so index 0 does nothing.
            if (lstInUse.SelectedIndex <= 0)
                return;

            RenlabexGridRow renlabexRow = lstInUse.SelectedRow;
            int tmp = lstInUse.SelectedIndex;

            // do it
            renlabexRow.Index = renlabexRow.Index - 1;
            // Example: with rows A,B,C and C selected (tmp 2), C's Index becomes 1 and C is
            // reinserted at 1, giving A,C,B. B at tmp then gets Index 2 and selection follows C to
            // 1, so both moved rows keep Index equal to their position.
            lstInUse.Rows.Rows.Remove(lstInUse.SelectedRow);
            lstInUse.Rows.Rows.Insert(Math.Max(0, tmp - 1), renlabexRow);
            lstInUse.Rows[tmp].Index = tmp;
            lstInUse.SelectedIndex = renlabexRow.Index;
            lstInUse.Invalidate();
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            if (lstInUse.SelectedIndex == -1)
            {
                Prompt.Alert("Sorry, you must select a field from the list.", "Order Field");
                return;
            }
            // The last row can't move down.
            if (lstInUse.SelectedIndex >= lstInUse.Rows.Count - 1)
                return;

            RenlabexGridRow renlabexRow = lstInUse.SelectedRow;
            int tmp = lstInUse.SelectedIndex;

            // do it
            renlabexRow.Index = renlabexRow.Index + 1;
            // Example: with rows A,B,C and A selected (tmp 0), A's Index becomes 1 and A is
            // reinserted at 1, giving B,A,C. B at tmp then gets Index 0 and selection follows A to
            // 1.
            lstInUse.Rows.Rows.Remove(lstInUse.SelectedRow);
            lstInUse.Rows.Rows.Insert(renlabexRow.Index, renlabexRow);
            lstInUse.Rows[tmp].Index = tmp;            
            lstInUse.SelectedIndex = renlabexRow.Index;
            lstInUse.Invalidate();
        }

        /// <summary>
        /// releases the resources used by the form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// creates and lays out the form's controls
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureHeading));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lstAvailable = new Renlabex.Controls.RenlabexGrid();
            this.lstInUse = new Renlabex.Controls.RenlabexGrid();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdDown = new System.Windows.Forms.Button();
            this.cmdUp = new System.Windows.Forms.Button();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label2 = new System.Windows.Forms.Label();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Use this control to select the fields you wish to show on the report";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Reports.Properties.Resources.delete_16_plain;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(513, 333);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 28);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Image = global::Renlabex.Reports.Properties.Resources.check_plain_16;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(432, 333);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 28);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "    &Save";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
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
            this.lstAvailable.Location = new System.Drawing.Point(12, 73);
            this.lstAvailable.Name = "lstAvailable";
            this.lstAvailable.PrintColumnWidths = "";
            this.lstAvailable.PrintLandscape = false;
            this.lstAvailable.PrintTitle = "Untitled";
            this.lstAvailable.SelectedIndex = -1;
            this.lstAvailable.SelectedValue = null;
            this.lstAvailable.Size = new System.Drawing.Size(197, 249);
            this.lstAvailable.SortColumn = null;
            this.lstAvailable.SortDirection = true;
            this.lstAvailable.TabIndex = 4;
            this.lstAvailable.VScrollPosition = 0;
            this.lstAvailable.DoubleClick += new System.EventHandler(this.lstAvailable_DoubleClick);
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
            this.lstInUse.Location = new System.Drawing.Point(337, 73);
            this.lstInUse.Name = "lstInUse";
            this.lstInUse.PrintColumnWidths = "";
            this.lstInUse.PrintLandscape = false;
            this.lstInUse.PrintTitle = "Untitled";
            this.lstInUse.SelectedIndex = -1;
            this.lstInUse.SelectedValue = null;
            this.lstInUse.Size = new System.Drawing.Size(197, 248);
            this.lstInUse.SortColumn = null;
            this.lstInUse.SortDirection = true;
            this.lstInUse.TabIndex = 5;
            this.lstInUse.VScrollPosition = 0;
            this.lstInUse.DoubleClick += new System.EventHandler(this.lstInUse_DoubleClick);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = global::Renlabex.Reports.Properties.Resources.arrow_right_blue_plain_16;
            this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdAdd.Location = new System.Drawing.Point(228, 148);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(90, 23);
            this.cmdAdd.TabIndex = 6;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Image = global::Renlabex.Reports.Properties.Resources.arrow_left_blue_16_plain;
            this.cmdRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRemove.Location = new System.Drawing.Point(228, 177);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(90, 23);
            this.cmdRemove.TabIndex = 7;
            this.cmdRemove.Text = "    &Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdDown
            // 
            this.cmdDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDown.Image = global::Renlabex.Reports.Properties.Resources.arrow_down_green_16_plain;
            this.cmdDown.Location = new System.Drawing.Point(550, 177);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(42, 23);
            this.cmdDown.TabIndex = 8;
            this.cmdDown.UseVisualStyleBackColor = true;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdUp
            // 
            this.cmdUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUp.Image = global::Renlabex.Reports.Properties.Resources.arrow_up_green_16_plain;
            this.cmdUp.Location = new System.Drawing.Point(550, 148);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(42, 23);
            this.cmdUp.TabIndex = 9;
            this.cmdUp.UseVisualStyleBackColor = true;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(12, 12);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 10;
            this.infoImage1.Tooltip = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(34, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(452, 32);
            this.label2.TabIndex = 11;
            this.label2.Text = "Use the Add and Remove buttons to select the fields for your report and the up an" +
                "d down arrows to control the order of the fields.";
            // 
            // ideaImage1
            // 
            this.ideaImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(12, 340);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 13;
            this.ideaImage1.Tooltip = "";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Location = new System.Drawing.Point(34, 341);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(327, 16);
            this.label3.TabIndex = 12;
            this.label3.Text = "Hint: Try double-clicking field names to add or remove them.";
            // 
            // frmConfigureHeading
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
            this.Name = "frmConfigureHeading";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Field Selection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
