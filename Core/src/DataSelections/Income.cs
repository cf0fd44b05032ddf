using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Reports.Generation;
using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Omega.Core;
using Renlabex.Omega.CustomFields;

namespace Renlabex.Omega.DataSelections
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Dataselection for income records - also known as donations
    /// </summary>
    [Serializable]
    class Income : OmegaDataSelection
    {
        #region Private Attributes
        
        [NonSerialized]
        private DateRangeSetting incomeSettings;

        /// <summary>
        /// The default range is today from midnight to 23:59:59.
        /// </summary>
        private DateTime startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0 , 0);
        private DateTime endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

        #endregion
        
        #region Constructors

        public Income()
        {
            // Set up the information about the dataselection
            Category = "Finance";
            Description = "Select donation records including fund and gift aid information.";
            Title = "Income";
            Image = Properties.Resources.line_chart_32_plain;
            // Specifies the main table that should be used
            primaryTableName = "tblTransaction";
            // Specifies which security code this dataselection should associate with
            this.SecurityCode = "Finance\\Income Recording\\View";
            // Set the priority level to give preference to this dataselection
            this.Priority = 50;
            Initialize();

        }

        #endregion

        #region Overriden Methods

        public override void Initialize()
        {
            base.Initialize();

            // Load the donation fields from the transaction table
            LoadFieldsFromTable("tblTransaction", "Transactions");
            // Load all of the fund fields
            LoadFieldsFromTable("tblFund", "Transactions");
            LoadFieldsFromTable("tblName", "Transactions");

            DistrictNumber district = new DistrictNumber(1);
            StandardFields.Add(district);

            // Create the new relationship information
            JoinInformation relationInformation = new JoinInformation();
            // Set up the join information
            relationInformation.TableName = "tblFund";
            relationInformation.ParentTable = "tblTransaction";
            relationInformation.ParentField = "trans_fund";
            relationInformation.ChildField = "fund_id";
            // Not mandatory, so a transaction with no matching fund is still returned.
            relationInformation.Mandatory = false;
            // Add the relationship to the dataselection
            joins.Add(relationInformation.TableName, relationInformation);

            // Create the new relationship information
            relationInformation = new JoinInformation();
            // Set up the join information
            relationInformation.TableName = "tblName";
            relationInformation.ParentTable = "tblTransaction";
            relationInformation.ParentField = "record_id";
            relationInformation.ChildField = "record_id";
            // Add the relationship to the dataselection
            joins.Add(relationInformation.TableName, relationInformation);

            // Hide the record_id field as it is needed by the program
            HiddenFields.Add("tblTransaction.record_id");
        }

        #endregion


        #region Virtual Methods

        public override List<Field> PreviewFields
        {
            get
            {
                // Create a new list of fields.
                List<Field> Results = new List<Field>();

                // Look up the field
                Field Field = FieldByName("TransDate");
                // Add to the result
                Results.Add(Field);

                // Look up the field
                Field = FieldByName("TransAmount");
                // Add to the result
                Results.Add(Field);

                // Look up the field
                Field = FieldByName("Fund");
                // Add to the result
                Results.Add(Field);
                // Return the results
                return Results;
            }
        }
        #endregion

        #region Public Methods

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public override Control SettingsControl
        {
            get
            {
                // A new settings control is created on each call, seeded from the current dates,
                // and held so SynchronizeToSettings can read it back.
                incomeSettings = new DateRangeSetting();
                incomeSettings.StartDate = startDate;
                incomeSettings.EndDate = endDate;
                return incomeSettings;
            }
        }

        public override void SynchronizeToSettings()
        {
            // If the settings control was never requested, for example after deserialization,
            // since the field is not serialized, the stored dates stay as they are.
            if (incomeSettings != null)
            {
                startDate = incomeSettings.StartDate;
                endDate = incomeSettings.EndDate;
            }
        }

        public override DataSet QueryData(List<Field> fields)
        {
            DataSet donations = new DataSet();

            // System Where Clause
            SystemWhereClause = " tblTransaction.trans_date >= " +
                DataManager.ReturnValueAsString(startDate, SqlType.DateAndTime);
            // The end date is excluded. With the default 23:59:59 end, rows in the day's last
            // second are left out.
            SystemWhereClause = SystemWhereClause + " AND tblTransaction.trans_date < " +
                DataManager.ReturnValueAsString(endDate, SqlType.DateAndTime);

            // Create the new SQL statement
            string SQL = ReturnSql(fields);

            // The transactions table will be returned
            DataTable Table = DataManager.Query(SQL);
            // Consumers such as the transaction listing expect the table to be called
            // Transactions.
            Table.TableName = "Transactions";
            // Post-process the queried table
            this.PostQuery(Table, fields);
            // Add the new table to the donation dataset.
            donations.Tables.Add(Table);

            // Return the donations dataset
            return donations;
        }

        #endregion
    }
}
