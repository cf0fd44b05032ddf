/*
 * Shows one pastoral type as a label beside a combo box for choosing how often it is visited. The
 * combo lists tblPastoralFrequency rows ordered by their year, month, week and day columns, plus a
 * "Don't Visit" row from Service.ReturnBlankRowDataTable. The constructor selects the value "0".
 * ScheduleFrequencyID loads a tblScheduleFrequency row and passes its type and frequency through
 * the PastoralTypeID and FrequencyID setters.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using Renlabex.Omega.Controls;
using Renlabex.Controls;

namespace Renlabex.Omega.Pastoral.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// This control allows a user to set the frequency of a visitation
	/// for a particular scheduleType
	/// </summary>
	public class PastoralTypeSelection : UserControl
	{
		private string pastoralTypeId;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cmbFrequency;

		#region User Constructor

		public PastoralTypeSelection()
		{
			InitializeComponent();

            // When not connected, the combo is left unbound and empty.
            if( !Connected )    return;

			// Load Pastoral Touch Ins
			DataTable touches = DataManager.Query( "SELECT frequency_id, frequency_type_name FROM tblPastoralFrequency ORDER BY frequency_type_year, frequency_type_months, frequency_type_weeks, frequency_type_days" );
			cmbFrequency.DisplayMember = "frequency_type_name";
			cmbFrequency.ValueMember = "frequency_id";
			cmbFrequency.DataSource = Service.ReturnBlankRowDataTable( touches, "Don't Visit" );

			//Populate Control
			Toolkit.SelectItemInCombo( cmbFrequency, "0" );
		}

		public string ScheduleFrequencyID
		{
			set
			{
				long scheduleFrequencyId;
				// A non-numeric value is ignored, and when no row matches, the control is left
				// unchanged.
				if( !long.TryParse( value, out scheduleFrequencyId ) )	return;

				DataTable dt = DataManager.Query( "SELECT frequency_id, pastoral_type_id FROM tblScheduleFrequency WHERE schedule_frequency_id = "+ scheduleFrequencyId );
				if( dt.Rows.Count > 0 )
				{
					PastoralTypeID    = dt.Rows[0]["pastoral_type_id"].ToString();
					FrequencyID       = dt.Rows[0]["frequency_id"].ToString();
				}
			}
		}

		#endregion

		#region Control properties

		public string PastoralTypeID
		{
			set
			{
				// The value is stored before parsing, so the getter returns it even when it is not
				// numeric; in that case the label keeps its old text.
				pastoralTypeId = value;

				System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( value ), "!string.IsNullOrEmpty( value )" );

				long typeId;
				if( long.TryParse( value, out typeId ) )
				{
					string pastoralType = DataManager.ReturnValue("SELECT pastoral_type_name FROM tblPastoralType WHERE pastoral_type_id = " + typeId ).ToString();
					lblType.Text = pastoralType;
				}
			}
			get  {  return pastoralTypeId;  }
		}

		public string FrequencyID
		{
			set
			{
				System.Diagnostics.Debug.Assert( !string.IsNullOrEmpty( value ), "!string.IsNullOrEmpty( value )" );
				Toolkit.SelectItemInCombo( cmbFrequency, value );
			}
			
			get  
			{ 
				// An empty selection is reported as "0", the same value the constructor selects at
				// start.
				if( cmbFrequency.SelectedValue == null )	return "0";
				else										return cmbFrequency.SelectedValue.ToString();
			}  
		}

		#endregion
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )	components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
            this.lblType = new System.Windows.Forms.Label();
            this.cmbFrequency = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblType.Location = new System.Drawing.Point(2, 4);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(64, 20);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "label1";
            // 
            // cmbFrequency
            // 
            this.cmbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrequency.FormattingEnabled = true;
            this.cmbFrequency.Location = new System.Drawing.Point(119, 0);
            this.cmbFrequency.Name = "cmbFrequency";
            this.cmbFrequency.Size = new System.Drawing.Size(160, 21);
            this.cmbFrequency.TabIndex = 1;
            // 
            // PastoralTypeSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbFrequency);
            this.Controls.Add(this.lblType);
            this.Name = "PastoralTypeSelection";
            this.Size = new System.Drawing.Size(284, 22);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
