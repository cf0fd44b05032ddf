namespace Renlabex.Omega 
{
    partial class HospitalVisits
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTo = new Renlabex.Controls.SmartDateTimePicker();
            this.dateFrom = new Renlabex.Controls.SmartDateTimePicker();
            this.chkStaffFilter = new System.Windows.Forms.CheckBox();
            this.cmbStaff = new System.Windows.Forms.ComboBox();
            this.groupBoxArea1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.screenPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Controls.Add(this.chkStaffFilter);
            this.groupBoxArea1.Controls.Add(this.cmbStaff);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.dateFrom);
            this.groupBoxArea1.Controls.Add(this.dateTo);
            this.groupBoxArea1.Size = new System.Drawing.Size(402, 182);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(402, 182);
            // 
            // screenPanel1
            // 
            this.screenPanel1.ScreenName = "Hospital Visits";
            this.screenPanel1.Size = new System.Drawing.Size(417, 231);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 231);
            this.pnlButtonBar.Size = new System.Drawing.Size(417, 50);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(350, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use this report to give you a list of hospital visits over the specified period";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(17, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Visited between:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(156, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "and";
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(185, 85);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(130, 20);
            this.dateTo.TabIndex = 9;
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(20, 85);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(130, 20);
            this.dateFrom.TabIndex = 8;
            // 
            // chkStaffFilter
            // 
            this.chkStaffFilter.AutoSize = true;
            this.chkStaffFilter.Location = new System.Drawing.Point(20, 125);
            this.chkStaffFilter.Name = "chkStaffFilter";
            this.chkStaffFilter.Size = new System.Drawing.Size(125, 17);
            this.chkStaffFilter.TabIndex = 21;
            this.chkStaffFilter.Text = "Filter by staff member";
            this.chkStaffFilter.UseVisualStyleBackColor = true;
            this.chkStaffFilter.CheckedChanged += new System.EventHandler(this.chkStaffFilter_CheckedChanged);
            // 
            // cmbStaff
            // 
            this.cmbStaff.Enabled = false;
            this.cmbStaff.FormattingEnabled = true;
            this.cmbStaff.Location = new System.Drawing.Point(20, 148);
            this.cmbStaff.Name = "cmbStaff";
            this.cmbStaff.Size = new System.Drawing.Size(130, 21);
            this.cmbStaff.TabIndex = 20;
            // 
            // HospitalVisits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 281);
            this.Name = "HospitalVisits";
            this.ReportText = "Hospital Visits";
            this.Text = "Hospital Visits";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.screenPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private Renlabex.Controls.SmartDateTimePicker dateFrom;
        private Renlabex.Controls.SmartDateTimePicker dateTo;
        private System.Windows.Forms.CheckBox chkStaffFilter;
        private System.Windows.Forms.ComboBox cmbStaff;
    }
}
