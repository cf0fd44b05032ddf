/*
 * Defines an envelope data selection over tblCRN left-joined to tblRecord and tblName, plus three
 * district number and three district contact fields, and a user control for picking a district and
 * area range. QueryData builds SQL from the chosen fields, optionally overlays data for pending
 * (delayed) records, then marks rows for removal by allocation state and district range and drops
 * them once all checks have run. Settings travel out through SettingsControl, which copies four
 * flags into a new EnvelopeSettings, and back through SynchronizeToSettings. The district filter
 * values are set only through their properties; the settings control shown here does not copy
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Dialogs;
using Renlabex.Omega.Controls;
using Renlabex.Omega.CustomFields;
using Renlabex.Reports.Exceptions;
namespace Renlabex.Omega.DataSelections
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// The settings control is not serialized, so after deserialization it is null until
    /// SettingsControl is read again.
    /// </summary>
    [Serializable]
    class Envelopes : OmegaDataSelection
    {
        [NonSerialized]
        private EnvelopeSettings envelopeSettings;
        /// <summary>
        /// Maps "1"–"3" to their DistrictNumber fields so QueryData can add the one named by
        /// districtNumber; it is serialized, so the keys survive a round trip.
        /// </summary>
        private Dictionary<string, DistrictNumber> districtFields = new Dictionary<string, DistrictNumber>();

        //Settings
        private bool includePending = false;
        private bool showAllocated = false;
        /// <summary>
        /// Parsed with Int32.Parse in QueryData whenever a district is chosen and a row has a
        /// district value, so both bounds must then hold integer text.
        /// </summary>
        private string districtFrom = null;
        private string districtTo = null;
        private bool excludeNoDistrict = false;
        /// <summary>
        /// "0" means no district filtering; an empty string skips the range check and the "D"
        /// column lookup.
        /// </summary>
        private string districtNumber = "";
        private bool showUnallocated = false;
        private bool showBoth = false;

        public Envelopes()
        {
            // declare defaults
            Category = "Finance";
            Description = "Get information on allocated and unallocated envelopes.";
            Title = "Envelopes";
            Image = Renlabex.Omega.Properties.Resources.money_envelope_shadow_32;
            primaryTableName = "tblCRN";
            SecurityCode = @"Finance\Income Recording\View";
            IsDefault = false;
            Priority = 40;

            // Runs Initialize so the field list, joins and hidden fields exist before the
            // selection is used.
            Initialize();
        }

        public override void Initialize()
        {
            base.Initialize();

            LoadFieldsFromTable("tblCRN", "Envelopes");
            LoadFieldsFromTable("tblRecord", "Envelopes");
            LoadFieldsFromTable("tblName", "Envelopes");

            DistrictNumber District1 = new DistrictNumber(1);
            District1.TableName = "Envelopes";
            StandardFields.Add(District1);
            // The key check means a repeated Initialize keeps the first instances in the map while
            // new instances still go into StandardFields.
            if (!districtFields.ContainsKey("1")) 
                districtFields.Add("1", District1); 

            DistrictNumber District2 = new DistrictNumber(2);
            District2.TableName = "Envelopes";
            StandardFields.Add(District2);
            if (!districtFields.ContainsKey("2"))
                districtFields.Add("2", District2); 

            DistrictNumber District3 = new DistrictNumber(3);
            District3.TableName = "Envelopes";
            StandardFields.Add(District3);
            if (!districtFields.ContainsKey("3"))
                districtFields.Add("3", District3); 

            // Contact fields are not put in districtFields, so QueryData never adds them on its
            // own.
            DistrictContact Contact1 = new DistrictContact(1);
            Contact1.TableName = "Envelopes";
            StandardFields.Add(Contact1);

            DistrictContact Contact2 = new DistrictContact(2);
            Contact2.TableName = "Envelopes";
            StandardFields.Add(Contact2);

            DistrictContact Contact3 = new DistrictContact(3);
            Contact3.TableName = "Envelopes";
            StandardFields.Add(Contact3);

            // Both joins go from tblCRN on record_id as LEFT joins, so envelopes without a
            // matching record or name row still appear.
            JoinInformation optionalJoin = new JoinInformation();
            optionalJoin.TableName = "tblRecord";
            optionalJoin.JoinType = "LEFT";
            optionalJoin.ParentTable = "tblCRN";
            optionalJoin.ParentField = "record_id";
            optionalJoin.ChildField = "record_id";
            optionalJoin.Mandatory = true;
            joins.Add(optionalJoin.TableName, optionalJoin);

            optionalJoin = new JoinInformation();
            optionalJoin.TableName = "tblName";
            optionalJoin.JoinType = "LEFT";
            optionalJoin.ParentTable = "tblCRN";
            optionalJoin.ParentField = "record_id";
            optionalJoin.ChildField = "record_id";
            optionalJoin.Mandatory = true;
            joins.Add(optionalJoin.TableName, optionalJoin);

            HiddenFields.Add("tblRecord.record_id");
            HiddenFields.Add("tblRecord.record_type");
            HiddenFields.Add("tblRecord.record_inactive");
            // QueryData reads crn_in_use by column name in the allocation filters.
            HiddenFields.Add("tblCRN.crn_in_use");
            HiddenFields.Add("tblCRN.crn");

            // Takes envelopes with crn_in_use of 1 or 0, or any with a non-zero record_id_delayed;
            // a row with a NULL crn_in_use and no delayed id is left out.
            SystemWhereClause = "(crn_in_use = 1 OR crn_in_use = 0) OR ( record_id_delayed IS NOT NULL and record_id_delayed != 0 )";
        }

        public override List<Field> PreviewFields
        {
            get 
            {                
                List<Field> fields = new List<Field>();
                fields.Add(FieldByName("Envelopes.EnvelopeNumber"));
                fields.Add(FieldByName("Envelopes.Allocated"));
                return fields;
            }
        }

        #region IDataSelection Members
        public bool IncludePending
        {
            get
            {
                return includePending;
            }
            set
            {
                includePending = value;
            }
        }

        public bool ShowAllocated
        {
            get
            {
                return showAllocated;
            }
            set
            {
                showAllocated = value;
            }
        }

        public string DistrictFrom
        {
            get
            {
                return districtFrom;
            }
            set
            {
                districtFrom = value;
            }
        }

        public string DistrictTo
        {
            get
            {
                return districtTo;
            }
            set
            {
                districtTo = value;
            }
        }

        public bool ExcludeNoDistrict
        {
            get
            {
                return excludeNoDistrict;
            }
            set
            {
                excludeNoDistrict = value;
            }
        }

        public string DistrictNumber
        {
            get
            {
                return districtNumber;
            }
            set
            {
                districtNumber = value;
            }
        }

        public bool ShowUnallocated
        {
            get
            {
                return showUnallocated;
            }
            set
            {
                showUnallocated = value;
            }
        }

        public bool ShowBoth
        {
            get
            {
                return showBoth;
            }
            set
            {
                showBoth = value;
            }
        }

        public override System.Windows.Forms.Control SettingsControl
        {
            get
            {
                // Each read builds a new control and replaces the stored one, so
                // SynchronizeToSettings reads whichever control was returned last.
                envelopeSettings = new EnvelopeSettings();

                envelopeSettings.IncludePending = this.includePending;
                envelopeSettings.ShowAllocated = this.showAllocated;
                envelopeSettings.ShowBoth = this.showBoth;
                envelopeSettings.ShowUnallocated = this.showUnallocated;

                return (Control)envelopeSettings;
            }
        }

        public override void SynchronizeToSettings()
        {
            // Does nothing when SettingsControl was never read, keeping the current flags.
            if (envelopeSettings != null)
            {
                
                includePending = envelopeSettings.IncludePending;
                showAllocated = envelopeSettings.ShowAllocated;
                showBoth = envelopeSettings.ShowBoth;
                showUnallocated = envelopeSettings.ShowUnallocated;
            }
        }
        #endregion

        public override DataSet QueryData(List<Field> fields)
        {
            // Adds the chosen district's field to the caller's list in place so the "D" +
            // districtNumber column read below is requested; "0", an empty string or keys other
            // than "1"–"3" add nothing.
            if (districtNumber != "0")
            {
                if (districtFields.ContainsKey(districtNumber))
                {
                    if (!fields.Contains(districtFields[districtNumber]))
                    {
                        fields.Add(districtFields[districtNumber]);
                    }
                }
            }

            DataSet data = new DataSet();
            string sql = ReturnSql(fields);
            DataTable tblEnvelopes = DataManager.Query(sql);
            tblEnvelopes.TableName = "Envelopes";
            
            // Pending rows are tblCRN rows joined through record_id_delayed; each one's record and
            // name values overwrite the columns of the envelope row whose EnvelopeNumber equals
            // its crn.
            if (includePending)
            {
                string safesql = @"SELECT * 
                    FROM ((tblCRN INNER JOIN tblRecord ON tblCRN.record_id_delayed = tblRecord.record_id ) 
                    LEFT JOIN tblName ON tblCRN.record_id_delayed = tblName.record_id )";
                DataTable tblDelayedNumbers = DataManager.Query(safesql);

                List<DataRow> rows = new List<DataRow>();
                
                foreach (DataRow rw in tblDelayedNumbers.Rows)
                {
                    rows.Add(rw);
                }
                
                DataRow row;

                foreach (DataRow rw in rows)
                {
                    row = rw;
                    foreach (DataColumn col in tblEnvelopes.Columns)
                    {
                        // EnvelopeNumber is the match key, so it is never overwritten.
                        if (col.ColumnName == "EnvelopeNumber")
                        {
                            continue;
                        }
                        try
                        {
                            DbField thisField = (DbField)FieldByName(col.ColumnName);

                            // Columns with no field, or whose field throws
                            // FieldNotAvailableException, are skipped.
                            if(thisField == null)
                                continue;

                            if (row.Table.Columns.Contains(thisField.RealFieldName))
                            {
                                // With crn 1005 the filter is "EnvelopeNumber = '1005'", and only
                                // the first matching view row is updated.
                                tblEnvelopes.DefaultView.RowFilter = "EnvelopeNumber = '" + row["crn"].ToString() + "'";
                                if (tblEnvelopes.DefaultView.Count > 0)
                                {
                                    tblEnvelopes.DefaultView[0][col.ColumnName] = row[thisField.RealFieldName];
                                }
                            }
                        }
                        catch (FieldNotAvailableException )
                        { }
                    }
                }
            }

            // Rows are collected first and removed afterwards, since removing from Rows while
            // enumerating it would break the foreach.
            List<DataRow> removeRows = new List<DataRow>();
            
            // ShowAllocated drops rows whose crn_in_use text is "False" and ShowUnallocated drops
            // "True"; with neither set, no row is dropped here.
            if (showAllocated)
            {
                foreach (DataRow rw in tblEnvelopes.Rows)
                {
                    if (rw["crn_in_use"].ToString() == "False")
                    {
                        if (!removeRows.Contains(rw))
                        {
                            removeRows.Add(rw);
                        }
                    }
                }
            }

            if (showUnallocated)
            {
                foreach (DataRow rw in tblEnvelopes.Rows)
                {
                    if (rw["crn_in_use"].ToString() == "True")
                    {
                        if (!removeRows.Contains(rw))
                        {
                            removeRows.Add(rw);
                        }
                    }
                }
            }

            // The district checks below run on the table PostQuery has processed.
            PostQuery(tblEnvelopes, fields);

            foreach (DataRow rw in tblEnvelopes.Rows)
            {
                // This branch adds without a Contains check, so removeRows may hold a row twice;
                // the removal loop catches any exception per row.
                if (excludeNoDistrict)
                {
                    if (!String.IsNullOrEmpty(districtNumber) && districtNumber != "0")
                    {

                        if (rw["D" + districtNumber].ToString() == "")
                        {
                            removeRows.Add(rw);
                        }
                    }
                }

                if (!String.IsNullOrEmpty(districtNumber))
                {
                    // Keeps a row only when districtFrom <= value <= districtTo: with From "10"
                    // and To "20", a value of "25" is removed and "15" kept. An empty value skips
                    // the range check.
                    if (districtNumber != "0" && rw["D" + districtNumber].ToString() != "" )
                    {
                        if (Int32.Parse(rw["D" + districtNumber].ToString()) > Int32.Parse(districtTo) || Int32.Parse(rw["D" + districtNumber].ToString()) < Int32.Parse(districtFrom))
                        {
                            if (!removeRows.Contains(rw))
                            {
                                removeRows.Add(rw);
                            }
                        }

                    }
                }
            }

            foreach (DataRow rw in removeRows)
            {
                try
                {
                    tblEnvelopes.Rows.Remove(rw);
                }
                catch (System.Exception)
                { }
            }

            // The result set holds just this one table, named "Envelopes".
            data.Tables.Add(tblEnvelopes);
            return data;
        }
    }

    /// <summary>
    /// Lets the user pick a district and a from/to area code; choosing a district reloads both
    /// range lists from that district's areas.
    /// </summary>
    public class DistrictSettings : UserControl
    {
        private System.Windows.Forms.ComboBox cmbDistrict;
        private System.Windows.Forms.ComboBox cmbFrom;
        private System.Windows.Forms.ComboBox cmbTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private Renlabex.Controls.IconImages.IdeaImage ideaImage1;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        public DistrictSettings()
        {
            InitializeComponent();

            LoadDistricts();
        }

        public void LoadDistricts()
        {
            if (DesignMode) return;
            // Lists only districts with a positive district_no, ordered by district_id, showing
            // the name and holding the id as the value.
            DataTable dtAreas = DataManager.Query("SELECT district_id, district_name FROM tblDistricts WHERE district_no IS NOT NULL AND district_no > 0 ORDER BY district_id");
            cmbDistrict.ValueMember = "district_id";
            cmbDistrict.DisplayMember = "district_name";
            cmbDistrict.DataSource = dtAreas;
        }

        private void cmbDistrict_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbDistrict.SelectedValue == null) return;

            // Doubling quotes keeps the id inside the SQL string literal, so O'Neil becomes
            // O''Neil.
            string districtId = cmbDistrict.SelectedValue.ToString().Replace("'", "''");

            // From is sorted ascending and To descending, so with codes 1, 2 and 3 From starts on
            // 1 and To on 3. With no areas both lists get the text "-".
            DataTable dtAreas = DataManager.Query("SELECT district_code, district_code FROM tblDistrictAreas WHERE district_id = '" + districtId + "' ORDER BY district_code");
            cmbFrom.DataSource = dtAreas;
            if (dtAreas.Rows.Count > 0)
            {

                cmbFrom.ValueMember = "district_code";
                cmbFrom.DisplayMember = "district_code";
            }
            else
                cmbFrom.Text = "-";

            DataTable dtAreasDesc = DataManager.Query("SELECT district_area_id, district_code FROM tblDistrictAreas WHERE district_id = '" + districtId + "' ORDER BY district_code DESC");
            cmbTo.DataSource = dtAreasDesc;
            if (dtAreasDesc.Rows.Count > 0)
            {

                // The value is district_code even though the query also returns district_area_id,
                // so From and To yield the same kind of value.
                cmbTo.ValueMember = "district_code";
                cmbTo.DisplayMember = "district_code";
            }
            else
                cmbTo.Text = "-";
        }

        public string District
        {
            get
            {
                // Needs a selected district; SelectedValue must not be null here.
                return cmbDistrict.SelectedValue.ToString();
            }
            set
            {
                // Null or empty input is ignored, keeping the current selection.
                if (!String.IsNullOrEmpty(value))
                    cmbDistrict.SelectedValue = value;
            }
        }

        public string DistrictAreaFrom
        {
            get
            {
                // Returns "0" when nothing is selected or the value is empty, otherwise the
                // selected area code.
                if (cmbFrom.SelectedValue == null || cmbFrom.SelectedValue.ToString() == "")
                    return "0";
                else
                    return cmbFrom.SelectedValue.ToString();
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                    cmbFrom.SelectedValue = value;
            }
        }

        public string DistrictAreaTo
        {
            get
            {
                if (cmbTo.SelectedValue == null || cmbTo.SelectedValue.ToString() == "")
                    return "0";
                else
                    return cmbTo.SelectedValue.ToString();
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                    cmbTo.SelectedValue = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires cmbDistrict's SelectedValueChanged to the handler that
        /// reloads the range lists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistrictSettings));
            this.cmbDistrict = new System.Windows.Forms.ComboBox();
            this.cmbFrom = new System.Windows.Forms.ComboBox();
            this.cmbTo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ideaImage1 = new Renlabex.Controls.IconImages.IdeaImage();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbDistrict
            // 
            this.cmbDistrict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistrict.FormattingEnabled = true;
            this.cmbDistrict.Location = new System.Drawing.Point(37, 92);
            this.cmbDistrict.Name = "cmbDistrict";
            this.cmbDistrict.Size = new System.Drawing.Size(121, 21);
            this.cmbDistrict.TabIndex = 0;
            this.cmbDistrict.SelectedValueChanged += new System.EventHandler(this.cmbDistrict_SelectedValueChanged);
            // 
            // cmbFrom
            // 
            this.cmbFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrom.FormattingEnabled = true;
            this.cmbFrom.Location = new System.Drawing.Point(37, 157);
            this.cmbFrom.Name = "cmbFrom";
            this.cmbFrom.Size = new System.Drawing.Size(74, 21);
            this.cmbFrom.TabIndex = 1;
            // 
            // cmbTo
            // 
            this.cmbTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTo.FormattingEnabled = true;
            this.cmbTo.Location = new System.Drawing.Point(153, 157);
            this.cmbTo.Name = "cmbTo";
            this.cmbTo.Size = new System.Drawing.Size(74, 21);
            this.cmbTo.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "District";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(117, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "To";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(34, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Range";
            // 
            // ideaImage1
            // 
            this.ideaImage1.BackColor = System.Drawing.Color.Transparent;
            this.ideaImage1.Image = ((System.Drawing.Image)(resources.GetObject("ideaImage1.Image")));
            this.ideaImage1.Location = new System.Drawing.Point(37, 26);
            this.ideaImage1.Name = "ideaImage1";
            this.ideaImage1.Size = new System.Drawing.Size(16, 16);
            this.ideaImage1.TabIndex = 7;
            this.ideaImage1.Tooltip = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(166, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Select the district and area range.";
            // 
            // DistrictSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ideaImage1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTo);
            this.Controls.Add(this.cmbFrom);
            this.Controls.Add(this.cmbDistrict);
            this.Name = "DistrictSettings";
            this.Size = new System.Drawing.Size(402, 203);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
