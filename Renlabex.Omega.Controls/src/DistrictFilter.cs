/*
 * A user control for picking a district, a from/to range of that district's area codes, and a flag
 * to exclude entries with no district. The constructor fills the district list from tblDistricts.
 * Each change of the selected district reloads both range lists from tblDistrictAreas for that
 * district. The read-only properties then turn the current choices into strings. District and
 * DistrictName query tblDistricts again by the selected id, while DistrictFrom and DistrictTo read
 * the range boxes' text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for DistrictFilter.
	/// </summary>
	public class DistrictFilter : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbDistrict;
		private System.Windows.Forms.ComboBox cmbFrom;
		private System.Windows.Forms.ComboBox cmbTo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkNoDistrict;
        /// <summary>
        /// District returns this "1" until a district has been selected, after which it holds the
        /// last district_no looked up.
        /// </summary>
        private string districtNum = "1";
        private string districtName = "";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DistrictFilter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Any failure while loading districts is caught and dropped, so construction still
            // succeeds with an empty district list.
            try
            {
                LoadDistricts();
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// Turns a value into SQL text: its digits if it parses as a long, otherwise the literal
		/// NULL; e.g. 42 gives "42" and "abc" gives "NULL".
		/// </summary>
		private static string SqlId(object value)
		{
			long id;
			return long.TryParse(value.ToString(), out id) ? id.ToString() : "NULL";
		}

		public void LoadDistricts()
		{
			// No query runs while the control is hosted in the designer.
			if(this.DesignMode)return;
            DataTable districts = DataManager.Query("SELECT district_id, district_name FROM tblDistricts WHERE district_no IS NOT NULL AND district_no > 0 ORDER BY district_id");

			// These members are set before DataSource because binding can raise
			// SelectedValueChanged, and the handler reads SelectedValue, which must then already
			// be the district_id.
			this.cmbDistrict.ValueMember = "district_id";
			this.cmbDistrict.DisplayMember = "district_name";
			this.cmbDistrict.DataSource = districts;
		}

		private void cmbDistrict_SelectedValueChanged(object sender, System.EventArgs e)
		{
            // From lists area codes ascending and To lists them descending, so by default From
            // shows the lowest code and To the highest. For example, codes 01, 02 and 05 give From
            // 01 and To 05. A district with no areas shows "-" instead.
            DataTable areas = DataManager.Query("SELECT district_area_id, district_code FROM tblDistrictAreas WHERE district_id = '" + cmbDistrict.SelectedValue.ToString().Replace("'", "''") + "' ORDER BY district_code");
			cmbFrom.DataSource = areas;
			if(areas.Rows.Count > 0)
			{
				cmbFrom.ValueMember = "district_area_id";
				cmbFrom.DisplayMember = "district_code";
			}
			else
				cmbFrom.Text = "-";

            DataTable areas2 = DataManager.Query("SELECT district_area_id, district_code FROM tblDistrictAreas WHERE district_id = '" + cmbDistrict.SelectedValue.ToString().Replace("'", "''") + "' ORDER BY district_code DESC");
			cmbTo.DataSource = areas2;
			if(areas2.Rows.Count > 0)
			{
				cmbTo.ValueMember = "district_area_id";
				cmbTo.DisplayMember = "district_code";
			}
			else
				cmbTo.Text = "-";
            
		}

		public string District
		{
			get
			{
                // Each read queries district_no for the selected id and caches it, so with no
                // selection the last cached value, or "1", comes back.
                if(cmbDistrict.SelectedValue != null)
                    districtNum = DataManager.ReturnValue("SELECT district_no FROM tblDistricts WHERE district_id = " + SqlId(cmbDistrict.SelectedValue)).ToString();
                return districtNum;
			}
		}

        public string DistrictName
        {
            get
            {
                if (cmbDistrict.SelectedValue != null)
                    districtName = DataManager.ReturnValue("SELECT district_name FROM tblDistricts WHERE district_id = " + SqlId(cmbDistrict.SelectedValue)).ToString();
                return districtName;
            }
        }

		public string DistrictFrom
		{
			get
			{
				// An empty box yields "0"; otherwise the text is returned as shown, which includes
				// "-" for a district with no areas.
				if(cmbFrom.Text.ToString() == "")
					return "0";
				else
					return cmbFrom.Text.ToString();
			}
		}

		public string DistrictTo
		{
			get
			{
				if(cmbTo.Text.ToString() == "")
					return "0";
				else
					return cmbTo.Text.ToString();
			}
		}

        public bool ExcludeNoDistrict
        {
            get
            {
                return chkNoDistrict.Checked;
            }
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.cmbDistrict = new System.Windows.Forms.ComboBox();
			this.cmbFrom = new System.Windows.Forms.ComboBox();
			this.cmbTo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.chkNoDistrict = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "District";
			// 
			// cmbDistrict
			// 
			this.cmbDistrict.FormattingEnabled = true;
			this.cmbDistrict.Location = new System.Drawing.Point(6, 21);
			this.cmbDistrict.Name = "cmbDistrict";
			this.cmbDistrict.Size = new System.Drawing.Size(110, 21);
			this.cmbDistrict.TabIndex = 2;
			this.cmbDistrict.SelectedValueChanged += new System.EventHandler(this.cmbDistrict_SelectedValueChanged);
			// 
			// cmbFrom
			// 
			this.cmbFrom.FormattingEnabled = true;
			this.cmbFrom.Location = new System.Drawing.Point(122, 21);
			this.cmbFrom.Name = "cmbFrom";
			this.cmbFrom.Size = new System.Drawing.Size(50, 21);
			this.cmbFrom.TabIndex = 3;
			// 
			// cmbTo
			// 
			this.cmbTo.FormattingEnabled = true;
			this.cmbTo.Location = new System.Drawing.Point(194, 21);
			this.cmbTo.Name = "cmbTo";
			this.cmbTo.Size = new System.Drawing.Size(46, 21);
			this.cmbTo.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(172, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "To";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(119, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Range";
			// 
			// chkNoDistrict
			// 
			this.chkNoDistrict.AutoSize = true;
			this.chkNoDistrict.Location = new System.Drawing.Point(6, 48);
			this.chkNoDistrict.Name = "chkNoDistrict";
			this.chkNoDistrict.Size = new System.Drawing.Size(163, 17);
			this.chkNoDistrict.TabIndex = 7;
			this.chkNoDistrict.Text = "Exclude those with no district";
			this.chkNoDistrict.UseVisualStyleBackColor = true;
			// 
			// DistrictFilter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkNoDistrict);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbTo);
			this.Controls.Add(this.cmbFrom);
			this.Controls.Add(this.cmbDistrict);
			this.Controls.Add(this.label2);
			this.Name = "DistrictFilter";
			this.Size = new System.Drawing.Size(245, 68);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
