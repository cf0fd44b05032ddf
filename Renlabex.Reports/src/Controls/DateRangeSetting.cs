/*
 * Lets the user choose a reporting date range, either a named period from a combo box or a custom
 * pair of dates, and turns that choice into start and end dates. StartDate and EndDate both switch
 * on the combo box's current text and on DateTime.Today each time they are read, and EndDate
 * derives most of its values from StartDate. Changing the selection swaps between the two date
 * pickers, which are used only for Custom, and a label showing the computed range. SetSettingValue
 * restores a saved choice by selecting a combo item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlabex.Reports.Controls
{
	public class DateRangeSetting : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Its Text, not its index, picks the period in every property below, so item strings and
		/// case labels must match exactly.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbDateSetting;
		private System.Windows.Forms.DateTimePicker dtFrom;
		private System.Windows.Forms.DateTimePicker dtTo;
		/// <summary>
		/// Sits at the same spot as dtFrom and is shown in place of both pickers for any choice
		/// other than Custom.
		/// </summary>
		private System.Windows.Forms.Label lblDate;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DateRangeSetting()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Run once by hand so the label shows the range for the initial "Current Month" text,
			// which is set before the handler is attached.
			cmbDateSetting_SelectedIndexChanged(this, new EventArgs());
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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

		public DateTime StartDate
		{
			get
			{
				DateTime dtToday = DateTime.Today;
				switch(cmbDateSetting.Text)
				{
					case "All Dates":
						return DateTime.Parse("01/01/1950");
					case "Today":
						return dtToday;
					case "Current Month":
						return DateTime.Parse("01/" + dtToday.Month + "/" + dtToday.Year);
					case "Current Quarter":
						int currentMonth = dtToday.Month;
						// Counts the months since the quarter began: August gives (8 - 1) % 3 = 1,
						// and one month back is July.
						int monthSinceStart = (currentMonth - 1) % 3;
						return DateTime.Parse("01/" + dtToday.AddMonths(-monthSinceStart).Month + "/" + dtToday.Year);
					// This copy reads no financial year setting, so the financial year is the calendar
					// year, the program's accounting period until one is set.
					case "Current Financial Year":
					case "Current Calendar Year":
						return DateTime.Parse("01/01/" + dtToday.Year);
					case "Current Fiscal Year":
						// The start is the 06/04 boundary of this year once today has reached it.
						// Otherwise it is the boundary of the previous year.
						if(DateTime.Today >= DateTime.Parse("06/04/" + dtToday.Year))
							return DateTime.Parse("06/04/" + dtToday.Year);
						else
							return DateTime.Parse("06/04/" + (dtToday.Year - 1));
					case "Last Month":
						return DateTime.Parse("01/" + dtToday.AddMonths(-1).Month + "/" + dtToday.AddMonths(-1).Year);
					case "Last Quarter":
						int currentMonthLastQuarter = dtToday.Month;
						int monthSinceStartLastQuater = (currentMonthLastQuarter - 1) % 3;
						// Adding 3 steps back into the previous quarter: February gives 1 + 3 = 4,
						// and four months back is October, with the year read from the same
						// shifted date so that it rolls back too.
						monthSinceStartLastQuater = monthSinceStartLastQuater + 3;
						return DateTime.Parse("01/" + dtToday.AddMonths(-monthSinceStartLastQuater).Month + "/" + dtToday.AddMonths(-monthSinceStartLastQuater).Year);
					case "Last Financial Year":
					case "Last Calendar Year":
						return DateTime.Parse("01/01/" + dtToday.AddYears(-1).Year);
					case "Last Fiscal Year":
						// If today has reached this year's boundary, last fiscal year began one
						// year earlier; otherwise it began two years earlier.
						if(DateTime.Today >= DateTime.Parse("06/04/" + dtToday.Year))
							return DateTime.Parse("06/04/" + (dtToday.Year - 1));
						else
							return DateTime.Parse("06/04/" + (dtToday.Year - 2));
					case "Custom":
						return new DateTime(dtFrom.Value.Year, dtFrom.Value.Month, dtFrom.Value.Day, 0, 0, 0);
				}
				// Text matching no case gives MinValue here and MaxValue in EndDate, which is an
				// unbounded range.
				return DateTime.MinValue;
			}
		}
		public string DateDescription
		{
			get
			{
				// Custom spells out both dates; named periods show the item's own text.
				if(cmbDateSetting.Text == "Custom")
					return "Between " + this.StartDate.ToShortDateString() +  " and " + this.EndDate.ToShortDateString(); 
				else
					return cmbDateSetting.Text;
			}
		}
		public DateTime EndDate
		{
			get
			{
				DateTime dtToday = DateTime.Today;
				switch(cmbDateSetting.Text)
				{
					case "All Dates":
						return DateTime.Parse("01/01/2099");
					case "Today":
						// 23:59:59, as Custom, so events later in the day fall inside the range.
						return dtToday.AddDays(1).AddSeconds(-1);
					// Each named period ends one day before the next period would start, at
					// midnight, while Today and Custom end at 23:59:59.
					case "Current Month":
						DateTime dtEndMonth = this.StartDate;
						dtEndMonth = dtEndMonth.AddMonths(1);
						return dtEndMonth.AddDays(-1);
					case "Current Quarter":
						DateTime dtEndQuarter = this.StartDate;
						dtEndQuarter = dtEndQuarter.AddMonths(3);
						return dtEndQuarter.AddDays(-1);
					case "Current Calendar Year":
						DateTime dtEndCYear = this.StartDate;
						dtEndCYear = dtEndCYear.AddYears(1);
						return dtEndCYear.AddDays(-1);
					case "Current Financial Year":
						DateTime dtEndFYear = this.StartDate;
						dtEndFYear = dtEndFYear.AddYears(1);
						return dtEndFYear.AddDays(-1);
					case "Current Fiscal Year":
						DateTime dtEndFiYear = this.StartDate;
						dtEndFiYear = dtEndFiYear.AddYears(1);
						return dtEndFiYear.AddDays(-1);
					case "Last Month":
						DateTime dtEndlastMonth = this.StartDate;
						dtEndlastMonth = dtEndlastMonth.AddMonths(1);
						return dtEndlastMonth.AddDays(-1);
					case "Last Quarter":
						DateTime dtEndLastQuarter = this.StartDate;
						dtEndLastQuarter = dtEndLastQuarter.AddMonths(3);
						return dtEndLastQuarter.AddDays(-1);
					case "Last Calendar Year":
						DateTime dtEndLastCYear = this.StartDate;
						dtEndLastCYear = dtEndLastCYear.AddYears(1);
						return dtEndLastCYear.AddDays(-1);
					case "Last Fiscal Year":
						DateTime dtEndLastFyear = this.StartDate;
						dtEndLastFyear = dtEndLastFyear.AddYears(1);
						return dtEndLastFyear.AddDays(-1);
					case "Last Financial Year":
						DateTime dtEndLastFYear = this.StartDate;
						dtEndLastFYear = dtEndLastFYear.AddYears(1);
						return dtEndLastFYear.AddDays(-1);
					case "Custom":
						return new DateTime(dtTo.Value.Year, dtTo.Value.Month, dtTo.Value.Day, 23, 59, 59);
				}
				return DateTime.MaxValue;
			}
		}

		public void SetSettingValue(object settingValue)
		{
			DateRangeValues dateRangeValues = settingValue as DateRangeValues;
			// settingValue must be a DateRangeValues; the as-cast gives null for any other object,
			// and reading customDate then throws.
			if(dateRangeValues.customDate == true)
			{
				dtFrom.Value = dateRangeValues.fromDate;
				dtTo.Value = dateRangeValues.toDate;
				Service.SelectItemInCombo(cmbDateSetting, "Custom");
			}
			else
			{
				Service.SelectItemInCombo(cmbDateSetting, dateRangeValues.dateType);
			}
		}

		private void cmbDateSetting_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(cmbDateSetting.Text == "Custom")
			{
				dtFrom.Visible = true;
				dtTo.Visible = true;
				lblDate.Visible = false;
			}
			else
			{
				dtFrom.Visible = false;
				dtTo.Visible = false;
				lblDate.Visible = true;
				// All Dates clears the label rather than showing its far-apart bounds.
				if(cmbDateSetting.Text == "All Dates")
					lblDate.Text = "";
				else
					lblDate.Text = this.StartDate.ToShortDateString() + " to " + this.EndDate.ToShortDateString();
			}
		}
	}
}
