namespace Renlabex.Omega.InfoTabs
{
    partial class NamingTab
    {
        private void InitializeComponent()
        {
            name_salutation_general = new System.Windows.Forms.TextBox();
            name_salutation_formal = new System.Windows.Forms.TextBox();
            name_salutation_legal = new System.Windows.Forms.TextBox();
            name_salutation_report = new System.Windows.Forms.TextBox();
            name_address_general = new System.Windows.Forms.TextBox();
            record_lock_names = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            name_address_legal = new System.Windows.Forms.TextBox();
            name_address_report = new System.Windows.Forms.TextBox();
            name_address_formal = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            label8 = new System.Windows.Forms.Label();
            groupBoxArea1.SuspendLayout();
            groupBoxArea2.SuspendLayout();
            SuspendLayout();
            // 
            // name_salutation_general
            // 
            name_salutation_general.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_salutation_general.Location = new System.Drawing.Point(93, 37);
            name_salutation_general.Name = "name_salutation_general";
            name_salutation_general.Size = new System.Drawing.Size(185, 20);
            name_salutation_general.TabIndex = 0;
            // 
            // name_salutation_formal
            // 
            name_salutation_formal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_salutation_formal.Location = new System.Drawing.Point(93, 63);
            name_salutation_formal.Name = "name_salutation_formal";
            name_salutation_formal.Size = new System.Drawing.Size(185, 20);
            name_salutation_formal.TabIndex = 1;
            // 
            // name_salutation_legal
            // 
            name_salutation_legal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_salutation_legal.Location = new System.Drawing.Point(93, 89);
            name_salutation_legal.Name = "name_salutation_legal";
            name_salutation_legal.Size = new System.Drawing.Size(185, 20);
            name_salutation_legal.TabIndex = 2;
            // 
            // name_salutation_report
            // 
            name_salutation_report.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_salutation_report.Location = new System.Drawing.Point(93, 115);
            name_salutation_report.Name = "name_salutation_report";
            name_salutation_report.Size = new System.Drawing.Size(185, 20);
            name_salutation_report.TabIndex = 3;
            // 
            // name_address_general
            // 
            name_address_general.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_address_general.Location = new System.Drawing.Point(86, 37);
            name_address_general.Name = "name_address_general";
            name_address_general.Size = new System.Drawing.Size(185, 20);
            name_address_general.TabIndex = 4;
            // 
            // record_lock_names
            // 
            record_lock_names.AutoSize = true;
            record_lock_names.Location = new System.Drawing.Point(12, 13);
            record_lock_names.Name = "record_lock_names";
            record_lock_names.Size = new System.Drawing.Size(131, 17);
            record_lock_names.TabIndex = 0;
            record_lock_names.Text = " Lock Naming Options";
            record_lock_names.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(17, 40);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 13);
            label1.TabIndex = 6;
            label1.Text = "General";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(17, 65);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(38, 13);
            label2.TabIndex = 7;
            label2.Text = "Formal";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(17, 91);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(33, 13);
            label3.TabIndex = 8;
            label3.Text = "Legal";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(17, 117);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(39, 13);
            label4.TabIndex = 9;
            label4.Text = "Report";
            // 
            // name_address_legal
            // 
            name_address_legal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_address_legal.Location = new System.Drawing.Point(86, 89);
            name_address_legal.Name = "name_address_legal";
            name_address_legal.Size = new System.Drawing.Size(185, 20);
            name_address_legal.TabIndex = 10;
            // 
            // name_address_report
            // 
            name_address_report.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_address_report.Location = new System.Drawing.Point(86, 115);
            name_address_report.Name = "name_address_report";
            name_address_report.Size = new System.Drawing.Size(185, 20);
            name_address_report.TabIndex = 11;
            // 
            // name_address_formal
            // 
            name_address_formal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            name_address_formal.Location = new System.Drawing.Point(86, 63);
            name_address_formal.Name = "name_address_formal";
            name_address_formal.Size = new System.Drawing.Size(185, 20);
            name_address_formal.TabIndex = 5;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(10, 41);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(44, 13);
            label5.TabIndex = 13;
            label5.Text = "General";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(10, 65);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(38, 13);
            label6.TabIndex = 14;
            label6.Text = "Formal";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(10, 91);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(33, 13);
            label7.TabIndex = 15;
            label7.Text = "Legal";
            // 
            // groupBoxArea1
            // 
            groupBoxArea1.BackColor = System.Drawing.Color.White;
            groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            groupBoxArea1.Controls.Add(name_salutation_general);
            groupBoxArea1.Controls.Add(name_salutation_formal);
            groupBoxArea1.Controls.Add(name_salutation_legal);
            groupBoxArea1.Controls.Add(name_salutation_report);
            groupBoxArea1.Controls.Add(label1);
            groupBoxArea1.Controls.Add(label2);
            groupBoxArea1.Controls.Add(label3);
            groupBoxArea1.Controls.Add(label4);
            groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            groupBoxArea1.Highlighted = false;
            groupBoxArea1.Location = new System.Drawing.Point(12, 36);
            groupBoxArea1.Name = "groupBoxArea1";
            groupBoxArea1.Size = new System.Drawing.Size(294, 162);
            groupBoxArea1.TabIndex = 1;
            groupBoxArea1.Title = "Saluation";
            groupBoxArea1.TitleColor = System.Drawing.Color.White;
            groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // groupBoxArea2
            // 
            groupBoxArea2.BackColor = System.Drawing.Color.White;
            groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            groupBoxArea2.Controls.Add(label8);
            groupBoxArea2.Controls.Add(name_address_general);
            groupBoxArea2.Controls.Add(name_address_legal);
            groupBoxArea2.Controls.Add(label7);
            groupBoxArea2.Controls.Add(name_address_report);
            groupBoxArea2.Controls.Add(label6);
            groupBoxArea2.Controls.Add(name_address_formal);
            groupBoxArea2.Controls.Add(label5);
            groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            groupBoxArea2.Highlighted = false;
            groupBoxArea2.Location = new System.Drawing.Point(312, 36);
            groupBoxArea2.Name = "groupBoxArea2";
            groupBoxArea2.Size = new System.Drawing.Size(295, 162);
            groupBoxArea2.TabIndex = 2;
            groupBoxArea2.Title = "Address";
            groupBoxArea2.TitleColor = System.Drawing.Color.White;
            groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(10, 117);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(39, 13);
            label8.TabIndex = 16;
            label8.Text = "Report";
            // 
            // NamingTab
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(groupBoxArea2);
            Controls.Add(groupBoxArea1);
            Controls.Add(record_lock_names);
            Description = "Edit the record's naming options";
            Name = "NamingTab";
            Priority = 5;
            Size = new System.Drawing.Size(617, 219);
            Title = "Naming";
            groupBoxArea1.ResumeLayout(false);
            groupBoxArea1.PerformLayout();
            groupBoxArea2.ResumeLayout(false);
            groupBoxArea2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
