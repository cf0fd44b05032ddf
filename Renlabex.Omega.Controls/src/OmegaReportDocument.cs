using System;
using System.Drawing;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Configuration;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Omega.Core;


namespace Renlabex.Omega.Controls
{
    /// <summary>
    /// A report document that is custom to the Omega System
    /// </summary>
    public class OmegaReportDocument : ReportDocument
    {
        /// <summary>
        /// The header labels are replaced in SetupReportTemplate. The properties below always write
        /// to the current objects, so they must run after it.
        /// </summary>
        LabelObject titleObject;
        LabelObject subHeadingObject;
        LabelObject filterInfoObject;
        private string title = "";
        private string subHeading = "";
        private string filterText = "";

        LineObject line1;
      
        LabelObject date;
        PageNumberObject pageNumber;

        /// <summary>
        /// Generates a report document
        /// </summary>
        public OmegaReportDocument()
        {
            titleObject = new LabelObject();
            subHeadingObject = new LabelObject();
            filterInfoObject = new LabelObject();
            
            // Add a new Report Page
            ReportPages.Add(new ReportPage());

            // The header is built on the first page only. Every setter below assumes
            // ReportPages[0] exists and line1 is set.
            SetupReportTemplate(ReportPages[0]);
            
        }

  
        /// <summary>
        /// This is write-only. It moves the title, subheading, filter and rule to the given X, but
        /// not the page number or date. The rule keeps its right end 60 from the page edge. For
        /// example, with a page width of 800 and a value of 40, the width is 700 and the rule ends
        /// at 740.
        /// </summary>
        public float LeftMargin
        {          
            set
            {
                titleObject.X = value;

                subHeadingObject.X = value;
                
                filterInfoObject.X = value;

                line1.X = value;
                line1.Width = ReportPages[0].PageSize.Width - value - 60;                
            }
        }
        
        public string Title {
            get { return title; }
            set 
            { 
                title = value;
                titleObject.Text = title;
            }
        }

        public string SubHeading
        {
            get { return subHeading; }
            set
            {
                // The label first shows the "RegTo" setting, but this getter returns "" until the
                // property is set.
                subHeading = value;
                subHeadingObject.Text = subHeading;
            }
        }

        public string FilterText
        {
            get { return filterText; }
            // Any assignment, even an empty string, shows the filter row. The filter label spans Y
            // 120 to 140, so the rule moves from 110 to 140 and the detail band starts at 140.
            set
            {
                filterText = value;
                filterInfoObject.Text = filterText;
                line1.Y = filterInfoObject.Y + filterInfoObject.Height;
                ReportPages[0].Detail.Y = 140;
                filterInfoObject.Visible = true;
            }
        }

        /// <summary>
        /// Builds the header: title at Y 60, subheading at 95, rule at 110, a hidden filter row at
        /// 120, and page number and date at X 625. The rule width uses ReportPages[0] whatever page
        /// is passed.
        /// </summary>
        public void SetupReportTemplate(ReportPage page)
        {
            titleObject = new LabelObject();
            titleObject.Text = title;
            titleObject.X = 57;
            titleObject.Y = 60;
            titleObject.Height = 50;
            titleObject.Width = 500;
            titleObject.FontSize = 20;
            titleObject.FontFamily = "Arial";
            titleObject.FontStyle = FontStyle.Bold;
           
            page.PageHeader.Objects.Add(titleObject);
                       
            subHeadingObject = new LabelObject();
            // The subheading is filled from the "RegTo" database setting, not from the subHeading
            // field.
            subHeadingObject.Text = SettingManager.ReturnDbSetting("RegTo", "").ToString();
            subHeadingObject.X = 60;
            subHeadingObject.Y = 95;
            subHeadingObject.Width = 500;
            subHeadingObject.Height = 30;
            subHeadingObject.FontFamily = "Arial";
            subHeadingObject.FontStyle = FontStyle.Bold;
            subHeadingObject.FontSize = 13;
                       
            page.PageHeader.Objects.Add(subHeadingObject);


            filterInfoObject = new LabelObject();
            filterInfoObject.Text = filterText;
            filterInfoObject.X = 61;
            filterInfoObject.Y = 120;
            filterInfoObject.Width = 500;
            filterInfoObject.Height = 20;
            filterInfoObject.FontFamily = "Arial";
            filterInfoObject.Visible = false;
            filterInfoObject.FontStyle = FontStyle.Regular;
            page.PageHeader.Objects.Add(filterInfoObject);


            line1 = new LineObject();
            line1.X = 60;
            // Subtracting 120 leaves a 60 margin on each side, matching X = 60.
            line1.Width = ReportPages[0].PageSize.Width - 120;
            line1.Height = 0;
            line1.Y = 110;
            page.PageHeader.Objects.Add(line1);


            pageNumber = new PageNumberObject();
            pageNumber.X = 625;
            pageNumber.Y = 60;
            pageNumber.Width = 500;
            pageNumber.Height = 30;
            pageNumber.FontFamily = "Arial";
           
            page.PageHeader.Objects.Add(pageNumber);

            date = new LabelObject();
            // The date is fixed when the template is built, not when the report is printed.
            date.Text = "Printed: " + System.DateTime.Now.ToLongDateString();
            date.X = 625;
            date.Y = 80;
            date.Width = 500;
            date.Height = 30;
            date.FontFamily = "Arial";
            page.PageHeader.Objects.Add(date);
        }

        /// <summary>
        /// Add a column to be displayed on the report. The data binding is automatic and easy.
        /// </summary>
        /// <param name="tableName">Name of the table in the database to pull the data from</param>
        /// <param name="fieldName">Name of the field in the database to pull the data from</param>
        /// <param name="description">Title of the column</param>
        /// <param name="width">Width of the column on the report</param>
        /// <param name="font">Font used for the text in the column</param>
        /// <param name="list">The reports table to add the column to</param>
        public void AddColumn(string tableName, string fieldName, string description, float width, Font font, ListObject list)
        {
            // The header text is always bold. Only the family name and size are taken from the
            // font, so font must not be null.
            Column column = new Column(list);
            column.Text = description;
            column.FieldName = fieldName;
            column.TableName = tableName;
            column.ColumnWidth = width;
            column.FontStyle = FontStyle.Bold;
            column.FontFamily = font.FontFamily.Name;
            column.FontSize = font.Size;
            list.AddColumn(column);
        }

        
        /// <summary>
        /// Sets the landscape property of the report
        /// </summary>
        public bool Landscape
        {
            set
            {
                // Only true has an effect. False never switches the page back to portrait.
                if (value == true)
                    ReportPages[0].AspectRatio = AspectRatio.Landscape;
            }
        }

    }
}
