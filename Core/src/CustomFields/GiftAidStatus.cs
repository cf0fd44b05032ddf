/*
 * Reads every tblGiftAid row once into a set of qualifying record ids, then gives each report row
 * "Yes" or "No" by a set lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
    /// <summary>
    /// Report field giving "Yes" for each record whose gift aid declaration (tblGiftAid) is signed
    /// and has not ended, and "No" for every other record.
    /// </summary>
    class GiftAidStatus : CustomField
    {
        public GiftAidStatus()
        {
            FieldType = typeof(string);
            FieldName = "GiftAidStatus";
            TableName = "Records";
        }

        public override void Populate(DataTable reportData)
        {
            // The column is added only when it is absent, so running Populate again just rewrites
            // the values.
            if (!reportData.Columns.Contains(FieldName))
                reportData.Columns.Add(FieldName, FieldType);

            HashSet<string> declared = new HashSet<string>();
            foreach (DataRow row in DataManager.Query("SELECT record_id, gift_aid_giftaided, gift_aid_end_date FROM tblGiftAid").Rows)
            {
                // A null giftaided flag counts as not signed, and a null end date counts as
                // open-ended. The end date is compared by day, so a declaration ending today gives
                // "Yes" and one that ended yesterday gives "No".
                if (row["gift_aid_giftaided"] != DBNull.Value && Convert.ToBoolean(row["gift_aid_giftaided"])
                    && (row["gift_aid_end_date"] == DBNull.Value || Convert.ToDateTime(row["gift_aid_end_date"]).Date >= DateTime.Today))
                    declared.Add(row["record_id"].ToString());
            }

            // Ids are compared as text on both sides. One qualifying declaration among several for
            // a record is enough to give "Yes".
            foreach (DataRow row in reportData.Rows)
                row[FieldName] = declared.Contains(row["record_id"].ToString()) ? "Yes" : "No";
        }
    }
}
