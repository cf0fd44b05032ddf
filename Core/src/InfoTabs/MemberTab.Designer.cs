namespace Renlabex.Omega.InfoTabs
{
    partial class MemberTab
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.label1 = new System.Windows.Forms.Label();
            this.person_title = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.person_forename = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.person_middle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.person_surname = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.person_greeting = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.person_gender = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.person_dob = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.marital_status = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.employment_status = new System.Windows.Forms.ComboBox();
            this.non_member = new System.Windows.Forms.CheckBox();
            this.person_deceased = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.person_deceased_date = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.record_address_house = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.record_address_no = new System.Windows.Forms.TextBox();
            this.record_address_flat = new System.Windows.Forms.TextBox();
            this.record_address_street = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.record_address_2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.record_address_town = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.record_address_county = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.record_address_postcode = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.record_phone = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.person_phone_mobile = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.record_email = new System.Windows.Forms.TextBox();
            this.groupBoxArea1.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.person_title);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.person_forename);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.person_middle);
            this.groupBoxArea1.Controls.Add(this.label4);
            this.groupBoxArea1.Controls.Add(this.person_surname);
            this.groupBoxArea1.Controls.Add(this.label5);
            this.groupBoxArea1.Controls.Add(this.person_greeting);
            this.groupBoxArea1.Controls.Add(this.label6);
            this.groupBoxArea1.Controls.Add(this.person_gender);
            this.groupBoxArea1.Controls.Add(this.label7);
            this.groupBoxArea1.Controls.Add(this.person_dob);
            this.groupBoxArea1.Controls.Add(this.label8);
            this.groupBoxArea1.Controls.Add(this.marital_status);
            this.groupBoxArea1.Controls.Add(this.label9);
            this.groupBoxArea1.Controls.Add(this.employment_status);
            this.groupBoxArea1.Controls.Add(this.non_member);
            this.groupBoxArea1.Controls.Add(this.person_deceased);
            this.groupBoxArea1.Controls.Add(this.label10);
            this.groupBoxArea1.Controls.Add(this.person_deceased_date);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(6, 8);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(265, 288);
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Person's General Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.label11);
            this.groupBoxArea2.Controls.Add(this.record_address_house);
            this.groupBoxArea2.Controls.Add(this.label12);
            this.groupBoxArea2.Controls.Add(this.record_address_no);
            this.groupBoxArea2.Controls.Add(this.record_address_flat);
            this.groupBoxArea2.Controls.Add(this.record_address_street);
            this.groupBoxArea2.Controls.Add(this.label13);
            this.groupBoxArea2.Controls.Add(this.record_address_2);
            this.groupBoxArea2.Controls.Add(this.label14);
            this.groupBoxArea2.Controls.Add(this.record_address_town);
            this.groupBoxArea2.Controls.Add(this.label15);
            this.groupBoxArea2.Controls.Add(this.record_address_county);
            this.groupBoxArea2.Controls.Add(this.label16);
            this.groupBoxArea2.Controls.Add(this.record_address_postcode);
            this.groupBoxArea2.Controls.Add(this.label17);
            this.groupBoxArea2.Controls.Add(this.record_phone);
            this.groupBoxArea2.Controls.Add(this.label18);
            this.groupBoxArea2.Controls.Add(this.person_phone_mobile);
            this.groupBoxArea2.Controls.Add(this.label19);
            this.groupBoxArea2.Controls.Add(this.record_email);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(277, 8);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(265, 288);
            this.groupBoxArea2.TabIndex = 1;
            this.groupBoxArea2.Title = "Address and Contact Details";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 30);
            this.label1.Name = "label1";
            this.label1.TabIndex = 101;
            this.label1.Text = "Title";
            // 
            // person_title
            // 
            this.person_title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_title.Location = new System.Drawing.Point(88, 28);
            this.person_title.Name = "person_title";
            this.person_title.Size = new System.Drawing.Size(60, 20);
            this.person_title.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 53);
            this.label2.Name = "label2";
            this.label2.TabIndex = 102;
            this.label2.Text = "Forename";
            // 
            // person_forename
            // 
            this.person_forename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_forename.Location = new System.Drawing.Point(88, 51);
            this.person_forename.Name = "person_forename";
            this.person_forename.Size = new System.Drawing.Size(165, 20);
            this.person_forename.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 76);
            this.label3.Name = "label3";
            this.label3.TabIndex = 103;
            this.label3.Text = "Middle Name(s)";
            // 
            // person_middle
            // 
            this.person_middle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_middle.Location = new System.Drawing.Point(88, 74);
            this.person_middle.Name = "person_middle";
            this.person_middle.Size = new System.Drawing.Size(165, 20);
            this.person_middle.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 104;
            this.label4.Text = "Surname";
            // 
            // person_surname
            // 
            this.person_surname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_surname.Validating += new System.ComponentModel.CancelEventHandler(this.person_surname_Validating);
            this.person_surname.Location = new System.Drawing.Point(88, 97);
            this.person_surname.Name = "person_surname";
            this.person_surname.Size = new System.Drawing.Size(165, 20);
            this.person_surname.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 122);
            this.label5.Name = "label5";
            this.label5.TabIndex = 105;
            this.label5.Text = "Known As";
            // 
            // person_greeting
            // 
            this.person_greeting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_greeting.Location = new System.Drawing.Point(88, 120);
            this.person_greeting.Name = "person_greeting";
            this.person_greeting.Size = new System.Drawing.Size(165, 20);
            this.person_greeting.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 145);
            this.label6.Name = "label6";
            this.label6.TabIndex = 106;
            this.label6.Text = "Gender";
            // 
            // person_gender
            // 
            this.person_gender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.person_gender.FormattingEnabled = true;
            this.person_gender.Location = new System.Drawing.Point(88, 143);
            this.person_gender.Name = "person_gender";
            this.person_gender.Size = new System.Drawing.Size(100, 21);
            this.person_gender.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 168);
            this.label7.Name = "label7";
            this.label7.TabIndex = 107;
            this.label7.Text = "Date of Birth";
            // 
            // person_dob
            // 
            this.person_dob.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_dob.Date = new System.DateTime(((long)(0)));
            this.person_dob.Location = new System.Drawing.Point(88, 166);
            this.person_dob.Name = "person_dob";
            this.person_dob.ProcessKeyUp = false;
            this.person_dob.Size = new System.Drawing.Size(100, 20);
            this.person_dob.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 191);
            this.label8.Name = "label8";
            this.label8.TabIndex = 108;
            this.label8.Text = "Marital Status";
            // 
            // marital_status
            // 
            this.marital_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.marital_status.FormattingEnabled = true;
            this.marital_status.Location = new System.Drawing.Point(88, 189);
            this.marital_status.Name = "marital_status";
            this.marital_status.Size = new System.Drawing.Size(165, 21);
            this.marital_status.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 214);
            this.label9.Name = "label9";
            this.label9.TabIndex = 109;
            this.label9.Text = "Employment";
            // 
            // employment_status
            // 
            this.employment_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.employment_status.FormattingEnabled = true;
            this.employment_status.Location = new System.Drawing.Point(88, 212);
            this.employment_status.Name = "employment_status";
            this.employment_status.Size = new System.Drawing.Size(165, 21);
            this.employment_status.TabIndex = 8;
            // 
            // non_member
            // 
            this.non_member.Location = new System.Drawing.Point(13, 235);
            this.non_member.Name = "non_member";
            this.non_member.Size = new System.Drawing.Size(150, 17);
            this.non_member.TabIndex = 9;
            this.non_member.Text = "Not a member";
            this.non_member.UseVisualStyleBackColor = true;
            // 
            // person_deceased
            // 
            this.person_deceased.Location = new System.Drawing.Point(13, 259);
            this.person_deceased.Name = "person_deceased";
            this.person_deceased.Size = new System.Drawing.Size(70, 17);
            this.person_deceased.TabIndex = 10;
            this.person_deceased.Text = "Deceased";
            this.person_deceased.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(70, 260);
            this.label10.Name = "label10";
            this.label10.TabIndex = 110;
            this.label10.Text = "on";
            // 
            // person_deceased_date
            // 
            this.person_deceased_date.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_deceased_date.Date = new System.DateTime(((long)(0)));
            this.person_deceased_date.Location = new System.Drawing.Point(88, 258);
            this.person_deceased_date.Name = "person_deceased_date";
            this.person_deceased_date.ProcessKeyUp = false;
            this.person_deceased_date.Size = new System.Drawing.Size(100, 20);
            this.person_deceased_date.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 30);
            this.label11.Name = "label11";
            this.label11.TabIndex = 111;
            this.label11.Text = "House Name";
            // 
            // record_address_house
            // 
            this.record_address_house.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_house.Location = new System.Drawing.Point(88, 28);
            this.record_address_house.Name = "record_address_house";
            this.record_address_house.Size = new System.Drawing.Size(165, 20);
            this.record_address_house.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 53);
            this.label12.Name = "label12";
            this.label12.TabIndex = 112;
            this.label12.Text = "Address 1";
            // 
            // record_address_no
            // 
            this.record_address_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_no.Location = new System.Drawing.Point(88, 51);
            this.record_address_no.Name = "record_address_no";
            this.record_address_no.Size = new System.Drawing.Size(30, 20);
            this.record_address_no.TabIndex = 13;
            // 
            // record_address_flat
            // 
            this.record_address_flat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_flat.Location = new System.Drawing.Point(122, 51);
            this.record_address_flat.Name = "record_address_flat";
            this.record_address_flat.Size = new System.Drawing.Size(20, 20);
            this.record_address_flat.TabIndex = 14;
            // 
            // record_address_street
            // 
            this.record_address_street.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_street.Location = new System.Drawing.Point(146, 51);
            this.record_address_street.Name = "record_address_street";
            this.record_address_street.Size = new System.Drawing.Size(107, 20);
            this.record_address_street.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 76);
            this.label13.Name = "label13";
            this.label13.TabIndex = 113;
            this.label13.Text = "Address 2";
            // 
            // record_address_2
            // 
            this.record_address_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_2.Location = new System.Drawing.Point(88, 74);
            this.record_address_2.Name = "record_address_2";
            this.record_address_2.Size = new System.Drawing.Size(165, 20);
            this.record_address_2.TabIndex = 16;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 99);
            this.label14.Name = "label14";
            this.label14.TabIndex = 114;
            this.label14.Text = "Town";
            // 
            // record_address_town
            // 
            this.record_address_town.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_town.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.record_address_town.Location = new System.Drawing.Point(88, 97);
            this.record_address_town.Name = "record_address_town";
            this.record_address_town.Size = new System.Drawing.Size(165, 20);
            this.record_address_town.TabIndex = 17;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 122);
            this.label15.Name = "label15";
            this.label15.TabIndex = 115;
            this.label15.Text = "County";
            // 
            // record_address_county
            // 
            this.record_address_county.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_county.Location = new System.Drawing.Point(88, 120);
            this.record_address_county.Name = "record_address_county";
            this.record_address_county.Size = new System.Drawing.Size(165, 20);
            this.record_address_county.TabIndex = 18;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 145);
            this.label16.Name = "label16";
            this.label16.TabIndex = 116;
            this.label16.Text = "Postcode";
            // 
            // record_address_postcode
            // 
            this.record_address_postcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_postcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.record_address_postcode.Location = new System.Drawing.Point(88, 143);
            this.record_address_postcode.Name = "record_address_postcode";
            this.record_address_postcode.Size = new System.Drawing.Size(165, 20);
            this.record_address_postcode.TabIndex = 19;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 168);
            this.label17.Name = "label17";
            this.label17.TabIndex = 117;
            this.label17.Text = "Phone";
            // 
            // record_phone
            // 
            this.record_phone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_phone.Location = new System.Drawing.Point(88, 166);
            this.record_phone.Name = "record_phone";
            this.record_phone.Size = new System.Drawing.Size(165, 20);
            this.record_phone.TabIndex = 20;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 191);
            this.label18.Name = "label18";
            this.label18.TabIndex = 118;
            this.label18.Text = "Mobile";
            // 
            // person_phone_mobile
            // 
            this.person_phone_mobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.person_phone_mobile.Location = new System.Drawing.Point(88, 189);
            this.person_phone_mobile.Name = "person_phone_mobile";
            this.person_phone_mobile.Size = new System.Drawing.Size(165, 20);
            this.person_phone_mobile.TabIndex = 21;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 214);
            this.label19.Name = "label19";
            this.label19.TabIndex = 119;
            this.label19.Text = "Email";
            // 
            // record_email
            // 
            this.record_email.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_email.Location = new System.Drawing.Point(88, 212);
            this.record_email.Name = "record_email";
            this.record_email.Size = new System.Drawing.Size(165, 20);
            this.record_email.TabIndex = 22;
            // 
            // MemberTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBoxArea1);
            this.Controls.Add(this.groupBoxArea2);
            this.Description = "Edit the person's name, address and general details";
            this.Name = "MemberTab";
            this.Priority = 0;
            this.Size = new System.Drawing.Size(548, 300);
            this.Title = "Person Info";
            this.groupBoxArea1.ResumeLayout(false);
            this.groupBoxArea1.PerformLayout();
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox person_title;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox person_forename;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox person_middle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox person_surname;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox person_greeting;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox person_gender;
        private System.Windows.Forms.Label label7;
        private Renlabex.Controls.RenlabexCalendarTextBox person_dob;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox marital_status;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox employment_status;
        private System.Windows.Forms.CheckBox non_member;
        private System.Windows.Forms.CheckBox person_deceased;
        private System.Windows.Forms.Label label10;
        private Renlabex.Controls.RenlabexCalendarTextBox person_deceased_date;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox record_address_house;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox record_address_no;
        private System.Windows.Forms.TextBox record_address_flat;
        private System.Windows.Forms.TextBox record_address_street;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox record_address_2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox record_address_town;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox record_address_county;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox record_address_postcode;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox record_phone;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox person_phone_mobile;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox record_email;
    }
}
