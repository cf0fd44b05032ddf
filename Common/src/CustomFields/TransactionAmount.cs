/*
 * Adds a report column of type double that holds, for each report row, the total of the
 * trans_amount values of the transactions matching that row's RecordNumber. The transactions come
 * from the income criteria. Populate fills the column. If OutputBoolean is set,
 * PostFilterProcessing then swaps the column for Yes/No text under the same name. Settings are
 * kept both in fields here and in a non-serialized settings control, and the two Synchronize
 * methods copy them between the two.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renlabex.Omega.Controls;
using Renlabex.Omega.IncomeRecording;
using Renlabex.Omega.IncomeRecording.Reports;
using Renlabex.Controls;
using Renlabex.Reports.Generation;
using Renlabex.Reports.Generation.Gui;
using Renlabex.Omega.CustomFields.Controls;
using Renlabex.Reports.Dialogs;
using ProgressDialog = Renlabex.Reports.Dialogs.ProgressDialog;

namespace Renlabex.Omega.CustomFields
{
	using static Renlabex.Omega.Core.Managers;
	[Serializable, CustomFieldDescription("Sum of Donations", "Calculates a donation total according to set criteria.")]
	public class TransactionAmount : CustomFieldWithSettings
	{
		public TransactionAmount()
		{
			// The settings object also serves as the base class's settings control, so both fields
			// point at one instance.
			settings = new TransactionAmountFieldSettings();
			customFieldSettingsControl = settings;
			FieldType = typeof(double);
		}

		#region Custom Code
		/// <summary>
		/// Not serialized, so after deserialization this is null until SynchronizeToControls builds
		/// a new one.
		/// </summary>
		[NonSerialized]
		private TransactionAmountFieldSettings settings;

		SelectedIncomeCriteria incomeCriteria;
		public SelectedIncomeCriteria IncomeCriteria
		{
			get{ return incomeCriteria; }
			set
			{
				// Stored in the field as well as the control because only the field survives
				// serialization.
				incomeCriteria = value; 
				settings.IncomeCriteria = value;
			}
		}
		public override void Populate( DataTable reportData )
		{
			// The column is added only when absent, so running again overwrites the values instead
			// of adding a duplicate column.
			if ( ! reportData.Columns.Contains( FieldName ) ) 
				reportData.Columns.Add( FieldName, typeof(double));
			
			ProgressDialog progressDialog = ProgressDialog.GetDialog( "Generation" );
			ProgressInformation progressInformation = progressDialog[FieldName];
			
			progressInformation.Message = "Preparing Field: " + FieldName;
			progressInformation.Position = 0;
			
			//Copy the transactions of those income records
			DataTable trans = incomeCriteria.TransactionData;

			// For each record, filter its transactions and add up their amounts
			foreach ( DataRow row in reportData.Rows )
			{
				// UseTaxPayer switches the match from record_id to gift_id; for example,
				// RecordNumber 42 gives the filter "record_id = 42".
				string filter = "";
				if ( incomeCriteria.UseTaxPayer )
					filter = "gift_id = " + row["RecordNumber"].ToString();
				else
					filter = "record_id = " + row["RecordNumber"].ToString();

				// The one DefaultView of the transaction table is reused, and its filter is
				// replaced for each report row.
				trans.DefaultView.RowFilter = filter;

				double totalAmount = 0;
				foreach ( DataRowView thisTrans in trans.DefaultView )
				{
					double amount = 0;
					// Values that fail to parse, including DBNull (whose ToString is empty), add 0
					// to the total.
					Double.TryParse(thisTrans["trans_amount"].ToString(), out amount);
					totalAmount += amount;
				}

				row[FieldName] = totalAmount;
				progressInformation.Position++;
				progressDialog.UpdateStatus();
			}
		}

		private bool outputBoolean = false;

		public bool OutputBoolean 
		{
			get
			{
				return this.outputBoolean;
			}
			set
			{
				this.outputBoolean = value;
			}
		}

		public override void PostFilterProcessing(DataTable reportData)
		{
			if(outputBoolean)
			{
				// A column's type can't be changed once it holds data, so the text goes into a
				// temporary string column, which then takes over the field's name after the
				// numeric column is removed.
				reportData.Columns.Add(this.FieldName + "_temp", typeof(string));
				foreach(DataRow row in reportData.Rows)
				{
					double amount = 0;
					double.TryParse(row[FieldName].ToString(), out amount);
					// Only a positive total gives "Yes"; zero, negative or unparseable totals give
					// "No".
					if(amount > 0)
						row[this.FieldName + "_temp"] = "Yes";
					else
						row[this.FieldName + "_temp"] = "No";
				}
				reportData.Columns.Remove(this.FieldName);
				reportData.Columns[this.FieldName + "_temp"].ColumnName = this.FieldName;
			}
		}

		public override List<Field> GetRequiredFields(DataSelection dataSelection)
		{
			List<Field> l = new List<Field>();
			//The field that is required in this case is the RecordNumber
			l.Add(dataSelection.FieldByName("RecordNumber"));
			return l;
		}

        public override void SynchronizeToControls()
        {
            // A fresh control is created each time and loaded from this object's fields.
            settings = new TransactionAmountFieldSettings();
            customFieldSettingsControl = settings;
            settings.IncomeCriteria = this.incomeCriteria;
            settings.OutputBoolean = this.outputBoolean;
        }

        public override void SynchronizeToSettings()
        {
            // Null after deserialization until SynchronizeToControls runs; the fields are left
            // unchanged in that case.
            if (this.settings == null)
                return;
            this.OutputBoolean = settings.OutputBoolean;
            this.incomeCriteria = settings.IncomeCriteria;
        }
		#endregion
	}
}
