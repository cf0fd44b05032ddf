using System;
using System.Collections.Generic;

namespace Renlabex.Reports.Output.Labels
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Drawing;

    using Renlabex.Reports.Layout;
    using Renlabex.Reports.Layout.Objects;
    using Renlabex.Reports.Layout.Configuration;
    using Renlabex.Reports.Generation;

    using Renlabex.Reports.Layout.Drawing;
    using Renlabex.Reports.Exceptions;

    /// <summary>
    /// Settings for a Labels report
    /// </summary>
    [Serializable]
    public class LabelsOutputSettings
    {
        #region Public ---

        /// <summary>
        /// Add a row to the output
        /// </summary>
        public LabelsOutputSettings()
        {
            labelRows.Add(new LabelRow());
        }
        #endregion

        #region Current Data Selection ---
        private static Renlabex.Reports.Generation.DataSelection currentDataSelection;
        /// <summary>
        /// The current DataSelection object - for use by custom rows.
        /// </summary>
        public static Renlabex.Reports.Generation.DataSelection CurrentDataSelection
        {
            get { return currentDataSelection; }
            set { currentDataSelection = value; }
        }
        #endregion

        #region Label Sheet Value
        private object labelSheetValue;
        /// <summary>
        /// A generic value stored in the save file for use by the designer.
        /// </summary>
        public object LabelSheetValue
        {
            get { return labelSheetValue; }
            set { labelSheetValue = value; }
        }
        #endregion

        #region Label Sheet
        private LabelSheet labelSheet = new LabelSheet();

        /// <summary>
        /// Layout info about the sheet to output on
        /// </summary>
        public LabelSheet LabelSheet
        {
            get { return labelSheet; }
            set { labelSheet = value; }
        }
        #endregion

        #region LabelRows
        private System.Collections.Generic.List<LabelRow> labelRows = new System.Collections.Generic.List<LabelRow>();
        /// <summary>
        /// A collection of LabelRow() to output across labels
        /// </summary>
        public System.Collections.Generic.List<LabelRow> LabelRows
        {
            get
            {
                return labelRows;
            }
        }
        #endregion

        #region FieldsRequired
        /// <summary>
        /// Gets a list of the fields required by the rows
        /// </summary>
        public List<string> FieldsRequired
        {
            get
            {
                List<string> fields = new List<string>();
                // loop through each row
                foreach(LabelRow row in labelRows)
                {
                    // loop through each item in that row
                    foreach(LabelItem item in row.LabelItems)
                    {
                        // could be a field
                        if(item is LabelItemField)
                        {
                            LabelItemField field = (LabelItemField)item;
                            // add the field name
                            fields.Add(field.FieldName);
                        }
                    }
                }
                return fields;
            }
        }
        #endregion

        #region CreateReport
        /// <summary>
        /// Makes a new report containing the labels described by LabelRows
        /// </summary>
        /// <returns></returns>
        public ReportDocument CreateReport()
        {
            ReportDocument document = new ReportDocument();
            ReportPage page = new ReportPage();
            // set the page up
            page.PageSize = new PageSize(
                ToolKit.MillimetresToHundredsOfAnInch(labelSheet.PageWidth),
                ToolKit.MillimetresToHundredsOfAnInch(labelSheet.PageHeight)
                );
            page.PageMargins = new PageMargins(
                ToolKit.MillimetresToHundredsOfAnInch(labelSheet.LeftMargin),
                ToolKit.MillimetresToHundredsOfAnInch(labelSheet.TopMargin),
                0, 0);
            if (page.PageSize.Width <= 0 || page.PageSize.Height <= 0)
            {
                throw new Renlabex.Reports.Exceptions.ReportDrawingException();
            }
            // add the page
            document.ReportPages.Add(page);
            // create a grid to house out labels
            LabelGrid grid = new LabelGrid();
            // the size of the grid must be rows by columns

            grid.Columns = labelSheet.Columns;
            grid.Rows = labelSheet.Rows;
            grid.TableName = "Labels";
            grid.Size = new SizeF(
                ToolKit.MillimetresToHundredsOfAnInch(labelSheet.LabelWidth),
                ToolKit.MillimetresToHundredsOfAnInch(labelSheet.LabelHeight));
            grid.HorizontalMargin = ToolKit.MillimetresToHundredsOfAnInch(labelSheet.HorizontalSpacing);
            grid.VerticalMargin = ToolKit.MillimetresToHundredsOfAnInch(labelSheet.VerticalSpacing);

            LabelLayoutObject layoutLabel = new LabelLayoutObject(page, SectionType.General);

            layoutLabel.DataProvider = grid;
            layoutLabel.Width = grid.Size.Width;
            layoutLabel.Height = grid.Size.Height;

            // add a line on the detail section above the grid
            float spacing = 0;

            LineObject spacer = new LineObject();
            spacer.X = grid.X;
            spacer.Y = spacing;
            spacer.Width = 300f;
            page.Detail.Objects.Add(spacer);
            
            // setup the output rows list for the grid
            layoutLabel.Settings = this;

            // add the grid to the output rows (it's a seperate object)
            grid.LayoutObject = layoutLabel;

            // no page header or footer height
            page.PageHeader.Height = 0;
            page.PageFooter.Height = 0;
            // overhaul the detail section
            page.Detail.X = 0;
            page.Detail.Y = 0;

            // add the grid
            page.Detail.Objects.Add(grid);

            return document;
        }
        #endregion

        #region AlwaysRedisplayDialog
        private bool alwaysRedisplayDialog = false;
        /// <summary>
        /// Should the output item settings be displayed every time the
        /// report is output?
        /// </summary>
        public bool AlwaysRedisplayDialog
        {
            get { return alwaysRedisplayDialog; }
            set { alwaysRedisplayDialog = value; }
        }
        #endregion

        #region Load/Save stuff
        /// <summary>
        /// Returns a byte array with all of the items required to serialize this
        /// object.
        /// </summary>
        /// <returns></returns>
        public Byte[] SerializedSettings()
        {
            MemoryStream mem = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(mem, this);
            Byte[] bytes = mem.ToArray();
            mem.Close();
            return bytes;
        }

        /// <summary>
        /// Constructs an LabelsOutputSettings from serialized settings
        /// </summary>
        /// <param name="settings">byte array containing binary bytes for a LabelsOutputSettings</param>
        /// <returns></returns>
        public static LabelsOutputSettings FromSerializedString(object settings)
        {
            System.Diagnostics.Debug.Assert(settings != null, "settings != null");

            Byte[] settingsBytes = (Byte[])settings;

            System.Diagnostics.Debug.Assert(settingsBytes != null, "bytes != null");

            System.Diagnostics.Debug.Assert(settingsBytes.Length > 0, "bytes.Length > 0");

            if (settingsBytes == null)
                throw new ReportLoadException();
            if (settingsBytes.Length < 0)
                throw new ReportLoadException();
            RenlabexReport report = new RenlabexReport();
            MemoryStream mem = new MemoryStream(settingsBytes);
            LabelsOutputSettings los;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new RenlabexReport.SettingsBinder();
                los = (LabelsOutputSettings)bf.Deserialize(mem);
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                throw new ReportLoadException();
            }
            finally
            {
                mem.Close();
            }
            return los;
        }
        #endregion
    }
}
