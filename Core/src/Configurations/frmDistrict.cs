/*
 * A Windows Forms dialog that adds or edits one district through the tblDistricts table taken from
 * RelationshipManager. The parameterless constructor opens a blank record, while the id
 * constructor queries that row and copies it into the boxes inside groupBoxArea1. Save copies the
 * boxes back into the table, saves, then closes the form, and Cancel only closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;

using Renlabex.Controls;

namespace Renlabex.Omega.Configurations
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Dialog that creates or edits one tblDistricts row. Its input boxes sit inside groupBoxArea1,
	/// which is the container the table reads from and fills.
	/// </summary>
	public class frmDistrict : System.Windows.Forms.Form
	{
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.TextBox district_name;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdCancel;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Empty for a new district, otherwise the id passed to the edit constructor.
		/// </summary>
		private string districtID = "";
		private System.Windows.Forms.TextBox district_no;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Set in each constructor, and its current record is the one Save writes.
		/// </summary>
		private Table tblDistricts;
		private HelpButton helpButton1;

		public frmDistrict()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// NewRecord starts a blank row, so Save on this path adds a district. An empty
			// districtID marks the new case.
			tblDistricts = RelationshipManager.Tables["tblDistricts"];
			tblDistricts.NewRecord();

			districtID="";
		}

		public frmDistrict(string districtID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            tblDistricts = RelationshipManager.Tables["tblDistricts"];

			// SqlId turns a non-numeric id into NULL, which matches no row, so nothing is loaded
			// into the boxes.
			tblDistricts.Query("district_id = "+Districts.SqlId(districtID));
			// Runs after InitializeComponent, so the boxes inside groupBoxArea1 already exist to
			// be filled.
			tblDistricts.PopulateControlData(groupBoxArea1);

			this.districtID = districtID;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDistrict));
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.district_no = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.district_name = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.helpButton1);
			this.groupBoxArea1.Controls.Add(this.district_no);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.district_name);
			this.groupBoxArea1.Controls.Add(this.label1);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(12, 12);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(233, 103);
			this.groupBoxArea1.TabIndex = 0;
			this.groupBoxArea1.Title = "Setup District";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// 
			// helpButton1
			// 
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = resources.GetString("helpButton1.HelpText");
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(205, 63);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(16, 16);
			this.helpButton1.TabIndex = 5;
			this.helpButton1.Tooltip = "";
			// 
			// district_no
			// 
			this.district_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.district_no.Location = new System.Drawing.Point(112, 60);
			this.district_no.Name = "district_no";
			this.district_no.Size = new System.Drawing.Size(89, 20);
			this.district_no.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 29);
			this.label2.TabIndex = 4;
			this.label2.Text = "Reporting Number (1,2 or 3)";
			// 
			// district_name
			// 
			this.district_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.district_name.Location = new System.Drawing.Point(112, 34);
			this.district_name.Name = "district_name";
			this.district_name.Size = new System.Drawing.Size(108, 20);
			this.district_name.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "District Name";
			// 
			// cmdSave
			// 
			this.cmdSave.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(12, 121);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(109, 29);
			this.cmdSave.TabIndex = 0;
			this.cmdSave.Text = "    &Save";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(136, 121);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(109, 29);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "    &Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// frmDistrict
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(260, 162);
			this.Controls.Add(this.groupBoxArea1);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDistrict";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "District";
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// cmdCancel is also the form's CancelButton, so pressing Escape comes here too.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// Control values are gathered before Save. Cancel closes without doing either step.
			tblDistricts.GatherControlData(groupBoxArea1);
			tblDistricts.Save();

			// Runs only after Save returns, so if Save throws, the dialog stays open.
			Close();
		}
	}
}
