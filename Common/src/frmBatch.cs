/*
 * Dialog for editing one batch's lodgement number and bank. The constructor checks that a bank
 * exists, binds the bank list and loads the batch row into the panel's controls. OK copies those
 * controls back, saves the batch, then sets the chosen bank on every transaction in that batch.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmBatch : Renlabex.Omega.Controls.OmegaBaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox batch_lodgement;
		private Renlabex.Omega.Core.Table tblBatch;
		private System.Windows.Forms.TextBox batch_number;
		private String batchID;
		private System.Windows.Forms.ComboBox bank_id;
		private System.Windows.Forms.Label label3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmBatch(String BatchID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// First make sure we have some banks available
			//
			if (DataManager.ReturnValue("SELECT COUNT(*) FROM tblBank").ToString() == "0")
			{
                MessageBox.Show("No banks have been configured!", "Omega.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.Cancel;
				this.Load += delegate { this.Close(); };
			}
			else
			{
				batchID = BatchID;
				// The value member is bank_id, so SelectedValue gives the bank id that SaveBatch
				// writes to the transactions.
				System.Data.DataTable dt = DataManager.Query("SELECT bank_id, bank_name FROM tblBank ORDER BY bank_name");
				bank_id.DisplayMember = "bank_name";
				bank_id.ValueMember = "bank_id";
				bank_id.DataSource = dt;
				//
				// Load the batch we've told it to load
				//
				loadBatch();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            this.label3 = new System.Windows.Forms.Label();
            this.bank_id = new System.Windows.Forms.ComboBox();
            this.batch_number = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.batch_lodgement = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.screenPanel1.SuspendLayout();
            this.pnlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // screenPanel1
            // 
            this.screenPanel1.Controls.Add(this.label3);
            this.screenPanel1.Controls.Add(this.label1);
            this.screenPanel1.Controls.Add(this.batch_number);
            this.screenPanel1.Controls.Add(this.bank_id);
            this.screenPanel1.Controls.Add(this.label2);
            this.screenPanel1.Controls.Add(this.batch_lodgement);
            this.screenPanel1.Icon = global::Renlabex.Omega.Properties.Resources.form_yellow_edit_shadow_24;
            this.screenPanel1.ScreenName = "Enter Lodgement Number";
            this.screenPanel1.Size = new System.Drawing.Size(277, 132);
            // 
            // pnlButtonBar
            // 
            this.pnlButtonBar.Controls.Add(this.cmdCancel);
            this.pnlButtonBar.Controls.Add(this.cmdOK);
            this.pnlButtonBar.Location = new System.Drawing.Point(0, 132);
            this.pnlButtonBar.Size = new System.Drawing.Size(277, 50);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "Bank";
            // 
            // bank_id
            // 
            this.bank_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bank_id.Location = new System.Drawing.Point(97, 70);
            this.bank_id.Name = "bank_id";
            this.bank_id.Size = new System.Drawing.Size(130, 21);
            this.bank_id.TabIndex = 1;
            // 
            // batch_number
            // 
            this.batch_number.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.batch_number.Enabled = false;
            this.batch_number.Location = new System.Drawing.Point(97, 45);
            this.batch_number.Name = "batch_number";
            this.batch_number.Size = new System.Drawing.Size(64, 20);
            this.batch_number.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Lodgement No.";
            // 
            // cmdOK
            // 
            this.cmdOK.Image = global::Renlabex.Omega.Properties.Resources.check;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(83, 10);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 28);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "    &OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCancel.Location = new System.Drawing.Point(177, 10);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 28);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "    &Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // batch_lodgement
            // 
            this.batch_lodgement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.batch_lodgement.Location = new System.Drawing.Point(97, 96);
            this.batch_lodgement.Name = "batch_lodgement";
            this.batch_lodgement.Size = new System.Drawing.Size(130, 20);
            this.batch_lodgement.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Batch";
            // 
            // frmBatch
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(277, 182);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBatch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter Lodgement Number";
            this.screenPanel1.ResumeLayout(false);
            this.screenPanel1.PerformLayout();
            this.pnlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Form Setup
		private void loadBatch()
		{
			tblBatch = RelationshipManager.Tables["tblBatch"];
			// The ID goes through SqlNumber, so "42" gives the filter "batch_number = 42" and a
			// non-numeric ID gives "batch_number = NULL".
			tblBatch.Query("batch_number = " + SqlNumber(batchID));
			tblBatch.PopulateControlData(this.screenPanel1);
		}
		#endregion 

		#region Save Data
		private void SaveBatch()
		{
			tblBatch.GatherControlData(this.screenPanel1);
			tblBatch.Save();
			// Runs after the batch row is saved, copying the bank chosen in the combo onto every
			// transaction whose trans_batch is this batch.
			DataManager.Execute("UPDATE tblTransaction SET bank_id = " + SqlNumber(bank_id.SelectedValue.ToString()) + " WHERE trans_batch = " + SqlNumber(batchID));
		}

		//
		// Only lets whole numbers into the SQL text
		//
		private static string SqlNumber(string value)
		{
			long number;
			// Integer parsing accepts a sign and surrounding spaces, so " 12 " gives "12", while
			// "1.5", "abc" or a value beyond the range of long gives "NULL".
			if (long.TryParse(value, out number))
			{
				return number.ToString();
			}
			return "NULL";
		}
		#endregion

		#region Command Buttons
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			SaveBatch();
			// Setting OK before closing lets the caller tell a save apart from a cancel.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
