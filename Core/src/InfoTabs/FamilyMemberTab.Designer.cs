using Renlabex.Controls;

namespace Renlabex.Omega.InfoTabs
{
    partial class FamilyMemberTab
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FamilyMemberTab ) );
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.record_phone = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.record_name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.record_address_2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.record_address_flat = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.record_address_county = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.record_address_street = new System.Windows.Forms.TextBox();
            this.record_address_no = new System.Windows.Forms.TextBox();
            this.record_address_postcode = new System.Windows.Forms.TextBox();
            this.record_address_town = new System.Windows.Forms.TextBox();
            this.record_address_house = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.household_name = new System.Windows.Forms.TextBox();
            this.helpButton1 = new Renlabex.Controls.HelpButton();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.helpButton1);
            this.groupBoxArea1.Controls.Add(this.household_name);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.Controls.Add(this.record_phone);
            this.groupBoxArea1.Controls.Add(this.label2);
            this.groupBoxArea1.Controls.Add(this.record_name);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.Controls.Add(this.record_address_2);
            this.groupBoxArea1.Controls.Add(this.label14);
            this.groupBoxArea1.Controls.Add(this.label15);
            this.groupBoxArea1.Controls.Add(this.label21);
            this.groupBoxArea1.Controls.Add(this.label16);
            this.groupBoxArea1.Controls.Add(this.record_address_flat);
            this.groupBoxArea1.Controls.Add(this.label17);
            this.groupBoxArea1.Controls.Add(this.record_address_county);
            this.groupBoxArea1.Controls.Add(this.label19);
            this.groupBoxArea1.Controls.Add(this.record_address_street);
            this.groupBoxArea1.Controls.Add(this.record_address_no);
            this.groupBoxArea1.Controls.Add(this.record_address_postcode);
            this.groupBoxArea1.Controls.Add(this.record_address_town);
            this.groupBoxArea1.Controls.Add(this.record_address_house);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point( 12, 13 );
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size( 320, 312 );
            this.groupBoxArea1.TabIndex = 0;
            this.groupBoxArea1.Title = "Family General Details";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            // 
            // record_phone
            // 
            this.record_phone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_phone.Location = new System.Drawing.Point(109, 210);
            this.record_phone.Name = "record_phone";
            this.record_phone.Size = new System.Drawing.Size(181, 20);
            this.record_phone.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 63;
            this.label2.Text = "Phone";
            // 
            // record_name
            // 
            this.record_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_name.Location = new System.Drawing.Point(109, 33);
            this.record_name.Name = "record_name";
            this.record_name.Size = new System.Drawing.Size(181, 20);
            this.record_name.TabIndex = 0;
            this.record_name.TextChanged += new System.EventHandler(this.record_name_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 61;
            this.label1.Text = "Family Name";
            // 
            // record_address_2
            // 
            this.record_address_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_2.Location = new System.Drawing.Point(109, 107);
            this.record_address_2.Name = "record_address_2";
            this.record_address_2.Size = new System.Drawing.Size(181, 20);
            this.record_address_2.TabIndex = 5;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 158);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.TabIndex = 47;
            this.label14.Text = "County";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 183);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 13);
            this.label15.TabIndex = 48;
            this.label15.Text = "Postcode";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(16, 109);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(54, 13);
            this.label21.TabIndex = 60;
            this.label21.Text = "Address 2";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(16, 133);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(34, 13);
            this.label16.TabIndex = 49;
            this.label16.Text = "Town";
            // 
            // record_address_flat
            // 
            this.record_address_flat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_flat.Location = new System.Drawing.Point(150, 83);
            this.record_address_flat.Name = "record_address_flat";
            this.record_address_flat.Size = new System.Drawing.Size(23, 20);
            this.record_address_flat.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(16, 62);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 13);
            this.label17.TabIndex = 50;
            this.label17.Text = "House Name";
            // 
            // record_address_county
            // 
            this.record_address_county.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_county.Location = new System.Drawing.Point(109, 157);
            this.record_address_county.Name = "record_address_county";
            this.record_address_county.Size = new System.Drawing.Size(181, 20);
            this.record_address_county.TabIndex = 7;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 86);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 13);
            this.label19.TabIndex = 51;
            this.label19.Text = "Address 1";
            // 
            // record_address_street
            // 
            this.record_address_street.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_street.Location = new System.Drawing.Point(179, 83);
            this.record_address_street.Name = "record_address_street";
            this.record_address_street.Size = new System.Drawing.Size(111, 20);
            this.record_address_street.TabIndex = 4;
            // 
            // record_address_no
            // 
            this.record_address_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_no.Location = new System.Drawing.Point(108, 83);
            this.record_address_no.Name = "record_address_no";
            this.record_address_no.Size = new System.Drawing.Size(37, 20);
            this.record_address_no.TabIndex = 2;
            this.record_address_no.Validating += new System.ComponentModel.CancelEventHandler( this.record_address_no_Validating );
            // 
            // record_address_postcode
            // 
            this.record_address_postcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_postcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.record_address_postcode.Location = new System.Drawing.Point(109, 182);
            this.record_address_postcode.Name = "record_address_postcode";
            this.record_address_postcode.Size = new System.Drawing.Size(181, 20);
            this.record_address_postcode.TabIndex = 8;
            // 
            // record_address_town
            // 
            this.record_address_town.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_town.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.record_address_town.Location = new System.Drawing.Point(109, 132);
            this.record_address_town.Name = "record_address_town";
            this.record_address_town.Size = new System.Drawing.Size(181, 20);
            this.record_address_town.TabIndex = 6;
            // 
            // record_address_house
            // 
            this.record_address_house.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.record_address_house.Location = new System.Drawing.Point(109, 59);
            this.record_address_house.Name = "record_address_house";
            this.record_address_house.Size = new System.Drawing.Size(181, 20);
            this.record_address_house.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 264);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 64;
            this.label3.Text = "Household Name";
            // 
            // household_name
            // 
            this.household_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.household_name.Location = new System.Drawing.Point(109, 262);
            this.household_name.Name = "household_name";
            this.household_name.Size = new System.Drawing.Size(181, 20);
            this.household_name.TabIndex = 65;
            // 
            // helpButton1
            // 
            this.helpButton1.BackColor = System.Drawing.Color.Transparent;
            this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.ButtonText = "";
            this.helpButton1.HelpText = "If you want Omega to work out the best Household name leave this blank otherwise fill this in if you want to use this name.";
            this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
            this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
            this.helpButton1.Location = new System.Drawing.Point(296, 266);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
            this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
            this.helpButton1.Size = new System.Drawing.Size(16, 16);
            this.helpButton1.TabIndex = 66;
            this.helpButton1.TabStop = false;
            this.helpButton1.Tooltip = "";
            // 
            // FamilyMemberTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.Controls.Add( this.groupBoxArea1 );
			this.Description = "Edit the family's general info";
			this.Name = "FamilyMemberTab";
			this.Priority = 1;
			this.Size = new System.Drawing.Size( 395, 386 );
			this.Title = "Family Info";
			this.groupBoxArea1.ResumeLayout( false );
			this.groupBoxArea1.PerformLayout();
			this.ResumeLayout( false );

        }

        #endregion

        private GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.TextBox record_address_2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox record_address_flat;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox record_address_county;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox record_address_street;
        private System.Windows.Forms.TextBox record_address_no;
        private System.Windows.Forms.TextBox record_address_postcode;
        private System.Windows.Forms.TextBox record_address_town;
        private System.Windows.Forms.TextBox record_address_house;
        private System.Windows.Forms.TextBox record_name;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox record_phone;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private HelpButton helpButton1;
        private System.Windows.Forms.TextBox household_name;
    }
}
