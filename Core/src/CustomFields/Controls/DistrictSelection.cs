/*
 * Shows a labelled combo box filled from the districts table, sorted by name, and exposes the
 * chosen district's id as a string. The constructor builds the controls and then binds the data,
 * so the list is loaded once per instance. DistrictID reads and sets the combo's selected value.
 */
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Renlabex.Controls;

using Renlabex.Omega.Core;
using Renlabex.Omega;


namespace Renlabex.Omega.CustomFields.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for DistrictSelection.
	/// </summary>
	public class DistrictSelection : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbDistrict;
		private System.ComponentModel.IContainer components = null;

		public DistrictSelection()
		{
			InitializeComponent();
			Setup();
		}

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
			this.label1 = new System.Windows.Forms.Label();
			this.cmbDistrict = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select a District";
			// 
			// cmbDistrict
			// 
			this.cmbDistrict.FormattingEnabled = true;
			this.cmbDistrict.Location = new System.Drawing.Point(101, 8);
			this.cmbDistrict.Name = "cmbDistrict";
			this.cmbDistrict.Size = new System.Drawing.Size(180, 21);
			this.cmbDistrict.TabIndex = 1;
			// 
			// DistrictSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmbDistrict);
			this.Controls.Add(this.label1);
			this.Name = "DistrictSelection";
			this.Size = new System.Drawing.Size(289, 37);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	
		#endregion

		private void Setup ()
		{
			// Display and value members are set before DataSource is assigned, so the bound rows
			// show names while SelectedValue returns ids.
			cmbDistrict.DisplayMember  = "district_name";
			cmbDistrict.ValueMember = "district_id";
	

			DataTable districts = DataManager.Query ("SELECT district_id, district_name FROM tblDistricts ORDER BY district_name");
			cmbDistrict.DataSource = districts;
		}


		public string DistrictID
		{
			get 
			{ 
				// With no selection, for example when the table is empty, the getter returns an
				// empty string rather than null.
				if (cmbDistrict.SelectedValue == null) return "";
				else
					return cmbDistrict.SelectedValue.ToString(); 
			}
			set
			{
				Toolkit.SelectItemInCombo(cmbDistrict, value); 
			}
		}


	}
}
