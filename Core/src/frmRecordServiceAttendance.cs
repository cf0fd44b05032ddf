/*
 * Records the head count for one service, morning or evening, on a chosen date into tblAttendance.
 * The constructor sets the date to the most recent Sunday and the count to zero. Save checks that
 * the count is a whole number and looks for an existing row with the same date and morning flag.
 * It asks before replacing such a row, then inserts the new row and closes the form.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
namespace Renlabex.Omega
{
	/// <summary>
	/// Summary description for frmRecordServiceAttendance.
	/// </summary>
	public class frmRecordServiceAttendance : OmegaBaseForm
	{
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private RadioButton rbEvening;
        private RadioButton rbMorning;
        private Button cmdCancel;
        private Button cmdRecordAttendance;
        private Label label1;
        private Renlabex.Controls.SmartDateTimePicker attend_date;
        private Label label2;
        private Renlabex.Controls.NumericTextBox txtAttend;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmRecordServiceAttendance()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Steps back one day at a time until Sunday; for example, a Wednesday goes back three
            // days and a Sunday stays put. The check compares the enum name, so it does not depend
            // on culture.
            DateTime dtDate = DateTime.Today;
            while(dtDate.DayOfWeek.ToString() != "Sunday")
            dtDate = dtDate.AddDays(-1);
            this.attend_date.Value = dtDate;
            this.txtAttend.Text = "0";
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRecordAttendance = new System.Windows.Forms.Button();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.txtAttend = new Renlabex.Controls.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.attend_date = new Renlabex.Controls.SmartDateTimePicker();
            this.rbEvening = new System.Windows.Forms.RadioButton();
            this.rbMorning = new System.Windows.Forms.RadioButton();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.groupBoxArea1);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.users_family_shadow_24;
            this.screenPanel1.ScreenName = "Record Service Attendance";
            this.screenPanel1.Size = new System.Drawing.Size(384, 163);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdRecordAttendance);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 163);
            this.pnlButtonBar.Size = new System.Drawing.Size(384, 50);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(288, 11);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 37;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRecordAttendance
            // 
            this.cmdRecordAttendance.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cmdRecordAttendance.DialogResult = DialogResult.Cancel;
            this.cmdRecordAttendance.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdRecordAttendance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRecordAttendance.Location = new System.Drawing.Point(195, 12);
            this.cmdRecordAttendance.Name = "cmdRecordAttendance";
            this.cmdRecordAttendance.Size = new System.Drawing.Size(88, 28);
            this.cmdRecordAttendance.TabIndex = 36;
            this.cmdRecordAttendance.Text = "    &Save";
            this.cmdRecordAttendance.Click += new System.EventHandler(this.cmdRecordAttendance_Click);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.txtAttend);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.attend_date);
            this.groupBoxArea1.Controls.Add(this.rbEvening);
            this.groupBoxArea1.Controls.Add(this.rbMorning);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(3, 37);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(378, 123);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Record date of service and attendance";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // txtAttend
            // 
            this.txtAttend.AllowDecimalValues = false;
            this.txtAttend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAttend.Location = new System.Drawing.Point(91, 80);
            this.txtAttend.Name = "txtAttend";
            this.txtAttend.Size = new System.Drawing.Size(100, 20);
            this.txtAttend.TabIndex = 42;
            this.txtAttend.Text = "0";
            this.txtAttend.TreatBlankAsZero = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "Attendance";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Service Date";
            // 
            // attend_date
            // 
            this.attend_date.Location = new System.Drawing.Point(91, 42);
            this.attend_date.Name = "attend_date";
            this.attend_date.Size = new System.Drawing.Size(136, 20);
            this.attend_date.TabIndex = 39;
            // 
            // rbEvening
            // 
            this.rbEvening.Location = new System.Drawing.Point(305, 41);
            this.rbEvening.Name = "rbEvening";
            this.rbEvening.Size = new System.Drawing.Size(72, 24);
            this.rbEvening.TabIndex = 37;
            this.rbEvening.Text = "Evening";
            // 
            // rbMorning
            // 
            this.rbMorning.Checked = true;
            this.rbMorning.Location = new System.Drawing.Point(238, 41);
            this.rbMorning.Name = "rbMorning";
            this.rbMorning.Size = new System.Drawing.Size(64, 24);
            this.rbMorning.TabIndex = 35;
            this.rbMorning.TabStop = true;
            this.rbMorning.Text = "Morning";
            // 
            // frmRecordServiceAttendance
            // 
            this.AcceptButton = this.cmdRecordAttendance;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(384, 213);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecordServiceAttendance";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Record Service Attendance";
            this.screenPanel1.ResumeLayout(false);
            this.pnlButtonBar.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void cmdRecordAttendance_Click(object sender, EventArgs e)
        {
            // The two radio buttons share the group box, so an unchecked morning button means
            // evening; this flag is stored as attend_morn.
            bool morning = rbMorning.Checked;
            DateTime attendDate = this.attend_date.Value;
            int attendNumber;
            // TryParse rejects blank text, decimals and values outside the int range, so nothing
            // is written for them.
            if (!int.TryParse(this.txtAttend.Text, out attendNumber))
            {
                MessageBox.Show("Please check you have entered a number for attendance!", "Service Attendance", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A date plus morning flag identifies one service; the count is compared as text, so
            // any nonzero count triggers the prompt.
            string count = Managers.DataManager.ReturnValue("SELECT COUNT(*) FROM tblAttendance"
                + " WHERE attend_date = " + Managers.DataManager.ReturnValueAsString(attendDate, SqlType.SqlDate)
                + " AND attend_morn = " + Managers.DataManager.ReturnValueAsString(morning, SqlType.SqlBit)).ToString();
            if (count != "0")
            {
                // Yes deletes the existing row for that service so the insert below replaces it;
                // No leaves the table unchanged.
                if (MessageBox.Show("An entry for this service already exists. Would you like to change it? Pressing no will cancel.", "Service Attendance", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The old row is deleted before the insert attempt. The count has already
                    // been parsed above.
                    Managers.DataManager.Execute("DELETE FROM tblAttendance WHERE attend_date = " + Managers.DataManager.ReturnValueAsString(attendDate, SqlType.SqlDate) + " AND attend_morn = " + Managers.DataManager.ReturnValueAsString(morning, SqlType.SqlBit));
                }
                else
                    return;
            }
            try
            {
                // attendNumber is an int, so it is concatenated directly, while the date and flag
                // go through ReturnValueAsString to become SQL literals.
                Managers.DataManager.Execute("INSERT INTO tblAttendance (attend_date,attend_morn,attend_number) VALUES ("
                    + Managers.DataManager.ReturnValueAsString(attendDate, SqlType.SqlDate) + "," 
                    + Managers.DataManager.ReturnValueAsString(morning, SqlType.SqlBit) + "," 
                    + attendNumber + ")"
                );
                // On success the count resets to 0 and the form closes; on failure the form stays
                // open.
                this.txtAttend.Text = "0";
                MessageBox.Show("Attendance recorded successfully.", "Service Attendance", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception )
            {
                // Any failure of the insert shows the same message as a bad number.
                MessageBox.Show("Please check you have entered a number for attendance!", "Service Attendance", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
	}
}
