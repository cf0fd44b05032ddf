namespace Renlabex.Omega.Configurations
{
    partial class frmPastoralFrequency
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPastoralFrequency));
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.frequency_type_name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.frequency_type_days = new Renlabex.Controls.NumericTextBox();
            this.frequency_type_year = new Renlabex.Controls.NumericTextBox();
            this.frequency_type_months = new Renlabex.Controls.NumericTextBox();
            this.frequency_type_weeks = new Renlabex.Controls.NumericTextBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.frequency_type_name);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.label5);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.frequency_type_days);
            this.groupBoxArea1.Controls.Add(this.frequency_type_year);
            this.groupBoxArea1.Controls.Add(this.frequency_type_months);
            this.groupBoxArea1.Controls.Add(this.frequency_type_weeks);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(12, 12);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(302, 182);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Setup Pastoral Frequency";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // frequency_type_name
            // 
            this.frequency_type_name.Location = new System.Drawing.Point(112, 34);
            this.frequency_type_name.Name = "frequency_type_name";
            this.frequency_type_name.Size = new System.Drawing.Size(166, 20);
            this.frequency_type_name.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Weeks";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 148);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Years";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Days";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Months";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Frequency Name";
            // 
            // frequency_type_days
            // 
            this.frequency_type_days.AllowDecimalValues = false;
            this.frequency_type_days.Location = new System.Drawing.Point(112, 60);
            this.frequency_type_days.Name = "frequency_type_days";
            this.frequency_type_days.Size = new System.Drawing.Size(39, 20);
            this.frequency_type_days.TabIndex = 1;
            this.frequency_type_days.Text = "0";
            this.frequency_type_days.TreatBlankAsZero = false;
            // 
            // frequency_type_year
            // 
            this.frequency_type_year.AllowDecimalValues = false;
            this.frequency_type_year.Location = new System.Drawing.Point(112, 145);
            this.frequency_type_year.Name = "frequency_type_year";
            this.frequency_type_year.Size = new System.Drawing.Size(39, 20);
            this.frequency_type_year.TabIndex = 4;
            this.frequency_type_year.Text = "0";
            this.frequency_type_year.TreatBlankAsZero = false;
            // 
            // frequency_type_months
            // 
            this.frequency_type_months.AllowDecimalValues = false;
            this.frequency_type_months.Location = new System.Drawing.Point(112, 115);
            this.frequency_type_months.Name = "frequency_type_months";
            this.frequency_type_months.Size = new System.Drawing.Size(39, 20);
            this.frequency_type_months.TabIndex = 3;
            this.frequency_type_months.Text = "0";
            this.frequency_type_months.TreatBlankAsZero = false;
            // 
            // frequency_type_weeks
            // 
            this.frequency_type_weeks.AllowDecimalValues = false;
            this.frequency_type_weeks.Location = new System.Drawing.Point(112, 85);
            this.frequency_type_weeks.Name = "frequency_type_weeks";
            this.frequency_type_weeks.Size = new System.Drawing.Size(39, 20);
            this.frequency_type_weeks.TabIndex = 2;
            this.frequency_type_weeks.Text = "0";
            this.frequency_type_weeks.TreatBlankAsZero = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSave.Location = new System.Drawing.Point(124, 206);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(88, 28);
            this.cmdSave.TabIndex = 5;
            this.cmdSave.Text = "    &Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(226, 206);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmPastoralFrequency
            // 
            this.AcceptButton = this.cmdSave;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(329, 245);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.groupBoxArea1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPastoralFrequency";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pastoral Frequency";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private Renlabex.Controls.NumericTextBox frequency_type_days;
        private Renlabex.Controls.NumericTextBox frequency_type_year;
        private Renlabex.Controls.NumericTextBox frequency_type_months;
        private Renlabex.Controls.NumericTextBox frequency_type_weeks;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TextBox frequency_type_name;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
    }
}
