/*
 * Adds a Boolean column, named after one consent item, to Organisations report data. The column is
 * true where a consent form for that item matches the row's record, involvement and involvement
 * period. Populate runs a single query for the item's forms, narrowed to one period when PeriodID
 * is set. It then checks each report row against every returned form.
 */
using System;
using System.Data;
using Renlabex.Reports.Dialogs;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    class ConsentItem : Renlabex.Reports.Generation.CustomField
    {
        string itemID;
        string periodID = "";

        public ConsentItem(string itemID, string itemName)
        {
            FieldType = typeof(Boolean);
            FieldName = itemName;
            TableName = "Organisations";

            this.itemID = itemID;
        }

        public string PeriodID
        {
            get { return periodID; }
            set { periodID = value; }
        }

        public override void Populate(DataTable reportData)
        {
            if (!reportData.Columns.Contains(FieldName))
                reportData.Columns.Add(FieldName, FieldType);

            string sql = "";

            long itemNumber;
            // An itemID that does not parse leaves itemNumber at 0, and the query then asks for
            // item_id = 0.
            long.TryParse(itemID, out itemNumber);

            sql = "SELECT record_id, involvement_id, involvement_period_id FROM tblConsentForm WHERE item_id =" + itemNumber.ToString();

            long periodNumber;
            // The period filter is skipped for "0", "-1", null or a value that does not parse, so
            // forms from every period are matched in those cases.
            if (periodID != "0" && periodID != null && periodID != "-1" && long.TryParse(periodID, out periodNumber))
                sql += " AND involvement_period_id = " + periodNumber.ToString(); 

            DataTable consents = DataManager.Query(sql);

            string consentRecordID, consentInvID, consentPeriodID;
            bool consentIsSet;

            foreach(DataRow dr in reportData.Rows)
            {
                consentRecordID = dr["record_id"].ToString();
                consentInvID = dr["involvement_id"].ToString();
                // The report row's column is involvement_period, and it is compared as text with
                // the form's involvement_period_id.
                consentPeriodID = dr["involvement_period"].ToString();
                consentIsSet = false; 

                // Every form is scanned for each row, so the work grows with rows times forms; a
                // single match is enough to set the field to true.
                foreach(DataRow dr2 in consents.Rows)
                {
                    if (dr2["record_id"].ToString() == consentRecordID && dr2["involvement_id"].ToString() == consentInvID
                        && dr2["involvement_period_id"].ToString() == consentPeriodID)
                    {
                        consentIsSet = true;
                    }
                    else
                    {
                        // do nothing!
                    }
                }

                if (consentIsSet)
                    dr[FieldName] = true;
                else
                    dr[FieldName] = false;
            }
        }
    }
}
