/*
 * Lets the user pick a named period or their own dates, and works out the start and end dates of
 * that choice. Changing the combo shows the date pickers or a label with the range. StartDate
 * works from the combo text, today and a basis date read from database settings, and EndDate is
 * mostly derived from StartDate. DateValues packs the choice and both dates into a DateRangeValues
 * object, or restores them from one. The constructor's first refresh and both date setters run
 * only while Managers.Connected is true, and dateValues is created only then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// Summary description for DateRangeSetting.
	/// </summary>
	public class DateRangeSetting : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox cmbDateSetting;
		private System.Windows.Forms.DateTimePicker dtFrom;
		private System.Windows.Forms.DateTimePicker dtTo;
		private System.Windows.Forms.Label lblDate;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Replaced by a new object on every DateValues read; the date setters write into it.
		/// </summary>
		private DateRangeValues dateValues;

		public DateRangeSetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			if(Renlabex.Omega.Core.Managers.Connected) {
				dateValues = new DateRangeValues();
				// Fills the label for the designer's initial "Current Month" text, which is not a
				// selected index, so the event has not fired.
				cmbDateSetting_SelectedIndexChanged(this,new EventArgs());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbDateSetting = new System.Windows.Forms.ComboBox();
			this.dtFrom = new System.Windows.Forms.DateTimePicker();
			this.dtTo = new System.Windows.Forms.DateTimePicker();
			this.lblDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// cmbDateSetting
			//
			this.cmbDateSetting.Items.AddRange(new object[] {
																													"Today",
																													"Current Month",
																													"Current Quarter",
																													"Current Financial Year",
																													"Current Calendar Year",
																													"Current Fiscal Year",
																													"Last Month",
																													"Last Quarter",
																													"Last Financial Year",
																													"Last Calendar Year",
																													"Last Fiscal Year",
																													"All Dates",
																													"Single Date",
																													"Custom"});
			this.cmbDateSetting.Location = new System.Drawing.Point(8, 8);
			this.cmbDateSetting.Name = "cmbDateSetting";
			this.cmbDateSetting.Size = new System.Drawing.Size(136, 21);
			this.cmbDateSetting.TabIndex = 0;
			this.cmbDateSetting.Text = "Current Month";
			this.cmbDateSetting.SelectedIndexChanged += new System.EventHandler(this.cmbDateSetting_SelectedIndexChanged);
			//
			// dtFrom
			//
			this.dtFrom.Location = new System.Drawing.Point(152, 8);
			this.dtFrom.Name = "dtFrom";
			this.dtFrom.Size = new System.Drawing.Size(120, 20);
			this.dtFrom.TabIndex = 1;
			this.dtFrom.Visible = false;
			//
			// dtTo
			//
			this.dtTo.Location = new System.Drawing.Point(280, 8);
			this.dtTo.Name = "dtTo";
			this.dtTo.Size = new System.Drawing.Size(120, 20);
			this.dtTo.TabIndex = 2;
			this.dtTo.Visible = false;
			//
			// lblDate
			//
			this.lblDate.Location = new System.Drawing.Point(152, 8);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(248, 23);
			this.lblDate.TabIndex = 3;
			//
			// DateRangeSetting
			//
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.dtTo);
			this.Controls.Add(this.dtFrom);
			this.Controls.Add(this.cmbDateSetting);
			this.Name = "DateRangeSetting";
			this.Size = new System.Drawing.Size(408, 32);
			this.ResumeLayout(false);

		}
		#endregion

		public System.DateTime StartDate
		{
			get 
			{
				DateTime dtToday = DateTime.Today;
				// The basis period and year settings are joined as "01/period/year" and read day
				// first. The result is the start of the financial year that the
				// quarter and financial-year presets count from.
				string sBasis = Renlabex.Omega.Core.SettingManager.ReturnDbSetting("BasisPeriod","");
				// Example: a BasisPeriod of "4" with a FinancialYear of "2023" gives "01/4/2023",
				// which is 1 April 2023.
				string sYear = Renlabex.Omega.Core.SettingManager.ReturnDbSetting("FinancialYear","");
				// 1 January of the current year, used as the basis when no parse replaces it.
				DateTime dtBasis = new DateTime(DateTime.Now.Year,1,1,0,0,0);
				if(string.IsNullOrEmpty(sBasis) || string.IsNullOrEmpty(sYear))
				{
					try
					{
						dtBasis = DateTime.Parse("01/" + sBasis + "/" + sYear);
 					}
					catch(Exception) 
					{
						dtBasis = new DateTime(DateTime.Now.Year,1,1,0,0,0);
					}
				}
				else 
				{					
					// When parsing fails, TryParseExact leaves dtBasis at DateTime.MinValue rather
					// than the 1 January default.
					DateTime.TryParseExact("01/" + sBasis + "/" + sYear, "dd/M/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtBasis);
				}
				if(!Renlabex.Omega.Core.Managers.Connected) return dtToday;

				// Switches on the combo text, not its index, so typed text matching no preset
				// falls through to DateTime.MinValue.
				switch(cmbDateSetting.Text)
				{
					case "All Dates":
						return DateTime.Parse("01/01/1950");
					case "Today":
						return dtToday;
					case "Current Month":
						
						return new DateTime(dtToday.Year, dtToday.Month, 1);
					case "Current Quarter":
						int intBaseMonth = dtToday.Month;
						// Example: basis 1 April 2023, today 15 August 2024: diffMonth = 12 + 8 -
						// 4 = 16, 16 / 3 floors to 5, 5 * 3 = 15 months, giving 1 July 2024.
						int diffMonth = (dtToday.Year - dtBasis.Year) * 12 + intBaseMonth - dtBasis.Month;
						float thisQStart = (float)diffMonth / 3;
						// Floor rather than a cast, so a today before the basis still rounds down.
						// For example, a diffMonth of -1 gives -3 months.
						thisQStart = (float)Math.Floor(thisQStart);
						int thisIntQStart = (int)thisQStart;
						int intCurrentQStart = thisIntQStart *3; 
						return dtBasis.AddMonths(intCurrentQStart);
					case "Current Calendar Year":
						return DateTime.Parse("01/01/" + dtToday.Year);
					case "Current Financial Year":
						return dtBasis;
					case "Current Fiscal Year":
						// Compared against the same fixed day, 6 April, of the current year.
						// Before that day, the period began in the previous year.
						if(DateTime.Today >= new DateTime(dtToday.Year, 4, 6)) 
						{
							return new DateTime(dtToday.Year, 4, 6);
						}
						else
						{
							return new DateTime(dtToday.Year-1, 4, 6);
						}
					case "Last Month":
						return new DateTime(dtToday.AddMonths(-1).Year, dtToday.AddMonths(-1).Month, 1);
					case "Last Quarter":
						int intBaseMonth2 = dtToday.Month;
						int diffMonth2 = (dtToday.Year - dtBasis.Year) * 12 + intBaseMonth2 - dtBasis.Month;
						float thisQStart2 = (float)diffMonth2 / 3;
						thisQStart2 = (float)Math.Floor(thisQStart2);
						int thisIntQStart2 = (int)thisQStart2;
						// Same count as Current Quarter, less one quarter: with diffMonth 16 this
						// is 12 months, giving 1 April 2024.
						int intLastQStart2 = thisIntQStart2 *3 - 3; 
						return dtBasis.AddMonths(intLastQStart2);
					case "Last Calendar Year":
						return DateTime.Parse("01/01/" + dtToday.AddYears(-1).Year);
					case "Last Fiscal Year":
						// Example: on 1 March 2024 this is before 6 April 2024, so last fiscal
						// year began 6 April 2022.
						if(DateTime.Today >= new DateTime(dtToday.Year, 4, 6)) 
						{
							return new DateTime(dtToday.Year-1, 4, 6);
						}
						else
						{
							return new DateTime(dtToday.Year-2, 4, 6);
						}
					case "Last Financial Year":
						return dtBasis.AddYears(-1);
					case "Single Date":
							return new DateTime(dtFrom.Value.Year, dtFrom.Value.Month, dtFrom.Value.Day, 0,0,0);
					case "Custom":
						return new DateTime(dtFrom.Value.Year, dtFrom.Value.Month, dtFrom.Value.Day, 0,0,0);
					
				}					 
				return DateTime.MinValue;
			
			}
			set 
			{
				if(!Renlabex.Omega.Core.Managers.Connected) return;
				if(value == DateTime.MinValue) return;
				// Only Single Date and Custom read the pickers, so for a preset this has no effect
				// on StartDate.
				dateValues.fromDate = value;
				dtFrom.Value = value;

			}
		}

		public string DateDescription
		{
			get 
			{				
				if(cmbDateSetting.Text != "Custom")
				{
					return cmbDateSetting.Text;
				}
				else
				{
					// Other choices return just the combo text, so Single Date does not name its
					// day.
					return "Between " + StartDate.ToShortDateString() + " and " + EndDate.ToShortDateString();
				}
			}
		}

		public System.DateTime EndDate
		{
			get 
			{
				DateTime dtToday = DateTime.Today;
				// EndDate calls StartDate, so each read takes the basis settings from the database
				// again.
				if(!Renlabex.Omega.Core.Managers.Connected) return dtToday;
				switch(cmbDateSetting.Text)
				{
					case "All Dates":
						return DateTime.Parse("01/01/2099");
					case "Today":
						// 23:59:59, as Custom, so records later in the day fall inside the range.
						return dtToday.AddDays(1).AddSeconds(-1);
					case "Current Month":
						// Gives midnight on the last day. For example, a start of 1 February 2024
						// gives 29 February 2024.
						return StartDate.AddMonths(1).AddDays(-1);
					case "Current Quarter": 
						return StartDate.AddMonths(3).AddDays(-1);
					case "Current Calendar Year":
						return StartDate.AddYears(1).AddDays(-1);
					case "Current Financial Year":
						return StartDate.AddYears(1).AddDays(-1);
					case "Current Fiscal Year":
						return StartDate.AddYears(1).AddDays(-1);
					case "Last Month":
						return StartDate.AddMonths(1).AddDays(-1);
					case "Last Quarter":
						return StartDate.AddMonths(3).AddDays(-1);
					case "Last Calendar Year":
						return StartDate.AddYears(1).AddDays(-1);
					case "Last Fiscal Year":
						return StartDate.AddYears(1).AddDays(-1);
					case "Last Financial Year":
						return StartDate.AddYears(1).AddDays(-1);
					case "Single Date":
						// The chosen day at 23:59:59.
						return StartDate.AddDays(1).AddSeconds(-1);
					case "Custom":
						return new DateTime(dtTo.Value.Year, dtTo.Value.Month, dtTo.Value.Day,23,59,59);
				}	
				return DateTime.MaxValue;
			}
			set 
			{
				if(!Renlabex.Omega.Core.Managers.Connected) return;
				if(value == DateTime.MinValue) return;
				dateValues.toDate = value;
				dtTo.Value = value;
			}
		}

		public void SetSettingValue(object settingValue)
		{
			DateRangeValues dValues = settingValue as DateRangeValues;
			if(dValues.customDate )
			{	
				// The pickers are filled after the combo is switched to Custom, which resets them.
				Service.SelectItemInCombo(cmbDateSetting,"Custom");
				dtFrom.Value = dValues.fromDate;
				dtTo.Value = dValues.toDate;
			}
			else
			{
				Service.SelectItemInCombo(cmbDateSetting, dValues.dateType);
			}
		}

		public DateRangeValues DateValues
		{
			get
			{
				// Builds a new object on each read from the current combo text and the computed
				// dates, not from stored values.
				dateValues = new DateRangeValues();
				dateValues.dateType = cmbDateSetting.Text.ToString();
				if(cmbDateSetting.Text.ToString()=="Custom") dateValues.customDate = true; else dateValues.customDate = false;

				dateValues.fromDate = StartDate;
				dateValues.toDate = EndDate;
				return dateValues;
			}
			set 
			{
				if(value == null)  return;
				// The combo is set before the dates because choosing Custom resets both pickers to
				// today.
				dateValues = value;
				// Combo control
				if(dateValues.dateType != null)
				{
					if(dateValues.dateType.ToString()=="Custom") 
					{
						Service.SelectItemInCombo(cmbDateSetting, "Custom");
					}
					else
					{
						Service.SelectItemInCombo(cmbDateSetting, dateValues.dateType.ToString());
					}
				}

				// DateTime.MinValue marks an unset date and leaves that picker as it is.
				if(dateValues.fromDate!=DateTime.MinValue)
				{
					StartDate = dateValues.fromDate;
				}
				if(dateValues.toDate!=DateTime.MinValue)
				{
					EndDate = dateValues.toDate;
				}
			}
		}

		private void cmbDateSetting_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Custom and Single Date reset their pickers to today on every change, so any restored
			// dates have to be set after this runs.
			if(cmbDateSetting.Text == "Custom") 
			{
				dtFrom.Visible = true;
				dtTo.Visible = true;
				dtFrom.Value = DateTime.Today;
				dtTo.Value = DateTime.Today;
				lblDate.Visible = false;
			}
			else if(cmbDateSetting.Text == "Single Date") 
			{
				dtFrom.Visible = true;
				dtTo.Visible = false;
				dtFrom.Value = DateTime.Today;
				lblDate.Visible = false;
			}
			else 
			{
				dtFrom.Visible = false;
				dtTo.Visible = false;
				lblDate.Visible = true;
				// All Dates shows no range, since its dates run from 1950 to 2099.
				if(cmbDateSetting.Text == "All Dates") lblDate.Text = ""; else lblDate.Text = StartDate.ToShortDateString() + " to " + EndDate.ToShortDateString();
			}
		}
	}
}
