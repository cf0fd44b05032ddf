/*
 * Supplies a report column holding the latest transaction date for each report row, drawn from the
 * transactions chosen by a SelectedIncomeCriteria. The criteria are kept both in the field and in
 * a settings control that is not serialized, so the Synchronize methods copy them between the two.
 * Populate filters and sorts the criteria's transaction table once per report row and advances a
 * shared progress dialog as it goes.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renlabex.Reports.Generation;
using Renlabex.Reports.Generation.Gui;
using Renlabex.Reports.Dialogs;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;

using Renlabex.Omega.Core;
using Field = Renlabex.Reports.Generation.Field;
using Renlabex.Omega.CustomFields.Controls;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
	[Serializable]
	[CustomFieldDescription("Last Transaction Date", "Calculates the last date a donation was received according to set criteria.")]
	public class LastTransactionDate : CustomFieldWithSettings
	{
		/// <summary>
		/// Because this field is not serialized, it is null after deserialization until
		/// SynchronizeToControls creates a new control.
		/// </summary>
		[NonSerialized()]
		TransactionDateFieldSettings settings;

		SelectedIncomeCriteria incomeCriteria;

		public SelectedIncomeCriteria IncomeCriteria
		{
			get { return incomeCriteria; }
			set
			{
				incomeCriteria = value;
				settings.IncomeCriteria = value;
			}
		}

		public override void Populate(System.Data.DataTable reportData)
		{
			// The column is added only if it is missing, so an existing column keeps its type and
			// any values in rows that find no transaction.
			bool contains = reportData.Columns.Contains(FieldName);
			if (!contains)
				reportData.Columns.Add(FieldName, typeof(DateTime));

			ProgressDialog pd = ProgressDialog.GetDialog("Generation");
			ProgressInformation progress;
			progress = pd[FieldName];
			progress.Message = "Preparing Field: " + FieldName;
			progress.Position = 0;

			DataTable trans = incomeCriteria.TransactionData;

			foreach (DataRow row in reportData.Rows)
			{
				string filter = "";

				// With UseTaxPayer set, the report's RecordNumber is matched against gift_id
				// rather than record_id.
				if (incomeCriteria.UseTaxPayer)
				{
					filter = "gift_id = " + row["RecordNumber"].ToString();
				}
				else
				{
					filter = "record_id = " + row["RecordNumber"].ToString();					
				}

				// This changes the DefaultView of the criteria's shared table, and the last row's
				// filter and sort stay applied after the loop.
				trans.DefaultView.RowFilter = filter;
				trans.DefaultView.Sort = "trans_date DESC";
				
				contains = trans.DefaultView.Count > 0;
				
				if (contains)
				{
					// After the descending sort, the first visible row holds the latest date; a
					// record with no matching transaction is left unchanged.
					row[FieldName] = trans.DefaultView[0]["trans_date"];
				}

				progress.Position++;
				pd.UpdateStatus();
			}
		}


		public override List<Field> GetRequiredFields(DataSelection dataSelection)
		{
			List<Field> fields = new List<Field>();

			fields.Add(dataSelection.FieldByName("RecordNumber"));

			return fields;
		}

		bool outputBoolean = false;

		public LastTransactionDate()
		{
			settings = new TransactionDateFieldSettings();
			customFieldSettingsControl = settings;
			FieldType = typeof(DateTime);
		}

		public override void SynchronizeToControls()
		{
			settings = new TransactionDateFieldSettings();
			customFieldSettingsControl = settings;
			if (incomeCriteria != null)
			{
				settings.IncomeCriteria = incomeCriteria;
			}
		}

		public override void SynchronizeToSettings()
		{
			// A null settings control, as after deserialization, keeps the current criteria.
			if (settings == null)
				return;

			
			incomeCriteria = settings.IncomeCriteria;
		}

		public bool OutputBoolean
		{
			get
			{
				return outputBoolean;
			}
			set
			{
				outputBoolean = value;
		}
	}

	}
}
