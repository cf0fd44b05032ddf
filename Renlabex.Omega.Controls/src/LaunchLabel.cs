/*
 * Base dialog for label reports. Subclasses supply the label name, default settings, data and
 * report through protected members. The form keeps the chosen LabelsOutputSettings in
 * tblLabelTemplates, keyed by label name. On load the stored row is read and deserialized; if no
 * row exists or it cannot be loaded, the defaults are used and saved. Layout opens a settings
 * dialog for the report, Reset deletes the stored row and restores the defaults in memory, and OK
 * saves the current settings and then launches the report with Labels as its output type.
 */
using Renlabex.Omega.Core;
using Renlabex.Reports;
using Renlabex.Reports.Exceptions;
using Renlabex.Reports.Output.Labels;
using System;
using System.Data;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Form for configuring and launching label reports.
    /// </summary>
    public class LaunchLabel : OmegaBaseForm
    {
        /// <summary>
        /// InitializeComponent places these four buttons in the inherited pnlButtonBar. OK, Layout
        /// and Reset have Click handlers here, while Close relies on DialogResult.Cancel to close
        /// the form.
        /// </summary>
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdLayout;
        private System.Windows.Forms.Button cmdReset;
        /// <summary>
        /// Holds the settings for the current label. GetLabelSettings fills it during OnLoad, Reset
        /// replaces it, and SaveSettings writes it back when OK is pressed.
        /// </summary>
        private LabelsOutputSettings settings;

        /// <summary>
        /// Releases the unmanaged resources and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to
        /// release only unmanaged resources.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdLayout = new System.Windows.Forms.Button();
            this.cmdReset = new System.Windows.Forms.Button();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Icon = global::Renlabex.Omega.Controls.Properties.Resources.table_24_shadow;
            this.screenPanel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.screenPanel1.ScreenName = "Label: ";
            this.screenPanel1.Size = new System.Drawing.Size(416, 191);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdReset);
            this.pnlButtonBar.Controls.Add(this.cmdLayout);
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Size = new System.Drawing.Size(416, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Controls.Properties.Resources.delete_plain_16;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(307, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(97, 28);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Image = global::Renlabex.Omega.Controls.Properties.Resources.check_plain_16;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(201, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 28);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdLayout
            // 
            this.cmdLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdLayout.Image = global::Renlabex.Omega.Controls.Properties.Resources.table_16_plain;
            this.cmdLayout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLayout.Location = new System.Drawing.Point(12, 10);
            this.cmdLayout.Name = "cmdLayout";
            this.cmdLayout.Size = new System.Drawing.Size(146, 28);
            this.cmdLayout.TabIndex = 4;
            this.cmdLayout.Text = "Configure &Layout";
            this.cmdLayout.UseVisualStyleBackColor = true;
            this.cmdLayout.Click += new System.EventHandler(this.cmdLayout_Click);
            // 
            // cmdReset
            // 
            this.cmdReset.Image = global::Renlabex.Omega.Controls.Properties.Resources.recycle_16_plain;
            this.cmdReset.Location = new System.Drawing.Point(164, 10);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(31, 28);
            this.cmdReset.TabIndex = 0;
            this.cmdReset.UseVisualStyleBackColor = true;
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // LaunchLabel
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(416, 241);
            this.Name = "LaunchLabel";
            this.Text = "Label: ";
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Member Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion;

        #region Constructors

        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public LaunchLabel()
        {
            // The designer setup uses screenPanel1 and pnlButtonBar from OmegaBaseForm, and makes
            // cmdOK the AcceptButton and cmdCancel the CancelButton, so Enter and Escape map to
            // them.
            InitializeComponent();

        }

        #endregion;

        #region Overridden Methods

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnLoad( EventArgs e )
        {
            // This runs after subclass constructors, so any labelName they assign is already in
            // place when the stored template is looked up.
            GetLabelSettings();
        }

        #endregion;

        #region Private Methods

        private void GetLabelSettings()
        {
            // With no label name there is no key to look up, so settings is left as it was.
            if ( string.IsNullOrEmpty( labelName ) )
                return;

            object result = DataManager.ReturnValue( "SELECT label_content FROM tblLabelTemplates WHERE label_name = " + DataManager.ReturnValueAsString( labelName, SqlType.String ) );

            if ( result != null )
            {
                try
                {
                    // A ReportLoadException leaves settings unchanged, so a stored row that cannot
                    // be read falls through to the defaults below.
                    settings = LabelsOutputSettings.FromSerializedString( result );
                }
                catch ( ReportLoadException )
                {
                }
            }

            // This covers both a missing row and an unreadable one. Saving the defaults at once
            // replaces the stored row, so the next load finds readable content.
            if ( settings == null )
            {
                settings = DefaultLabelSettings;
                SaveSettings();
            }
        }

        private void SaveSettings()
        {
            System.Diagnostics.Debug.Assert( settings != null, "settings != null" );
            System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( labelName ), "!string.IsNullOrEmpty( labelName )" );

            // Serializing before the DELETE means a failure here leaves the existing row in place.
            // Deleting before inserting keeps this code to one row per label name.
            byte[] data = settings.SerializedSettings();
            DataManager.Execute( "DELETE FROM tblLabelTemplates WHERE label_name = " + DataManager.ReturnValueAsString( labelName, SqlType.String ) );

            Table t = RelationshipManager.Tables[ "tblLabelTemplates" ];
            // NewRecord makes a fresh CurrentRow, and both columns must be set on it before Save
            // writes the record.
            t.NewRecord();
            t.CurrentRow[ "label_name" ] = labelName;
            t.CurrentRow[ "label_content" ] = data;
            t.Save();
        }

        #endregion;

        #region Properties

        /// <summary>
        /// Gets data for the label
        /// </summary>
        protected virtual DataTable LabelData
        {
            // Have to return null (rather that making it abstract) because we have to support
            // the designer.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets/sets the output settings.
        /// </summary>
        protected LabelsOutputSettings Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
            }
        }

        #endregion;

        #region Methods

        /// <summary>
        /// Launches the label report.
        /// </summary>
        protected void Launch()
        {
            if ( string.IsNullOrEmpty( labelName ) )
                return;

            DataTable data = LabelData;
            if ( data == null ) // happens when a label is cancelled
                return;
        }

        /// <summary>
        /// Gets the label report
        /// </summary>
        protected virtual RenlabexReport LabelReport
        {
            // Have to return null (rather that making it abstract) because we have to support
            // the designer.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        protected virtual LabelsOutputSettings DefaultLabelSettings
        {
            get
            {
                return null;
            }
        }

        #endregion;

        #region Event Handlers

        private void cmdLayout_Click( object sender, EventArgs e )
        {
            System.Diagnostics.Debug.Assert( settings != null, "settings != null" );

            LabelOutputSettingsDialog dialog = new LabelOutputSettingsDialog( LabelReport );
            dialog.ShowDialog();
        }

        private void cmdReset_Click( object sender, EventArgs e )
        {
            // Only the stored row is removed here. The defaults placed in settings reach the table
            // when OK next calls SaveSettings, or on the next load if OK is never pressed.
            DataManager.Execute( "DELETE FROM tblLabelTemplates WHERE label_name = " + DataManager.ReturnValueAsString( labelName, SqlType.String ) );
            settings = DefaultLabelSettings;
            Renlabex.Controls.Prompt.Alert( "Your label template has been reset.", "Label Reset" );
        }

        private void cmdOK_Click( object sender, EventArgs e )
        {
            // Settings are stored before the report runs, so they persist even if the launch is
            // cancelled or fails.
            SaveSettings();

            RenlabexReport report = LabelReport;
            // This is set before Launch so that the output type is already in effect when the
            // report runs.
            report.LastOutputType = "Labels";
            try
            {
                // A ReportCancelledException is swallowed, and the form stays open because cmdOK
                // sets no DialogResult.
                report.Launch();
            }
            catch ( ReportCancelledException )
            {
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// This is the key of the tblLabelTemplates row. It stays empty unless a subclass assigns
        /// it, and while it is empty GetLabelSettings and Launch return without doing anything.
        /// </summary>
        protected string labelName = "";
        #endregion
    }
}
