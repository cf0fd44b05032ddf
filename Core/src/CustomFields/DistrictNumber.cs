/*
 * Fills an integer-typed report column with the district code each record has within one chosen
 * district. A DistrictSelection control edits the setting: SynchronizeToControls pushes the stored
 * district id into a new control and SynchronizeToSettings reads it back. Populate resolves the
 * district id from the district number when none is stored. It then loads every record-to-code
 * pair for that district into a lookup and walks the report rows, advancing a progress bar for
 * each row.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.CustomFields.Controls;
using Renlabex.Reports.Dialogs;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Generation.Gui;

namespace Renlabex.Omega.CustomFields {
  [Serializable]
  [CustomFieldDescription("District Number", "Returns the district number of a contact.")]
  public class DistrictNumber : CustomFieldWithSettings {

    /// <summary>
    /// Set only by the numbered constructor; Populate uses it to find the district id when
    /// districtId is empty.
    /// </summary>
    private int districtNumber;
    /// <summary>
    /// Not serialized, so after deserialization it is null until SynchronizeToControls builds a new
    /// control.
    /// </summary>
    [NonSerialized] private DistrictSelection settings;
    /// <summary>
    /// Stored as text and placed straight into the area query; once it is non-empty, Populate skips
    /// the number lookup.
    /// </summary>
    private string districtId;

    /// <summary>
    /// Names the field from the number, so 7 gives "D7"; no settings control is created here.
    /// </summary>
    public DistrictNumber(int districtNumber) {
      this.districtNumber = districtNumber;
      this.FieldType = typeof(int);
      this.FieldName = "D" + districtNumber.ToString();
      this.TableName = "Records";
    }

    public DistrictNumber() {
      settings = new DistrictSelection();
      customFieldSettingsControl = settings;
      this.FieldType = typeof(int);
      this.TableName = "Records";
    }

    public override void Populate(DataTable reportData) {
      ProgressDialog dialog = ProgressDialog.GetDialog("Generation");
      ProgressInformation progress = dialog[FieldName];
      progress.Message = "Preparing Field: " + FieldName;
      progress.Position = 0;
      progress.Count = reportData.Rows.Count;
      // The column is added only if it is absent, so repeated Populate calls on the same table
      // reuse it.
      if (!reportData.Columns.Contains(FieldName))
        reportData.Columns.Add(FieldName, FieldType);

      // find the district area requested (only once)      
      if (String.IsNullOrEmpty(districtId)) {
        try {
          // Any exception here ends Populate with the column added but left unfilled.
          districtId = (Managers.DataManager.ReturnValue("SELECT district_id FROM tblDistricts WHERE district_no = " + districtNumber)).ToString();
        } catch (Exception) {
          // this field is not needed, better to not populate it and let the exception reporting handle the problem.
          return;
        }
      }

      // load all districts where the record id is involved
      DataTable districts = Managers.DataManager.Query("SELECT tblRecordDistricts.record_id, district_code FROM tblDistrictAreas INNER JOIN tblRecordDistricts ON tblDistrictAreas.district_area_id = tblRecordDistricts.district_area_id WHERE district_id = " + districtId);
      // Keys are record ids as strings and values are district codes; a record listed twice keeps
      // the last code read.
      Hashtable ht = new Hashtable();
      foreach (DataRow row in districts.Rows) {
        ht[row[0].ToString()] = row[1].ToString();
      }

      foreach (DataRow row in reportData.Rows) {
        try {
          String recordId = row["record_id"].ToString();
          // For record type "4" the lookup uses the rel_data_a of its rel_id 2 relation; with no
          // such value the record's own id is used.
          if (row["record_type"].ToString() == "4") {
            object habitationId = Managers.DataManager.ReturnValue("SELECT rel_data_a FROM tblRelData WHERE rel_data_b = " + recordId + " AND rel_id = 2");
            if (habitationId != null)
              recordId = habitationId.ToString();
          }
          // Records not in the lookup keep whatever the column already held, which is DBNull for a
          // newly added column.
          if (ht.ContainsKey(recordId))
            row[FieldName] = ht[recordId].ToString();
        } catch (Exception) { 
          // leave the district code blank if this occurs or if the record is not in that district area.
        }
        // Progress advances for every row, including rows that threw, so Position ends at Count.
        progress.Position++;
        dialog.UpdateStatus();
      }
    }

    public override void SynchronizeToControls() {
      // A fresh control is built on each call, so edits in an earlier control are lost unless
      // SynchronizeToSettings ran first.
      settings = new DistrictSelection();
      if(!String.IsNullOrEmpty(districtId))
        settings.DistrictID = districtId;
      customFieldSettingsControl = settings;
    }

    public override void SynchronizeToSettings() {
      // With no control present, for example after deserialization, districtId stays unchanged.
      if(settings != null)
        districtId = settings.DistrictID;
    }
  }
}
