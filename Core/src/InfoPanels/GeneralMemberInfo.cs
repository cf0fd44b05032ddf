/*
 * Shows a record's general person details (names, gender, dates, statuses and flags) as
 * label/value rows in a DisplayTable, only for record type "1". The constructor builds the item
 * list once. LoadRecord fetches one joined row for the record and hands it to every field-value
 * item. OnPaint fixes the panel height while it is expanded.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls.DisplayTable;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.InfoPanels
{
	using static Renlabex.Omega.Core.Managers;
    public class GeneralMemberInfo : Renlabex.Omega.Controls.InfoPanel
    {
        private System.ComponentModel.IContainer components = null;

        private DisplayTable displayTable1;

        public GeneralMemberInfo()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The constructor runs after InitializeComponent, so this ratio replaces the designer
            // value of 0.5.
            displayTable1.LabelValueRatio = 0.62;

            // Held as a DisplayTableItemFieldValue, so LoadRecord also gives it the data row.
            DisplayTableItemFieldValue t3 = new DisplayTableItemMemberInfo();
            displayTable1.AddItem(t3);

            // Whitespace-only text pair used as a blank spacer row.
            DisplayTableItemTextPair t4 = new DisplayTableItemTextPair("   ", "    ");
            displayTable1.AddItem(t4);

            DisplayTableItemFieldValue d = new DisplayTableItemFieldValue("Middle Name(s)", "person_middle");
            d.HideIfBlank = true;
            displayTable1.AddItem(d);

            d = new DisplayTableItemFieldValue("Gender", "person_gender");
            displayTable1.AddItem(d);

            DisplayTableItemFieldValueDate dt = new DisplayTableItemFieldValueDate("DOB", "person_dob");
            dt.HideIfBlank = true;
            displayTable1.AddItem(dt);

            // These field names match the column aliases EmploymentStatuses and MaritalStatuses
            // selected in LoadRecord's SQL.
            d = new DisplayTableItemFieldValue("Employment Status", "EmploymentStatuses");
            displayTable1.AddItem(d);

            d = new DisplayTableItemFieldValue("Marital Status", "MaritalStatuses");
            displayTable1.AddItem(d);

            // Each yes/no flag and its matching date item share the same ConditionalOn column.
            DisplayTableItemFieldValueYesNo yn = new DisplayTableItemFieldValueYesNo("Deceased", "person_deceased");
            yn.ConditionalOn = "person_deceased";
            displayTable1.AddItem(yn);

            dt = new DisplayTableItemFieldValueDate("Deceased On", "person_deceased_date");
            dt.ConditionalOn = "person_deceased";
            displayTable1.AddItem(dt);

            yn = new DisplayTableItemFieldValueYesNo("Departed", "person_departed");
            yn.ConditionalOn = "person_departed";
            displayTable1.AddItem(yn);

            dt = new DisplayTableItemFieldValueDate("Departed On", "person_departed_date");
            dt.ConditionalOn = "person_departed";
            displayTable1.AddItem(dt);

            yn = new DisplayTableItemFieldValueYesNo("Non Member", "non_member");
            yn.ConditionalOn = "non_member";
            displayTable1.AddItem(yn);

            yn = new DisplayTableItemFieldValueYesNo("Voter", "person_voter");
            displayTable1.AddItem(yn);
        }

        public override string[] SupportedRecordTypes
        {
            get
            {
                // Only record type "1" is listed here.
                return new string[] { "1" };
            }
        }

        public override string SelectedTab
        {
            get
            {
                return "MemberTab";
            }
        }


        public override void LoadRecord(string recordID)
        {
            long id;
            // A recordID that does not parse becomes -1, so only a number is ever placed into the
            // SQL; if no row matches, dataRow stays null.
            if (!long.TryParse(recordID, out id)) id = -1;

            string sql = @"SELECT tblPerson.*, tblRecord.*, 
                        tblEmploymentStatuses.status_description AS EmploymentStatuses,
                        tblMaritalStatuses.status_description AS MaritalStatuses 
                        FROM tblRecord LEFT JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id 
                        LEFT JOIN tblEmploymentStatuses ON tblPerson.employment_status = tblEmploymentStatuses.status_id
                        LEFT JOIN tblMaritalStatuses ON tblPerson.marital_status = tblMaritalStatuses.status_id
                        WHERE tblRecord.record_id = " + id;

            DataTable source = DataManager.Query(sql);
            DataRow dataRow = null;
            // Only the first row is used; when there are no rows, every item is given null.
            if (source.Rows.Count > 0) dataRow = source.Rows[0];

            displayTable1.ResetOffsets();

            foreach (Renlabex.Controls.DisplayTable.DisplayTableItem item in displayTable1.Items)
            {
                // Only field-value items receive the row; items of other types are left unchanged.
                if (item is Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue)
                {
                    Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue itemAsField = item as Renlabex.Controls.DisplayTable.DisplayTableItemFieldValue;
                    itemAsField.Data = dataRow;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // A collapsed panel keeps its current height; an expanded panel is reset to 310 on
            // every paint.
            if (!Expanded) return;

            Height = 310;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer created components, so the check avoids a
            // null dereference.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralMemberInfo));
            this.displayTable1 = new DisplayTable();
            this.SuspendLayout();
            // 
            // displayTable1
            // 
            this.displayTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayTable1.BackColor = System.Drawing.Color.Transparent;
            this.displayTable1.LabelValueRatio = 0.5;
            this.displayTable1.Location = new System.Drawing.Point(14, 34);
            this.displayTable1.Name = "displayTable1";
            this.displayTable1.Size = new System.Drawing.Size(133, 113);
            this.displayTable1.TabIndex = 1;
            // 
            // GeneralMemberInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.displayTable1);
            this.IconImage = Renlabex.Omega.Properties.Resources.id_card_shadow_24;
            this.Name = "GeneralMemberInfo";
            this.Title = "General";
            this.Controls.SetChildIndex(this.displayTable1, 0);
            this.ResumeLayout(false);

        }
    }
}
