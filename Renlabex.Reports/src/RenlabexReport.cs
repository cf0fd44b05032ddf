using System;
using System.Collections.Generic;
using Renlabex.Reports.Output.Csv;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Output.Layout;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.IO;
using Renlabex.Reports.Output.Labels;
using System.Windows.Forms;
using Renlabex.Reports.Data;
using Renlabex.Controls;
using System.Data;
using Renlabex.Reports.Layout;
using Renlabex.Reports.Exceptions;
using Renlabex.Reports.Generation.Filters;

namespace Renlabex.Reports {
    [Serializable]
    public class RenlabexReport {

        LabelsOutputSettings labelsOutputSettings;

        GenerationSettings generationSettings = new GenerationSettings();
        LayoutOutputSettings layoutOutputSettings;
        CsvOutputSettings csvOutputSettings;

        string lastOutputType = "Export";
        string reportName = "";
        string categoryName = "General";

        public RenlabexReport() {
            csvOutputSettings = new CsvOutputSettings();
            layoutOutputSettings = new LayoutOutputSettings(this);
            labelsOutputSettings = new LabelsOutputSettings();
        }

        public LabelsOutputSettings LabelsOutputSettings {
            get { return labelsOutputSettings; }
            set { labelsOutputSettings = value; }
        }
        
        public GenerationSettings GenerationSettings {
            get { return generationSettings; }
            set { generationSettings = value; }
        }
        
        public CsvOutputSettings CsvOutputSettings {
            get { return csvOutputSettings; }
            set { csvOutputSettings = value; }
        }
        
        public LayoutOutputSettings LayoutOutputSettings {
            get { return layoutOutputSettings; }
            set { layoutOutputSettings = value; }
        }
        
        public string LastOutputType {
            get { return lastOutputType; }
            set { lastOutputType = value; }
        }
        
        public string ReportName {
            get { return reportName; }
            set { reportName = value; }
        }
        
        public string CategoryName {
            get { return categoryName; }
            set { categoryName = value; }
        }

        /// <summary>
        /// Loads the serialized version of a report template from disk.
        /// </summary>
        /// <param name="filename">The file to load the report template from.</param>
        /// <returns>A complete RenlabexReport.</returns>
        public static RenlabexReport OpenFromFile(string filename) {
            RenlabexReport report = new RenlabexReport();
            FileStream ts = new FileStream(filename, FileMode.Open);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SettingsBinder();
            report = (RenlabexReport)bf.Deserialize(ts);
            ts.Close();
            // Initialize the right bits...
            report.generationSettings.AfterDeserialize();
            return report;
        }

        /// <summary>
        /// Loads the serialized form of a report template from a byte array.
        /// </summary>
        /// <param name="bytes">A byte array containing the serialized report template.</param>
        /// <returns>A complete RenlabexReport.</returns>
        public static RenlabexReport FromByteArray(byte[] bytes) {
            Debug.Assert(bytes != null);
            Debug.Assert(bytes.Length > 0);
            if (bytes == null) throw new ReportLoadException();
            if (bytes.Length < 0) throw new ReportLoadException();
            RenlabexReport report = new RenlabexReport();
            MemoryStream mem = new MemoryStream(bytes);
            try {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SettingsBinder();
                report = (RenlabexReport)bf.Deserialize(mem);
            } catch (SerializationException) {
                throw new ReportLoadException();
            } finally {
                mem.Close();
            }
            report.AfterDeserialize();
            return report;
        }

        internal void AfterDeserialize() {
            if(csvOutputSettings == null) {
                csvOutputSettings = new CsvOutputSettings();
            }
            // Initialize the right bits...
            generationSettings.AfterDeserialize();
        }

        public void SaveToFile(string filename) {
            generationSettings.SynchronizeToSettings();
            // Ensure the whole directory path exists
            if(!Directory.Exists(Path.GetDirectoryName(filename)))
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
            FileStream ts = new FileStream(filename, FileMode.Create);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ts, this);
            ts.Close();
        }

        /// <summary>
        /// Builds a serialized version of the report definition as a byte array.
        /// </summary>
        public byte[] ReportSettings {
            get {
                generationSettings.SynchronizeToSettings();
                MemoryStream mem = new MemoryStream();
                BinaryFormatter binFmt = new BinaryFormatter();
                binFmt.Serialize(mem, this);
                byte[] returnBytes = mem.ToArray();
                mem.Close();
                return returnBytes;
            }
        }

