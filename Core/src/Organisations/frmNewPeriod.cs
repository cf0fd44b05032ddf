/*
 * Edits one row of tblInvolvementPeriod through a small dialog with a period name, a start date
 * and an end date. The constructor used decides the row: either an existing period, queried by id
 * and copied into the controls, or a new row, which can be tied to an involvement id. OK copies
 * the controls back into the row, sets involvement_id only on a new row, saves, and closes with
 * DialogResult.OK. Changing either date picker rebuilds the period name from the two years.
 * SetDates fills both pickers from day and month strings, so those strings must be set through the
 * setters first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Renlabex;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Organisations
{
	using static Renlabex.Omega.Core.Managers;
	public class frmNewPeriod : OmegaBaseForm
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label label2;
		private Renlabex.Controls.SmartDateTimePicker period_end;
		private System.Windows.Forms.Label label1;
		private Renlabex.Controls.SmartDateTimePicker period_start;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox period_name;
		private Table tblInvolvementPeriod;
        private string invID;
		private DateTime startDate, endDate;
		private string startDay, endDay, startMonth, endMonth;

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.period_name = new System.Windows.Forms.TextBox();
			this.period_start = new Renlabex.Controls.SmartDateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.period_end = new Renlabex.Controls.SmartDateTimePicker();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.label2);
			this.screenPanel1.Controls.Add(this.period_end);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Controls.Add(this.period_start);
			this.screenPanel1.Controls.Add(this.label7);
			this.screenPanel1.Controls.Add(this.period_name);
			this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.calendar_shadow_24;
			this.screenPanel1.ScreenName = "Organisation Period";
			this.screenPanel1.Size = new System.Drawing.Size(255, 161);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancel);
			this.pnlButtonBar.Controls.Add(this.cmdOK);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 161);
			this.pnlButtonBar.Size = new System.Drawing.Size(255, 50);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(155, 10);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 28);
			this.cmdCancel.TabIndex = 41;
			this.cmdCancel.Text = "    &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.BackColor = System.Drawing.Color.WhiteSmoke;
			this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOK.Location = new System.Drawing.Point(65, 10);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 28);
			this.cmdOK.TabIndex = 40;
			this.cmdOK.Text = "    &OK";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Location = new System.Drawing.Point(10, 55);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 23);
			this.label7.TabIndex = 42;
			this.label7.Text = "Period Name";
			// 
			// period_name
			// 
			this.period_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.period_name.Location = new System.Drawing.Point(88, 53);
			this.period_name.Name = "period_name";
			this.period_name.Size = new System.Drawing.Size(134, 20);
			this.period_name.TabIndex = 41;
			// 
			// period_start
			// 
			this.period_start.Location = new System.Drawing.Point(88, 83);
			this.period_start.Name = "period_start";
			this.period_start.Size = new System.Drawing.Size(134, 20);
			this.period_start.TabIndex = 43;
			this.period_start.ValueChanged += new System.EventHandler(this.period_start_ValueChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Location = new System.Drawing.Point(10, 85);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 44;
			this.label1.Text = "Period Start";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Location = new System.Drawing.Point(10, 114);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 46;
			this.label2.Text = "Period End";
			// 
			// period_end
			// 
			this.period_end.Location = new System.Drawing.Point(88, 112);
			this.period_end.Name = "period_end";
			this.period_end.Size = new System.Drawing.Size(134, 20);
			this.period_end.TabIndex = 45;
			this.period_end.ValueChanged += new System.EventHandler(this.period_end_ValueChanged);
			// 
			// frmNewPeriod
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(255, 211);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewPeriod";
			this.Text = "Organisation Period";
			this.screenPanel1.ResumeLayout(false);
			this.screenPanel1.PerformLayout();
			this.pnlButtonBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// A periodID that does not parse leaves periodId at 0, and that 0 is still used in the
		/// query.
		/// </summary>
		public frmNewPeriod(string invID, string periodID)
		{
			InitializeComponent();

			long periodId;
			long.TryParse(periodID, out periodId);

			tblInvolvementPeriod = RelationshipManager.Tables["tblInvolvementPeriod"];
			tblInvolvementPeriod.Query("involvement_period_id = " + periodId);

			tblInvolvementPeriod.PopulateControlData(this);

			this.invID = invID;
		}

		/// <summary>
		/// Starts a blank row; the given invID is written into involvement_id when OK saves it.
		/// </summary>
		public frmNewPeriod(string invID)
		{
			InitializeComponent();

			tblInvolvementPeriod = RelationshipManager.Tables["tblInvolvementPeriod"];
			tblInvolvementPeriod.NewRecord();

			this.invID = invID;
		}

		/// <summary>
		/// With no involvement given, a new row is saved with involvement_id "0".
		/// </summary>
		public frmNewPeriod()
		{
			InitializeComponent();

			tblInvolvementPeriod = RelationshipManager.Tables["tblInvolvementPeriod"];
			tblInvolvementPeriod.NewRecord();

			invID = "0";
		}
		#endregion

		#region Init

		/// <summary>
		/// A blank or whitespace-only name shows an alert and leaves the dialog open, with nothing
		/// saved.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// check you have name in name field
			if(period_name.Text.Trim() == "")
			{
				Prompt.Alert("Sorry you must enter a period name.", "New Period");
			}
			else
			{
				tblInvolvementPeriod.GatherControlData(this);
				// Only new rows get involvement_id, so editing an existing period keeps its
				// current involvement.
				if (tblInvolvementPeriod.IsNewRow) tblInvolvementPeriod.CurrentRow["involvement_id"] = invID;
				tblInvolvementPeriod.Save();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// The four write-only day and month setters only store strings; SetDates reads them later.
		/// </summary>
		public string StartDay
		{
			set
			{
				startDay = value;
			}
		}

		public string StartMonth
		{
			set
			{
				startMonth = value;
			}
		}

		public string EndDay
		{
			set
			{
				endDay = value;
			}
		}

		public string EndMonth
		{
			set
			{
				endMonth = value;
			}
		}

		/// <summary>
		/// Returns the picker's current value whether or not it has been saved.
		/// </summary>
		public DateTime PeriodStart
		{
			get
			{
				return period_start.Value;
			}
		}

		public DateTime PeriodEnd
		{
			get
			{
				return period_end.Value;
			}
		}

		public string PeriodName
		{
			get
			{
				return period_name.Text.Trim().ToString();
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reads the involvement's start and end dates and splits them into the day and month
		/// strings that SetDates reads.
		/// </summary>
		private void GetDates()
		{
			long involvementId;
			long.TryParse(invID, out involvementId);

			// get the start and end fields from the database for the involvement
			DataTable dateReader = DataManager.Query("SELECT involvement_start, involvement_end FROM tblInvolvement WHERE involvement_id = " + involvementId);
			startDate = DateTime.Parse(dateReader.Rows[0]["involvement_start"].ToString());
			endDate = DateTime.Parse(dateReader.Rows[0]["involvement_end"].ToString());

			// load into class variables
			startDay = startDate.Day.ToString(); startMonth = startDate.Month.ToString();
			endDay = endDate.Day.ToString(); endMonth = endDate.Month.ToString();
		}

		/// <summary>
		/// All four strings must hold integers, or int.Parse throws. The start is placed in the
		/// current year, and the end in the current or the next year. Example: start month 4 day 1
		/// and end month 3 day 31 fail the test below, so the end goes into next year.
		/// </summary>
		public void SetDates()
		{
			// populate the dates with this years dates
			period_start.Value = new DateTime(DateTime.Now.Year, int.Parse(startMonth), int.Parse(startDay));
			
			// The end stays in the current year only when it falls strictly later in the year than
			// the start. An equal day and month goes to next year. Month equality here compares
			// the strings as written.
			if(int.Parse(startMonth) < int.Parse(endMonth) || (startMonth == endMonth && int.Parse(startDay) < int.Parse(endDay)))
			{
				period_end.Value = new DateTime(DateTime.Now.Year, int.Parse(endMonth), int.Parse(endDay));
			}
			else
			{
				period_end.Value = new DateTime(DateTime.Now.AddYears(1).Year, int.Parse(endMonth), int.Parse(endDay));
			}			
		}

		/// <summary>
		/// Gives a single-year period the start year as its name, and otherwise names it
		/// "startYear-endYear". period_end_ValueChanged repeats this rule.
		/// </summary>
		private void period_start_ValueChanged(object sender, System.EventArgs e)
		{
			if(period_start.Value.Year == period_end.Value.Year)
			{
				period_name.Text = period_start.Value.Year.ToString();
			}
			else
			{
				period_name.Text = period_start.Value.Year + "-" + period_end.Value.Year;
			}
		}

		/// <summary>
		/// Same naming rule as period_start_ValueChanged, so either picker change keeps the name in
		/// step.
		/// </summary>
		private void period_end_ValueChanged(object sender, System.EventArgs e)
		{
			if(period_start.Value.Year == period_end.Value.Year)
			{
				period_name.Text = period_start.Value.Year.ToString();
			}
			else
			{
				period_name.Text = period_start.Value.Year + "-" + period_end.Value.Year;
			}
		}
		#endregion

	}
}
