using System;
using System.Collections.Generic;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Layout.Objects;
using Renlabex.Reports.Layout.Configuration;
using Renlabex.Reports.Layout.Objects.List;
using Renlabex.Reports.Layout.PrintControl;
using System.Drawing;
using Renlabex.Reports.Generation;
using System.Data;

namespace Renlabex.Reports.Output.Layout
{
    /// <summary>
    /// Only report, titles, orientation and group settings persist. page, fields and bodySection
    /// are NonSerialized because LaunchLayout rebuilds them on every run.
    /// </summary>
    [Serializable]
    public class LayoutOutputSettings
    {
        private RenlabexReport report;
        [NonSerialized]
        private ReportPage page;
        [NonSerialized]
        private List<Field> fields;
        private string title = "";
        private string subTitle = "";
        private bool printLandscape = false;
        private GroupControlSettings groupControlSettings = null;
        [NonSerialized]
        private SectionObject bodySection = null;

        public LayoutOutputSettings(RenlabexReport report) 
        {
            this.report = report;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string SubTitle
        {
            get { return subTitle; }
            set { subTitle = value; }
        }

        public bool PrintLandscape
        {
            get { return printLandscape; }
            set { printLandscape = value; }
        }

        public GroupControlSettings GroupControlSettings
        {
            get { return groupControlSettings; }
            set { groupControlSettings = value; }
        }

        /// <summary>
        /// Builds a one-page ReportDocument and shows it in a print preview. BuildReportOutput must
        /// run before GenerateData, because it fills the fields list that drives the data
        /// selection.
        /// </summary>
        public void LaunchLayout()
        {
            Renlabex.Reports.Layout.ReportPrinter.ShowBounds = false;
            ReportDocument reportDocument = new ReportDocument();
            page = new ReportPage();

            // Configure page.
            if (printLandscape) page.AspectRatio = AspectRatio.Landscape;
            else page.AspectRatio = AspectRatio.Portrait;

            // Current container for new objects. Each group level replaces it, so deeper levels
            // nest inside the previous group.
            bodySection = page.Detail;

            #region Build page heading
            // Report Title
            LabelObject labelObject = new LabelObject();
            // Header rows: title at Y 50, subtitle at 80, date at 80 and a rule at 95. Detail
            // begins at 100, just below the rule.
            labelObject.X = 60;
            labelObject.Y = 50;
            labelObject.Width = 500;
            labelObject.FontSize = 16;
            labelObject.Text = title;
            page.PageHeader.Objects.Add(labelObject);

            // Report Sub Title
            labelObject = new LabelObject();
            labelObject.X = 60;
            labelObject.Y = 80;
            labelObject.Width = 400;
            labelObject.FontSize = 9;
            labelObject.Text = subTitle;
            page.PageHeader.Objects.Add(labelObject);

            // Add the page number
            PageNumberObject pageNumberObject = new PageNumberObject();
            pageNumberObject.X = 570;
            pageNumberObject.Y = 60;
            page.PageHeader.Objects.Add(pageNumberObject);

            // Printing date 
            LabelObject printedDate = new LabelObject();
            printedDate.X = 570;
            printedDate.Y = 80;
            printedDate.Width = 200;
            printedDate.FontSize = 9;
            // Taken once per preview and formatted with the current culture.
            printedDate.Text = "Printed: " + DateTime.Now;
            page.PageHeader.Objects.Add(printedDate);

            // Add the line under the header
            LineObject lineObject = new LineObject();
            lineObject.X = 60;
            // Leaves a 60-unit margin on each side. A page 800 wide gives a rule from X 60 to 740.
            lineObject.Width = page.PageSize.Width - 120;
            lineObject.Y = 95;
            lineObject.Height = 0;
            page.PageHeader.Objects.Add(lineObject);

            #endregion

            /*
             * Initially go through and build a master list of fields
             * that we are using in this screen so that they can be added to the list
             */

            fields = new List<Field>();

            page.Detail.Y = 100;
            
            // Iterate through the GroupControlSettings and basically 'paint' the page to its output format.
            BuildReportOutput(groupControlSettings);
            
            // Generate the data needed for the report
            DataSet ds = report.GenerationSettings.GenerateData(fields);
            
            // Attach the data
            page.ReportData = ds;
            
            // Attach the page
            reportDocument.ReportPages.Add(page);

            // Show the report.
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            printPreviewDialog.Document = reportDocument;
            printPreviewDialog.ShowDialog();
        }
        
        /// <summary>
        /// Walks the chain of levels. Each level that has a child becomes a group, and the level
        /// without a child emits the list, sums and count. A null chain leaves the detail section
        /// empty.
        /// </summary>
        private void BuildReportOutput(GroupControlSettings settings)
        {
            // Recursively iterate through possible grouping levels and draw each.
        
            if (settings == null) return;

            if (settings.ChildGroupControlSettings != null)
            {
                
                // A level with a child but no group-by field name adds no group. Its child is then
                // built into the same bodySection.
                if (settings.GroupByListedField != null)
                {
                    if (!string.IsNullOrEmpty(settings.GroupByListedField.FieldName))
                    {
                        // Create a group
                        GroupObject group = new GroupObject(page);
                        group.X = 0;
                        // The Y of the heading in a parent group, so that a nested group prints after it.
                        group.Y = 10;
                        // KeepTogether and the 40 top padding apply to each group break.
                        group.TopPadding = 40;
                        Field groupField = report.GenerationSettings.DataSelection.FieldByName(settings.GroupByListedField.FieldName);
                        group.GroupField = groupField.FieldName;
                        group.GroupTable = groupField.TableName;
                        group.KeepTogether = true;
                        bodySection.Objects.Add(group);

                        // Add this to the master list of fields too                    
                        fields.Add(report.GenerationSettings.DataSelection.FieldByName(settings.GroupByListedField.FieldName));

                        // Add a group heading section..
                        SectionObject section = new SectionObject(page, SectionType.General);
                        section.X = 60;
                        section.Y = 10;
                        section.TopPadding = 15;
                        group.Objects.Add(section);

                        // Add the fields
                        float rightPushX = 60;

                        if (settings.GroupHeadingListedFields != null)
                        {
                            foreach (ListedField listedField in settings.GroupHeadingListedFields)
                            {
                                Field tempField = report.GenerationSettings.DataSelection.FieldByName(listedField.FieldName);
                                FieldObject fieldObj = new FieldObject();
                                fieldObj.X = rightPushX;
                                fieldObj.Y = 0;
                                fieldObj.Width = listedField.Width;
                                fieldObj.TableName = tempField.TableName;
                                fieldObj.FieldName = tempField.FieldName;
                                fieldObj.FontSize = 9;
                                section.Objects.Add(fieldObj);
                                rightPushX += listedField.Width;

                                 // Add listing field to master list too.
                                fields.Add(report.GenerationSettings.DataSelection.FieldByName(listedField.FieldName));
                            }
                        }

                        // Push the group as the new body section
                        bodySection = group;
                        
                    }
                }

                // Recurse and repeat for each subgrouping level and we get nice neat sub group sections
                GroupControlSettings childSettings = settings.ChildGroupControlSettings;
                // Recursion depth equals the number of grouping levels.
                BuildReportOutput(childSettings);
            }
            else
            {
                /*
                 * No leftover subgroups, we can add the main body 
                 */

                // Create a list of the listed totals.
                List<string> totals = new List<string>();
                // Totals are matched by field name against each listed field below.
                if (settings.ListedTotalFields != null)
                {
                    foreach (ListedField identifier in settings.ListedTotalFields)
                    {
                        ListedField totalListedField = identifier;
                        totals.Add(totalListedField.FieldName);
                    }
                }

                // Add the ListObject
                ListObject listObject = new ListObject();
                listObject.X = 60;
                listObject.Y = 25;
                listObject.TopPadding = 10;
                listObject.Width = page.PageSize.Width - 120;
                // Page height minus 180. A page 1100 high gives a list 920 high.
                listObject.Height = page.PageSize.Height - 120 - 60;
                bodySection.Objects.Add(listObject);

                // The list is bound to the table of the first listed field. It stays empty when no
                // fields are listed.
                string colsTableName = "";

                // Add a detail section to our group
                SectionObject section = new SectionObject(page, SectionType.General);
                section.X = 50;
                // The list's own Y and padding: a group heading above pushes both down alike, so the
                // totals and count still print after the list has pumped its rows into them.
                section.Y = listObject.Y;
                section.TopPadding = listObject.TopPadding;
                bodySection.Objects.Add(section);

                // Sums are placed at the running column offset so each sits under its column.
                // Widths 120 and 90 put sums at X 60 and 180.
                float rightPush = listObject.X;
                int visibleFields = 0;
                if (settings.ListedFields != null)
                {
                    foreach (ListedField listedField in settings.ListedFields)
                    {
                        visibleFields ++;
                        Field tempField = report.GenerationSettings.DataSelection.FieldByName(listedField.FieldName);
                        if (colsTableName == "") colsTableName = tempField.TableName;
                        
                        // Add a column
                        Column column = new Column(listObject);
                        column.Text = tempField.FieldName;
                        column.FieldName = tempField.FieldName;
                        column.TableName = tempField.TableName;
                        column.ColumnWidth = listedField.Width;
                        column.FontStyle = FontStyle.Bold;
                        column.FontFamily = "Tahoma";
                        column.FontSize = 8.25f;
                        column.NoWrap = false;
                        listObject.AddColumn(column);

                        // Add listing field to master list too.
                        fields.Add(report.GenerationSettings.DataSelection.FieldByName(listedField.FieldName));

                        /*
                         * Process sums for this field if required
                         * 
                         * SUM
                         */
                        if (totals.Contains(listedField.FieldName))
                        {
                            Renlabex.Reports.Layout.Objects.Triggers.SumTrigger sumTrigger = new Renlabex.Reports.Layout.Objects.Triggers.SumTrigger();
                            column.LinkedObject.PrintPump = sumTrigger;
                            sumTrigger.X = rightPush;
                            sumTrigger.Y = 3;
                            // Trimmed by 5 so the sum does not touch the next column.
                            sumTrigger.Width = column.ColumnWidth - 5;
                            sumTrigger.FontStyle = FontStyle.Bold;
                            sumTrigger.FontFamily = "Tahoma";
                            sumTrigger.FontSize = 8.25f;
                            sumTrigger.PositionFixed = true;
                            sumTrigger.Borders.Top = BorderType.Double;
                            sumTrigger.ResetOnPrint = true;
                            section.Objects.Add(sumTrigger);
                        }

                        /*
                         * Process counts if required
                         * only for the first field.
                         * 
                         * COUNT
                         */
                        
                        if (settings.ShowCount & visibleFields == 1)
                        {
                            // Count label and count are added only for the first listed field, and
                            // only when ShowCount is set.
                            LabelObject countLable = new LabelObject();
                            countLable.X = rightPush;
                            countLable.Y = 25;
                            countLable.Text = settings.CountLabel;
                            countLable.Width = 150;    
                            countLable.FontStyle = FontStyle.Bold;
                            countLable.FontFamily = "Tahoma";
                            countLable.FontSize = 8.25f;
                            countLable.PositionFixed = true;
                            section.Objects.Add(countLable);

                            // Add it..
                            Renlabex.Reports.Layout.Objects.Triggers.CountTrigger count = new Renlabex.Reports.Layout.Objects.Triggers.CountTrigger();
                            // The column's own pump may feed its sum, so a hidden label in the row
                            // feeds the count.
                            LabelObject countPump = new LabelObject();
                            countPump.Visible = false;
                            countPump.PrintPump = count;
                            listObject.Rows[0].Add(countPump);
                            count.X = 170;
                            count.Y = 25;
                            count.Width = 100;
                            count.FontStyle = FontStyle.Regular;
                            count.HorizontalAlignment = StringAlignment.Near;
                            count.FontFamily = "Tahoma";
                            count.FontSize = 8.25f;
                            count.PositionFixed = true;
                            count.ResetOnPrint = true;
                            section.Objects.Add(count);
                        }

                        // Push fields across the screen
                        rightPush += column.ColumnWidth;

                    }
                }
                // Set after the loop, once the first field's table is known.
                listObject.TableName = colsTableName;
            }
        }




    }
}