        /// <summary>
        /// Performs any type of generation requested, using the last output type set.
        /// </summary>
        public void Launch() {
            // Make sure there is an output type listed...
            if (lastOutputType != "") {
                switch (lastOutputType) {
                    case "Listing":
                        // Launch the Layout output type...
                        LayoutOutputSettings.LaunchLayout();
                        break;
                    case "Labels":
                        if (LabelsOutputSettings.AlwaysRedisplayDialog) {
                            LabelOutputSettingsDialog labelsDesigner = new LabelOutputSettingsDialog(this);
                            LabelsOutputSettings.CurrentDataSelection = generationSettings.DataSelection;
                            labelsDesigner.OutputSettings = LabelsOutputSettings;
                            labelsDesigner.ShowDialog();
                            LabelsOutputSettings = labelsDesigner.OutputSettings;
                        }
                        List<string> fields = labelsOutputSettings.FieldsRequired;
                        List<Field> generationFields = new List<Field>();
                        foreach (string s in fields) {
                            generationFields.Add(generationSettings.DataSelection.FieldByName(s));
                        }
                        DataSet dataSet = generationSettings.GenerateData(generationFields);
                        dataSet.Tables[0].TableName = "Labels";
                        // Check the label sheet is valid, otherwise report the problem and stop
                        try {
                            LabelSheet labelSheet = LabelSheet.LabelSheetProvider.ReturnSheet(labelsOutputSettings.LabelSheetValue);
                            labelsOutputSettings.LabelSheet = labelSheet;
                        } catch (LabelSheetInvalidException) {
                            Prompt.Error("Sorry, your label currently has no label sheet associated with it. Please add or select a label sheet in the label designer and try again.", "No label sheet selected.");
                            return;
                        }
                        ReportDocument report = labelsOutputSettings.CreateReport();
                        report.ReportPages[0].ReportData = dataSet;
                        Renlabex.Reports.Layout.PrintPreviewDialog ppd = new Renlabex.Reports.Layout.PrintPreviewDialog();
                        ppd.Document = report;
                        ppd.ShowDialog();
                        break;
                    case "Export":
                        if (csvOutputSettings.AlwaysRedisplayDialog) {
                            CsvOutputSettingsDialog dlog = new CsvOutputSettingsDialog(this);
                            dlog.CsvOutputSettings = CsvOutputSettings;
                            dlog.ShowDialog();
                            CsvOutputSettings = dlog.CsvOutputSettings;
                        }

                        // Now build up the list of fields required by the CSV export..
                        List<Field> exportFields = new List<Field>();
                        foreach (string s in csvOutputSettings.FieldNames) {
                            exportFields.Add(generationSettings.DataSelection.FieldByName(s));
                        }
                        // Now, get the actual data ready...
                        DataSet data = GenerationSettings.GenerateData(exportFields);
                        CsvExport export = new CsvExport();
                        if (csvOutputSettings.ExportInsteadOfOpen) {
                            // Select where the export file should go...
                            SaveFileDialog sfd = new SaveFileDialog();
                            sfd.Title = "Choose export filename";
                            sfd.Filter = "CSV Data Files (*.csv)|*.csv";
                            sfd.OverwritePrompt = true;
                            if (sfd.ShowDialog() == DialogResult.OK) {
                                // The file could currently be open. Make sure we're not going to cause
                                // any problems when we try to overwrite/create the file...
                                if (File.Exists(sfd.FileName)) {
                                    try {
                                        // If this works, we should be fine to proceed...
                                        File.Delete(sfd.FileName);
                                    } catch (IOException) {
                                        // Don't attempt the export...
                                        Prompt.Error("Sorry, the output file could not be overwritten. Perhaps it is currently open in another application. Close this application and try again.", "Export Failed");
                                        return;
                                    } catch (UnauthorizedAccessException) {
                                        // Don't attempt the export...
                                        Prompt.Error("Sorry, you do not appear to have permission to write to this file. Try choosing a different file name and/or folder and try again.", "Export Failed");
                                        return;
                                    }
                                }
                                export.FilePath = sfd.FileName;
                                export.Export(data);
                                Prompt.Information("Your export file has been created successfully.", "Export Complete");
                            }
                        } else {
                            // Open up the export...
                            export.Export(data);
                            Process.Start(export.FilePath);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Admits only the types that a saved report, its filters and its label settings hold, so
        /// that no other object is built from the saved bytes: the report's own settings classes,
        /// any data selection or field (the modules add their own), the income criteria of the
        /// modules' custom fields, and the lists and dictionaries of these.
        /// </summary>
        internal sealed class SettingsBinder : SerializationBinder {
            static readonly Type[] types = {
                typeof(RenlabexReport), typeof(GenerationSettings), typeof(FilterListSettings), typeof(FilterItemSettings),
                typeof(FilterGroupSettings), typeof(IFilter), typeof(Renlabex.Reports.Generation.Sorts.SortListSettings),
                typeof(Renlabex.Reports.Generation.Sorts.SortInformation), typeof(LayoutOutputSettings), typeof(GroupControlSettings),
                typeof(ListedField), typeof(CsvOutputSettings), typeof(LabelsOutputSettings), typeof(LabelSheet), typeof(LabelRow),
                typeof(LabelItem), typeof(LabelItemText), typeof(LabelItemField), typeof(System.Drawing.FontStyle), typeof(string),
                typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>) };
            // A field's type is kept as a UnitySerializationHolder; the dictionaries keep their comparer.
            static readonly string[] names = {
                "System.UnitySerializationHolder", "System.Collections.Generic.GenericEqualityComparer`1",
                "Renlabex.Omega.Controls.SelectedIncomeCriteria", "Renlabex.Omega.Controls.DateRangeValues" };

            public override Type BindToType(string assemblyName, string typeName) {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !Admitted(type))
                    throw new SerializationException("Unexpected type in saved report settings: " + typeName);
                return type;
            }

            static bool Admitted(Type type) {
                if (type.IsConstructedGenericType)
                    return Admitted(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), Admitted);
                return Array.IndexOf(types, type) >= 0 || Array.IndexOf(names, type.FullName) >= 0
                    || typeof(DataSelection).IsAssignableFrom(type) || typeof(Field).IsAssignableFrom(type);
            }
        }
    }
}
