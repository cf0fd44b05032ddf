using System;
using System.Collections.Generic;
using Renlabex.Reports.Generation;
using Renlabex.Controls;
using System.Data;
using Renlabex.Reports.Controls;
using Renlabex.Omega.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace Renlabex.Omega.DataSelections
{
    [Serializable]
    class Districts : OmegaDataSelection
    {
        #region Data Members

        /// <summary>
        /// Not serialized, since a Windows Forms control is only needed while the settings are
        /// being edited.
        /// </summary>
        [NonSerialized]
        DistrictSettings districtSettings;
        private string district = "";
        private string districtAreaTo = "";
        private string districtAreaFrom = "";
        #endregion

        #region Constructors

        public Districts()
        {
            this.Category = "Membership";
            this.Description = "Get information on districts,district areas and district contacts.";
            this.Title = "Districts";
            this.Image = global::Renlabex.Omega.Properties.Resources.colors_plain_32;
            primaryTableName = "tblDistricts";
            this.SecurityCode = "Membership\\View";
            this.IsDefault = false;
            this.Priority = 25;
            Initialize();
        }
        #endregion

        #region Properties

        public string District
        {
            get { return this.district; }
            set { this.district = value; }
        }


        public string DistrictAreaTo
        {
            get { return this.districtAreaTo; }
            set { this.districtAreaTo = value; }
        }


        public string DistrictAreaFrom
        {
            get { return this.districtAreaFrom; }
            set { this.districtAreaFrom = value; }
        }


        /// <summary>
        /// This is the custom settings dialog/control that will be used with this datasource
        /// </summary>
        public override System.Windows.Forms.Control SettingsControl
        {
            get 
            { 
                // A new settings control is made on every read and seeded from the current values.
                // SynchronizeToSettings reads back from whichever one was made last.
                districtSettings = new DistrictSettings();
                districtSettings.District = this.district;
                districtSettings.DistrictAreaFrom = this.districtAreaFrom;
                districtSettings.DistrictAreaTo = this.districtAreaTo;
                return districtSettings; 
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This task will be called when the report generation framework has finished with the settings control
        /// and it needs to extract the settings in order to use them.
        /// </summary>
        public override void SynchronizeToSettings()
        {
            // Does nothing if the settings control was never requested, including after
            // deserialization, because the field is not serialized.
            if (districtSettings != null)
            {
                this.district = districtSettings.District;
                this.districtAreaFrom = districtSettings.DistrictAreaFrom;
                this.districtAreaTo = districtSettings.DistrictAreaTo;
            }
        }

        /// <summary>
        /// This task builds a list of fields that are available to this datasource
        /// and the joins between their tables.
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, and the fields of all three tables are loaded before the
            // joins that link them are registered.
            base.Initialize();

            this.LoadFieldsFromTable("tblDistricts", "Districts");
            this.LoadFieldsFromTable("tblDistrictAreas", "Districts");
            this.LoadFieldsFromTable("tblRecord", "Districts");

            JoinInformation ji = new JoinInformation();
            ji.TableName = "tblDistrictAreas";
            ji.JoinType = "LEFT";
            ji.ParentTable = "tblDistricts";
            ji.ParentField = "district_id";
            ji.ChildField = "district_id";
            // Only the area join is mandatory. Contacts come from tblRecord through record_id on
            // the area table, so an area without a contact still produces a row.
            ji.Mandatory = true;
            joins.Add(ji.TableName, ji);

            ji = new JoinInformation();
            ji.TableName = "tblRecord";
            ji.JoinType = "LEFT";
            ji.ParentTable = "tblDistrictAreas";
            ji.ParentField = "record_id";
            ji.ChildField = "record_id";
            joins.Add(ji.TableName, ji);

        }

        /// <summary>
        /// The preview shows the area and contact fields, looked up by their "Districts." qualified
        /// names.
        /// </summary>
        public override List<Field> PreviewFields
        {
            get
            {
                List<Field> l = new List<Field>();
                l.Add(FieldByName("Districts.DistrictArea"));
                l.Add(FieldByName("Districts.DistrictContact"));
                return l;
            }
        }

        /// <summary>
        /// This function is called by the MailMerge/Report process when the report is to be run and data is to be
        /// extracted in order to push the data out to the DataSet
        /// </summary>
        /// <param name="fields">an anonymous collection of fields that will be requested for this datasource</param>
        /// <returns>A dataset filled with a table, containing the requested data</returns>
        public override DataSet QueryData(List<Field> fields)
        {
            DataSet ds = new DataSet();

            if (!String.IsNullOrEmpty(this.district))
            {
                // The filter is built only when a district is chosen; the area bounds are ignored
                // without one. Each bound is added on its own, so a missing From or To leaves that
                // side of the range open, and both bounds are inclusive.
                SystemWhereClause = " tblDistrictAreas.district_id = " + NumericLiteral(this.district);
                if(!String.IsNullOrEmpty(this.districtAreaFrom))
                {
                    SystemWhereClause += " AND district_code >= " + NumericLiteral(this.districtAreaFrom);
                }
                if (!String.IsNullOrEmpty(this.districtAreaTo))
                {
                    SystemWhereClause += " AND district_code <= " + NumericLiteral(this.districtAreaTo);
                }
            }
            else
            {
                SystemWhereClause = "";
            }
            // SystemWhereClause must be set before ReturnSql builds the statement. It is cleared
            // when no district is given, so an earlier value on this instance does not carry
            // over to a later run.
            string sql = ReturnSql(fields);
            DataTable dt = Omega.Core.Managers.DataManager.Query(sql);
            dt.TableName = "Districts";
            ds.Tables.Add(dt);
            return ds;

        }

        /// <summary>
        /// Parses the text as a decimal with the invariant culture and writes it back, so only a
        /// plain number reaches the SQL text. For example " 12.50 " becomes "12.50" and "1e2"
        /// becomes "100". Empty, null or non-numeric input throws instead of building a clause.
        /// </summary>
        private static string NumericLiteral(string value)
        {
            return decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
