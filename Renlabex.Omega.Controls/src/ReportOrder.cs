/*
 * A user control for picking the sort order of a report. Order returns a key string built from the
 * checked radio buttons, and DistrictArea returns the chosen district's id. The district list is
 * loaded from tblDistricts in the constructor and again on every parent change. The envelope
 * option stays hidden unless ShowEnvelopeOrder is set, and the district panel with its inner sort
 * choice is shown only while District is checked.
 */
namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
    #region Using directives

    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Data;

    using Renlabex.Omega.Core.General;

    #endregion

    public class ReportOrder : UserControl
    {
        private bool showEnvelopeOrder = false;
        private string namefield = "";

        public ReportOrder()
        {
            InitializeComponent();

            // DesignMode is still false inside a constructor because the control has no site yet,
            // so the query can run inside the designer; the catch keeps construction from failing
            // there.
            try
            {
                LoadDistricts();
            }
            catch (Exception) { }

            rbEnvelope.Visible = showEnvelopeOrder;
        }

        public void LoadDistricts()
        {
            if (this.DesignMode) return;

            // Display the user districts
            DataTable dt = DataManager.Query("SELECT district_id, district_name FROM tblDistricts ORDER BY district_id");
            cmbDistrict.ValueMember = "district_id";
            cmbDistrict.DisplayMember = "district_name";
            cmbDistrict.DataSource = dt;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            rbEnvelope.Visible = showEnvelopeOrder;
            LoadDistricts();
        }

        public bool ShowEnvelopeOrder
        {
            get
            {
                return showEnvelopeOrder;
            }
            set
            {
                showEnvelopeOrder = value;
                rbEnvelope.Visible = showEnvelopeOrder;
            }
        }

        private void rbDistrict_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDistrict.Checked) pnlDistrict.Visible = true;
        }

        private void rbSurname_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSurname.Checked) pnlDistrict.Visible = false;
        }

        private void rbAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAddress.Checked) pnlDistrict.Visible = false;
        }

        /// <summary>
        /// rbSurname, rbAddress, rbDistrict and rbEnvelope share this control as their container,
        /// so at most one of them is checked. rbSurname1 and rbAddress1 form a separate group in
        /// pnlDistrict, with Address checked by default. Example: District checked with the
        /// defaults gives "District_Address", while Surname gives the NameField value, which is
        /// empty until NameField is set.
        /// </summary>
        public string Order()
        {
            string orderby = namefield;
            if (rbAddress.Checked)
            {
                orderby = "Address";
            }
            if (rbSurname.Checked)
            {
                orderby = namefield;
            }
            if (rbEnvelope.Checked)
            {
                orderby = "Envelope";
            }
            if (rbDistrict.Checked)
            {
                if (rbSurname1.Checked)
                {
                    orderby = "District_Surname";
                }
                if (rbAddress1.Checked)
                {
                    orderby = "District_Address";
                }
            }
            return orderby;
        }

        public string NameField
        {
            set { namefield = value; }
        }

        public string DistrictArea
        {
            // Needs a selected district; the value is the district_id column set as ValueMember.
            get { return cmbDistrict.SelectedValue.ToString(); }
        }

        private void rbEnvelope_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEnvelope.Checked) pnlDistrict.Visible = false;
        }

        #region Dispose code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.RadioButton rbSurname;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbAddress;
        private System.Windows.Forms.RadioButton rbDistrict;
        private System.Windows.Forms.Panel pnlDistrict;
        private System.Windows.Forms.RadioButton rbAddress1;
        private System.Windows.Forms.RadioButton rbSurname1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDistrict;
        private System.Windows.Forms.RadioButton rbEnvelope;

        /// <summary>
        /// Starts with Surname and the inner Address checked, and with pnlDistrict hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbSurname = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbAddress = new System.Windows.Forms.RadioButton();
            this.rbDistrict = new System.Windows.Forms.RadioButton();
            this.pnlDistrict = new System.Windows.Forms.Panel();
            this.rbAddress1 = new System.Windows.Forms.RadioButton();
            this.rbSurname1 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDistrict = new System.Windows.Forms.ComboBox();
            this.rbEnvelope = new System.Windows.Forms.RadioButton();
            this.pnlDistrict.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbSurname
            // 
            this.rbSurname.AutoSize = true;
            this.rbSurname.Checked = true;
            this.rbSurname.Location = new System.Drawing.Point(5, 25);
            this.rbSurname.Name = "rbSurname";
            this.rbSurname.Size = new System.Drawing.Size(67, 17);
            this.rbSurname.TabIndex = 0;
            this.rbSurname.TabStop = true;
            this.rbSurname.Text = "Surname";
            this.rbSurname.UseVisualStyleBackColor = true;
            this.rbSurname.CheckedChanged += new System.EventHandler(this.rbSurname_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Order Report By:";
            // 
            // rbAddress
            // 
            this.rbAddress.AutoSize = true;
            this.rbAddress.Location = new System.Drawing.Point(5, 45);
            this.rbAddress.Name = "rbAddress";
            this.rbAddress.Size = new System.Drawing.Size(63, 17);
            this.rbAddress.TabIndex = 2;
            this.rbAddress.Text = "Address";
            this.rbAddress.UseVisualStyleBackColor = true;
            this.rbAddress.CheckedChanged += new System.EventHandler(this.rbAddress_CheckedChanged);
            // 
            // rbDistrict
            // 
            this.rbDistrict.AutoSize = true;
            this.rbDistrict.Location = new System.Drawing.Point(5, 67);
            this.rbDistrict.Name = "rbDistrict";
            this.rbDistrict.Size = new System.Drawing.Size(57, 17);
            this.rbDistrict.TabIndex = 3;
            this.rbDistrict.Text = "District";
            this.rbDistrict.UseVisualStyleBackColor = true;
            this.rbDistrict.CheckedChanged += new System.EventHandler(this.rbDistrict_CheckedChanged);
            // 
            // pnlDistrict
            // 
            this.pnlDistrict.Controls.Add(this.rbAddress1);
            this.pnlDistrict.Controls.Add(this.rbSurname1);
            this.pnlDistrict.Controls.Add(this.label3);
            this.pnlDistrict.Controls.Add(this.cmbDistrict);
            this.pnlDistrict.Location = new System.Drawing.Point(101, 63);
            this.pnlDistrict.Name = "pnlDistrict";
            this.pnlDistrict.Size = new System.Drawing.Size(122, 93);
            this.pnlDistrict.TabIndex = 4;
            this.pnlDistrict.Visible = false;
            // 
            // rbAddress1
            // 
            this.rbAddress1.AutoSize = true;
            this.rbAddress1.Checked = true;
            this.rbAddress1.Location = new System.Drawing.Point(8, 71);
            this.rbAddress1.Name = "rbAddress1";
            this.rbAddress1.Size = new System.Drawing.Size(63, 17);
            this.rbAddress1.TabIndex = 4;
            this.rbAddress1.TabStop = true;
            this.rbAddress1.Text = "Address";
            this.rbAddress1.UseVisualStyleBackColor = true;
            // 
            // rbSurname1
            // 
            this.rbSurname1.AutoSize = true;
            this.rbSurname1.Location = new System.Drawing.Point(8, 50);
            this.rbSurname1.Name = "rbSurname1";
            this.rbSurname1.Size = new System.Drawing.Size(67, 17);
            this.rbSurname1.TabIndex = 3;
            this.rbSurname1.Text = "Surname";
            this.rbSurname1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Within district sort by:";
            // 
            // cmbDistrict
            // 
            this.cmbDistrict.FormattingEnabled = true;
            this.cmbDistrict.Location = new System.Drawing.Point(6, 7);
            this.cmbDistrict.Name = "cmbDistrict";
            this.cmbDistrict.Size = new System.Drawing.Size(106, 21);
            this.cmbDistrict.TabIndex = 1;
            // 
            // rbEnvelope
            // 
            this.rbEnvelope.AutoSize = true;
            this.rbEnvelope.Location = new System.Drawing.Point(5, 88);
            this.rbEnvelope.Name = "rbEnvelope";
            this.rbEnvelope.Size = new System.Drawing.Size(95, 17);
            this.rbEnvelope.TabIndex = 5;
            this.rbEnvelope.TabStop = true;
            this.rbEnvelope.Text = "Envelope Num";
            this.rbEnvelope.UseVisualStyleBackColor = true;
            this.rbEnvelope.CheckedChanged += new System.EventHandler(this.rbEnvelope_CheckedChanged);
            // 
            // ReportOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbEnvelope);
            this.Controls.Add(this.pnlDistrict);
            this.Controls.Add(this.rbDistrict);
            this.Controls.Add(this.rbAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbSurname);
            this.Name = "ReportOrder";
            this.Size = new System.Drawing.Size(229, 162);
            this.pnlDistrict.ResumeLayout(false);
            this.pnlDistrict.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
