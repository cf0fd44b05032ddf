/*
 * Builds the Communicant List report and shows it in a print preview. The constructor loads
 * districts into both the district filter and the report order controls, fills reportField with
 * the fixed column names, loads custom fields for the Members selection, and drops any custom
 * field that duplicates a fixed one. LaunchReport queries the fixed fields, the checked custom
 * fields and the selected district column. It then keeps only communicant rows, adds each record's
 * latest communion date, and filters and sorts the view before laying out and previewing the
 * template. reportField is shared by both steps: it drives the query and also hides duplicate
 * custom fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Reports.Layout;
using Renlabex.Omega.Properties;
using System.Collections.Generic;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Screen used to generate a parish Communicant List
    /// </summary> 
    public partial class CommunicantList : OmegaReportCustom
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CommunicantList()
        {
            InitializeComponent();   
            
            //  DesignMode check is required
            if (this.DesignMode)
                return;
            
            this.IconImage = Renlabex.Omega.Properties.Resources.wine_red_glass;

            
            reportName = "Communicant List";
            categoryName = "Membership"; 
            securityCode = "Communion\\View";

            // Any exception from loading districts is discarded, so the screen still opens without
            // them.
            try { districtFilter1.LoadDistricts(); }
            catch (Exception) { }

            try { reportOrder1.LoadDistricts(); }
            catch (Exception) { }

            // These names are queried on every launch, and the loop below uses them to remove
            // matching entries from chkCustomFields.
            reportField.Add("RecordNumber");
            reportField.Add("ReportName");
            reportField.Add("Address1");
            reportField.Add("RecordSort");
            reportField.Add("Forename");
            reportField.Add("Surname");
            reportField.Add("Title");
            reportField.Add("StreetName");
            reportField.Add("PhoneNumber");

            reportField.Add("Communicant");
            reportField.Add("CommunionAttendance");

            // After this call chkCustomFields holds Field items, and a fixed field can appear
            // among them.
            base.LoadCustomFields(individuals);
            ArrayList arrayFields = new ArrayList();

           // Matches are collected first and removed in a second loop, because removing from Items
           // during this foreach would break its enumeration.
           foreach (Field field in chkCustomFields.Items)
            {
                foreach (string value in reportField)
                {
                    if (value == field.FieldName.ToString())
                        arrayFields.Add(field);
                }
            }

           foreach (Field field in arrayFields)
           {
               chkCustomFields.Items.Remove(field);
           }

            
        }
		
		
		protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Generates report item object from report.
        /// </summary>        
        public override OmegaReportItem ReportItem
        {
            get
            {
                // A new OmegaReportItem wrapping this screen is built on every get.
                OmegaReportItem item = new OmegaReportItem(this);

                return item;
            }
        }
        
        /// <summary>
        /// Add the report to the selection list and pass it to the report
        /// writer to generate the report.
        /// </summary>
        protected override void LaunchReport()
        {
            // These settings must be set before QueryData runs: inactive records are always
            // excluded, and non-members are included only when the box is checked.
            individuals.KeepHiddenFields = true;

            individuals.ShowInactive = false;

            individuals.ShowNonMembers = chkNonMembers.Checked;

            string district = districtFilter1.District;

            string districtFrom = districtFilter1.DistrictFrom;
            string districtTo = districtFilter1.DistrictTo;

            string filterSelected = "";

            List<Field> fieldList = new List<Field>();

            // Field order is the fixed fields, then the checked custom fields, then the district
            // column, named "D" plus the selected district.
            foreach (string value in reportField)
                fieldList.Add(individuals.FieldByName(value));

            foreach (object obj in chkCustomFields.CheckedItems)
            {
                Field field = (Field)obj;
                fieldList.Add(field);
            }

            fieldList.Add(individuals.FieldByName("D" + district));

            DataSet data = individuals.QueryData(fieldList);

            DataTable table = data.Tables["Records"];



            // Any row whose Communicant text is not exactly "True", including an empty value, is
            // removed. The count-- stops a row being skipped when the rows shift down: if row 1 of
            // 3 is removed, count returns to 0 and then 1, which is now the former row 2.
            for (int count = 0; count < table.Rows.Count; count++)
            {
                if (table.Rows[count]["Communicant"].ToString() != "True")
                {
                    table.Rows.Remove(table.Rows[count]);
                    count--;
                }
            }

            // The column is typed DateTime and stays empty for records with no tblCommunion row.
            DataColumn column = new DataColumn("LastCommunion",System.Type.GetType("System.DateTime"));
            table.Columns.Add(column);

            // One grouped query returns the latest comm_date per record_id. The loop below finds
            // each record's date through a RowFilter instead of running one query per row.
            DataTable tblDate = DataManager.Query("SELECT MAX(comm_date) AS comm_date, record_id FROM tblCommunion GROUP BY record_id");

            for (int count = 0; count < table.Rows.Count; count++)
            {
                string recordNumber = table.Rows[count]["RecordNumber"].ToString();

                // RecordNumber is placed unquoted, so the filter compares record_id as a number.
                tblDate.DefaultView.RowFilter = "record_id =" + recordNumber;
                if (tblDate.DefaultView.Count > 0)
                    table.Rows[count]["LastCommunion"] = tblDate.DefaultView[0]["comm_date"];
            }

            // Only the view is filtered, so rows outside the range stay in the table. With
            // district column D3, from 1 and to 4, the filter reads D3 >= 1 AND D3 <= 4.
            table.DefaultView.RowFilter = "D" + district + " >= " + districtFrom + " AND D" + district + " <= " + districtTo;

            reportOrder1.NameField = "RecordSort";
            // Order() returns a key that the switch maps to column names. An unknown key falls
            // back to RecordSort, and the district keys sort by the district column first.
            string order = reportOrder1.Order();

            switch (order)
            {
                case "Address":
                    order = "StreetName";
                    break;
                case "Surname":
                    order = "RecordSort";
                    break;
                case "District_Surname":
                    order = "D" + district + ", RecordSort";
                    break;
                case "District_Address":
                    order = order = "D" + district + ", StreetName";
                    break;
                default:
                    order = "RecordSort";
                    break;
            }

            //  Apply sort order
            table.DefaultView.Sort = order;

            filterSelected = districtFilter1.DistrictName + " District " + districtFrom + " to " + districtTo;

            data = GenerationSettings.FlattenData(data);

            OmegaReportTemplate template = new OmegaReportTemplate("Communicant List", "Records", "");

            // The district column is added after the fixed columns, bound to the same "D" plus
            // district name used in the query.
            template.AddColumn("Records", "Surname", "Surname", 100, new System.Drawing.Font("Arial", 9.25f));
            template.AddColumn("Records", "Address1", "Address", 175, new System.Drawing.Font("Arial", 9.25f));
            template.AddColumn("Records", "Title", "Title", 35, new System.Drawing.Font("Arial", 9.25f));
            template.AddColumn("Records", "Forename", "Forename", 90, new System.Drawing.Font("Arial", 9.25f));
            template.AddColumn("Records", "CommunionAttendance", "Attendance", 105, new System.Drawing.Font("Courier", 9.25f));
            template.AddColumn("Records", "LastCommunion", "Last Communion", 100, new System.Drawing.Font("Arial", 9.25f));
           
            template.AddColumn("Records", "D" + district, "District", 60, new System.Drawing.Font("Arial", 9.25f));
           
             // Each checked custom field adds a 100-wide column headed by its own field name.
             foreach (object obj in chkCustomFields.CheckedItems)

             {

                 Field field = (Field)obj;

                 template.AddColumn("Records", field.FieldName, field.FieldName, 100, new System.Drawing.Font("Arial", 9.25f));

             }

             // Portrait A4 is set only when at least one custom column is added.
             if (chkCustomFields.CheckedItems.Count > 0) template.ReportPages[0].AspectRatio = Renlabex.Reports.Layout.Configuration.AspectRatio.PortraitA4;
            
             template.ReportPages[0].ReportData = data;



             // Address1 and Surname are registered for SuppressIfNoChange keyed on record_family.
             template.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("Address1", "record_family"));
             template.list.SupressFieldsIfNoChange.Add(new Renlabex.Reports.Layout.Objects.List.SuppressIfNoChange("Surname", "record_family"));


            Renlabex.Reports.Layout.PrintPreviewDialog preview = new Renlabex.Reports.Layout.PrintPreviewDialog();

            //  Assign the report document instance to the preview dialog
            //  that has been created from the subclassed report
            preview.Document = template;

            //  Show the preview dialog
            preview.ShowDialog();

            // The base LaunchReport is called only after the preview dialog has been shown.
            base.LaunchReport();           
        }
    }
}
