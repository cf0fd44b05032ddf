/*
 * Shows a borderless dialog that adds a chosen record to a family. Pressing Add inserts an active
 * relationship row linking the record to the family at the next rank, then copies each of the
 * family's district rows to the new member. Both buttons close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	public class frmMemberAdd : System.Windows.Forms.Form
	{
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Button cmdOK;
      private System.Windows.Forms.Button cmdCancel;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;
		private Renlabex.Controls.RenlabexGrid Grid;
		private string FamilyID;

		#region Designer Crap
		private System.ComponentModel.Container components = null;

      public frmMemberAdd( Renlabex.Controls.RenlabexGrid AddTo, string Family )
      {
         InitializeComponent();

		 Grid = AddTo;
		 FamilyID = Family;

         // The picker searches with the RecordSearch node of the Membership module.
         XmlNode nodeMembership = Omega.Core.Managers.ModuleInventory.Modules[ "Membership" ].Node;
         XmlNode nodeRecordSearch = nodeMembership.ReturnNode( "RecordSearch", "GeneralSearch" );
         Controls.RecordSearch search = new Controls.RecordSearch( nodeRecordSearch );
         record_id.RecordSearch = search;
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.record_id);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.cmdOK);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(256, 152);
			this.panel1.TabIndex = 0;
			// 
			// record_id
			// 
            this.record_id.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.record_id.Location = new System.Drawing.Point(31, 56);
			this.record_id.Name = "record_id";
            this.record_id.RecordDisplay = null;
            this.record_id.RecordID = null;
            this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(192, 20);
			this.record_id.TabIndex = 9;
			this.record_id.Text = "";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.Location = new System.Drawing.Point(128, 104);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdOK.Location = new System.Drawing.Point(48, 104);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "Add";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(8, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(168, 24);
			this.label13.TabIndex = 131;
			this.label13.Text = "Add Family Member...";
			// 
			// frmMemberAdd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 152);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmMemberAdd";
			this.Text = "frmQuickEntry";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

      private void cmdOK_Click(object sender, System.EventArgs e)
      {
         // With no record chosen, Add just closes; the button's DialogResult still reports OK to
         // the caller.
         if( record_id.RecordID != null )
         {
			 // The new member is ranked one past the highest active index in the family. For
			 // example, with a highest index of 4 the new row gets 5. ToString on a null or DBNull
			 // result gives text that int.Parse rejects, so a family with no active members starts
			 // from 0 here.
			 object maxIndex = Managers.DataManager.ReturnValue( "SELECT MAX(rel_index) FROM tblRelData WHERE rel_active = 1 AND rel_data_b = " + FamilyID );
			 int rel_index = ( maxIndex == null || maxIndex == DBNull.Value ) ? 0 : int.Parse( maxIndex.ToString() );
			 // This is the value written to rel_id on the new relationship row.
			 string sqlString = "3";
			 Managers.DataManager.Execute( "INSERT INTO tblRelData (rel_active, rel_id, rel_data_a, rel_data_b, rel_index) " +
			     "VALUES ( 1, " + sqlString + ", " + record_id.RecordID
				 + ", " + FamilyID + ", " + ( rel_index + 1 ) + ")");

			 // The new member receives one district row for each district row of the family
			 // record.
			 DataTable dtRecordDistricts = Managers.DataManager.Query("SELECT district_area_id FROM tblRecordDistricts WHERE record_id = " + FamilyID);
			 foreach(DataRow row in dtRecordDistricts.Rows)
			 {
				 Managers.DataManager.Execute( "INSERT INTO tblRecordDistricts ( record_id, district_area_id ) VALUES ( " + record_id.RecordID+ ", " + row["district_area_id"].ToString() + ")");
			 }

         }

         Close();
      }
      #endregion
      #region Private Methods

      /// <summary>
      /// This button's DialogResult is Cancel, so a caller showing the form modally sees Cancel.
      /// </summary>
      private void cmdCancel_Click(object sender, System.EventArgs e)
      {
         Close();
      }
      #endregion


   }
}
