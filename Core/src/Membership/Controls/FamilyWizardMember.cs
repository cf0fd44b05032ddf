/*
 * Collects one family member's entry in the family wizard. Title, forename, middle names, date of
 * birth, gender and family role come from the row's controls, while marital status, employment
 * status, the non-member flag, mobile and email are held in private fields. The family-role list
 * is loaded from tblFamilyRoles when the row is created, SetMemberInfo can preselect role, gender
 * and title, and the Add Info link edits the extra fields through frmAddInfo. MemberDetails then
 * copies everything into a MemberDetail value.
 */
using Renlabex.Omega.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renlabex.Omega.Membership.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Family wizard member entry row
	/// </summary>
	public class FamilyWizardMember : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Struct for returning values
        /// </summary>
        public struct MemberDetail
        {
            public string forename;
            public string midName;
            public string dob;
            public string familyRole;
            public string gender;
            public string title;

            public string maritalStatus;
            public string employmentStatus;
            public bool nonMember;
            public string mobile;
            public string email;

        }

        /// <summary>
        /// The extra details start as "0" codes, false and empty strings, and change only when the
        /// Add Info dialog is confirmed.
        /// </summary>
        string maritalStatus = "0";
        string employmentStatus = "0";
        bool nonMember = false;
        string email = "";
        string mobile = "";
        System.Windows.Forms.TextBox txtForename;
        private System.Windows.Forms.ComboBox cmbFamilyRole;
        System.Windows.Forms.TextBox txtMiddleNames;
        private System.Windows.Forms.ComboBox cmbGender;
        private Renlabex.Controls.RenlabexCalendarTextBox txtDOB;
        private System.Windows.Forms.ComboBox cmbTitle;
        private System.Windows.Forms.LinkLabel lnkExtraEnfo;
        private System.ComponentModel.IContainer components = null;
		
		public FamilyWizardMember()
		{
			InitializeComponent();
            // In design mode the database query is skipped and the role list stays empty.
            if (this.DesignMode) return;
            LoadFamilyRoles();
        }

        private void LoadFamilyRoles()
        {
            // Roles are listed in RoleID order. RoleID is the value and RoleName the shown text,
            // and both are set before DataSource so the binding uses them.
            DataTable dtbl = DataManager.Query("SELECT RoleID, RoleName FROM tblFamilyRoles ORDER BY RoleID");

            cmbFamilyRole.ValueMember = "RoleID";
            cmbFamilyRole.DisplayMember = "RoleName";
            cmbFamilyRole.DataSource = dtbl;
        }
        /// <summary>
        /// Sets the current member detail
        /// </summary>
        /// <param name="roleID"></param>
        /// <param name="gender"></param>
        /// <param name="title"></param>
        public void SetMemberInfo(string roleID, string gender, string title)
        {
            // Relies on the role list bound in the constructor, so it only has an effect after
            // construction.
            Service.SelectItemInCombo(cmbFamilyRole, roleID);
            Service.SelectItemInCombo(cmbGender, gender);
            Service.SelectItemInCombo(cmbTitle, title);
        }
		/// <summary>
        /// Get the MemberDetail stuct containing new member info
		/// </summary>
        public MemberDetail MemberDetails
		{ 
			get 
			{
                // Gender and title come from the combos' Text, so typed text or the initial
                // "Please Select" is returned as it stands. familyRole is the selected RoleID and
                // needs a role to be selected.
                return new MemberDetail()
                {
                    forename = txtForename.Text,
                    midName = txtMiddleNames.Text,
                    dob = txtDOB.Text,
                    gender = cmbGender.Text,
                    familyRole = cmbFamilyRole.SelectedValue.ToString(),
                    title = cmbTitle.Text,
                    maritalStatus = maritalStatus,
                    employmentStatus = employmentStatus,
                    nonMember = nonMember,
                    mobile = mobile,
                    email = email
                }; 
			}
		}

        private void lnkExtraEnfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmAddInfo frm = new frmAddInfo();

            frm.EmploymentStatus = employmentStatus;
            frm.MaritalStatus = maritalStatus;
            frm.NonMember = nonMember;
            frm.MobileNumber = mobile;
            frm.EmailAddress = email;

            // The dialog starts from the current values, which are copied back only on OK;
            // cancelling keeps them as they were.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                maritalStatus = frm.MaritalStatus;
                employmentStatus = frm.EmploymentStatus;
                nonMember = frm.NonMember;
                email = frm.EmailAddress;
                mobile = frm.MobileNumber;
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
            this.txtForename = new System.Windows.Forms.TextBox();
            this.cmbFamilyRole = new System.Windows.Forms.ComboBox();
            this.txtMiddleNames = new System.Windows.Forms.TextBox();
            this.cmbGender = new System.Windows.Forms.ComboBox();
            this.txtDOB = new Renlabex.Controls.RenlabexCalendarTextBox();
            this.cmbTitle = new System.Windows.Forms.ComboBox();
            this.lnkExtraEnfo = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // txtForename
            // 
            this.txtForename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtForename.Location = new System.Drawing.Point(83, 4);
            this.txtForename.Name = "txtForename";
            this.txtForename.Size = new System.Drawing.Size(84, 20);
            this.txtForename.TabIndex = 1;
            // 
            // cmbFamilyRole
            // 
            this.cmbFamilyRole.FormattingEnabled = true;
            this.cmbFamilyRole.Location = new System.Drawing.Point(444, 3);
            this.cmbFamilyRole.Name = "cmbFamilyRole";
            this.cmbFamilyRole.Size = new System.Drawing.Size(74, 21);
            this.cmbFamilyRole.TabIndex = 5;
            // 
            // txtMiddleNames
            // 
            this.txtMiddleNames.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMiddleNames.Location = new System.Drawing.Point(172, 3);
            this.txtMiddleNames.Name = "txtMiddleNames";
            this.txtMiddleNames.Size = new System.Drawing.Size(109, 20);
            this.txtMiddleNames.TabIndex = 2;
            // 
            // cmbGender
            // 
            this.cmbGender.FormattingEnabled = true;
            this.cmbGender.Items.AddRange(new object[] {
            "Male",
            "Female"});
            this.cmbGender.Location = new System.Drawing.Point(370, 3);
            this.cmbGender.Name = "cmbGender";
            this.cmbGender.Size = new System.Drawing.Size(68, 21);
            this.cmbGender.TabIndex = 4;
            this.cmbGender.Text = "Please Select";
            // 
            // txtDOB
            // 
            this.txtDOB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDOB.Date = new System.DateTime(0L);
            this.txtDOB.Location = new System.Drawing.Point(288, 3);
            this.txtDOB.Name = "txtDOB";
            this.txtDOB.ProcessKeyUp = false;
            this.txtDOB.Size = new System.Drawing.Size(76, 20);
            this.txtDOB.TabIndex = 3;
            // 
            // cmbTitle
            // 
            this.cmbTitle.FormattingEnabled = true;
            this.cmbTitle.Items.AddRange(new object[] {
            "Mr",
            "Mrs",
            "Miss",
            "Ms",
            "Master",
            "Dr",
            "Prof",
            "Rev"});
            this.cmbTitle.Location = new System.Drawing.Point(3, 4);
            this.cmbTitle.Name = "cmbTitle";
            this.cmbTitle.Size = new System.Drawing.Size(74, 21);
            this.cmbTitle.TabIndex = 0;
            this.cmbTitle.Text = "Please Select";
            // 
            // lnkExtraEnfo
            // 
            this.lnkExtraEnfo.AutoSize = true;
            this.lnkExtraEnfo.Location = new System.Drawing.Point(524, 6);
            this.lnkExtraEnfo.Name = "lnkExtraEnfo";
            this.lnkExtraEnfo.Size = new System.Drawing.Size(47, 13);
            this.lnkExtraEnfo.TabIndex = 6;
            this.lnkExtraEnfo.TabStop = true;
            this.lnkExtraEnfo.Text = "Add Info";
            this.lnkExtraEnfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtraEnfo_LinkClicked);
            // 
            // FamilyWizardMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkExtraEnfo);
            this.Controls.Add(this.cmbTitle);
            this.Controls.Add(this.txtDOB);
            this.Controls.Add(this.cmbGender);
            this.Controls.Add(this.txtMiddleNames);
            this.Controls.Add(this.cmbFamilyRole);
            this.Controls.Add(this.txtForename);
            this.Name = "FamilyWizardMember";
            this.Size = new System.Drawing.Size(574, 33);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
