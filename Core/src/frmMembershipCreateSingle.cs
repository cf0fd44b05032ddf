/*
 * A borderless dialog that creates one involvement record for a chosen person. The constructor
 * wires the record search box from the Membership module's configuration, preselects recordId,
 * takes the shared tblInvolvements table, starts a new record and fills the organisation list.
 * Choosing an organisation fills the date pickers with its start and end dates moved into the
 * current year. OK gathers the form's control values into the table, saves them and then closes
 * with DialogResult.OK, while Cancel only closes.
 */
using System;
using Renlabex.Omega.Core;
using Renlabex.Omega.Controls;
using Renlabex.Omega;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmMembershipCreateSingle : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Panel pnlScreen;
		private System.Windows.Forms.Button cmdRegisterClose;
		private System.Windows.Forms.Button cmdCancelOrder;
		private System.Windows.Forms.Panel pnlInfo;
		private System.Windows.Forms.Label label2;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private Renlabex.Omega.Core.Table tblInvolvements;
		private System.Windows.Forms.DateTimePicker involvement_end;
		private System.Windows.Forms.DateTimePicker involvement_start;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox involvement_id;

		private void LoadOrganisations()
		{
			DataTable tbl = DataManager.Query("SELECT involvement_id, involvement_name FROM tblInvolvement ORDER BY involvement_name");

			this.involvement_id.DisplayMember = "involvement_name";
			this.involvement_id.ValueMember = "involvement_id";
			// DisplayMember and ValueMember are set before DataSource, so SelectedValue already
			// holds involvement_id when binding first raises SelectedValueChanged.
			this.involvement_id.DataSource = tbl;
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMembershipCreateSingle(string recordId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Renlabex.Omega.Core.XmlNode mod = ModuleInventory.Modules["Membership"].Node;
			Renlabex.Omega.Controls.RecordSearch recSearch = new Renlabex.Omega.Controls.RecordSearch(mod.ReturnNode("RecordSearch", "PersonSearch"));
			record_id.RecordSearch = recSearch;
			record_id.RecordID = recordId;

			tblInvolvements = RelationshipManager.Tables["tblInvolvements"];
			// A blank record must exist before Create gathers control data into it.
			tblInvolvements.NewRecord();

			LoadOrganisations();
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
			this.pnlScreen = new System.Windows.Forms.Panel();
			this.cmdRegisterClose = new System.Windows.Forms.Button();
			this.cmdCancelOrder = new System.Windows.Forms.Button();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.involvement_id = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.involvement_end = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.involvement_start = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlScreen.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlScreen.Controls.Add(this.cmdRegisterClose);
			this.pnlScreen.Controls.Add(this.cmdCancelOrder);
			this.pnlScreen.Controls.Add(this.pnlInfo);
			this.pnlScreen.Controls.Add(this.label3);
			this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScreen.Location = new System.Drawing.Point(0, 0);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.Size = new System.Drawing.Size(392, 208);
			this.pnlScreen.TabIndex = 7;
			// 
			// cmdRegisterClose
			// 
			this.cmdRegisterClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRegisterClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdRegisterClose.Location = new System.Drawing.Point(288, 139);
			this.cmdRegisterClose.Name = "cmdRegisterClose";
			this.cmdRegisterClose.Size = new System.Drawing.Size(96, 24);
			this.cmdRegisterClose.TabIndex = 5;
			this.cmdRegisterClose.Text = "OK";
			this.cmdRegisterClose.Click += new System.EventHandler(this.cmdRegisterClose_Click);
			// 
			// cmdCancelOrder
			// 
			this.cmdCancelOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancelOrder.Location = new System.Drawing.Point(288, 174);
			this.cmdCancelOrder.Name = "cmdCancelOrder";
			this.cmdCancelOrder.Size = new System.Drawing.Size(96, 24);
			this.cmdCancelOrder.TabIndex = 6;
			this.cmdCancelOrder.Text = "Cancel";
			this.cmdCancelOrder.Click += new System.EventHandler(this.cmdCancelOrder_Click);
			// 
			// pnlInfo
			// 
			this.pnlInfo.BackColor = System.Drawing.Color.White;
			this.pnlInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlInfo.Controls.Add(this.involvement_id);
			this.pnlInfo.Controls.Add(this.label1);
			this.pnlInfo.Controls.Add(this.involvement_end);
			this.pnlInfo.Controls.Add(this.label5);
			this.pnlInfo.Controls.Add(this.involvement_start);
			this.pnlInfo.Controls.Add(this.label2);
			this.pnlInfo.Controls.Add(this.record_id);
			this.pnlInfo.Controls.Add(this.label4);
			this.pnlInfo.Location = new System.Drawing.Point(8, 32);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(272, 168);
			this.pnlInfo.TabIndex = 8;
			// 
			// involvement_id
			// 
			this.involvement_id.Location = new System.Drawing.Point(8, 24);
			this.involvement_id.Name = "involvement_id";
			this.involvement_id.Size = new System.Drawing.Size(208, 21);
			this.involvement_id.TabIndex = 1;
			this.involvement_id.SelectedValueChanged += new System.EventHandler(involvement_id_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 16);
			this.label1.TabIndex = 24;
			this.label1.Text = "Select an Organisation:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// involvement_end
			// 
			this.involvement_end.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.involvement_end.Location = new System.Drawing.Point(120, 88);
			this.involvement_end.Name = "involvement_end";
			this.involvement_end.Size = new System.Drawing.Size(88, 20);
			this.involvement_end.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 22;
			this.label5.Text = "Ending Date:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// involvement_start
			// 
			this.involvement_start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.involvement_start.Location = new System.Drawing.Point(120, 64);
			this.involvement_start.Name = "involvement_start";
			this.involvement_start.Size = new System.Drawing.Size(88, 20);
			this.involvement_start.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 20;
			this.label2.Text = "Starting Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// record_id
			// 
			this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.record_id.Location = new System.Drawing.Point(8, 136);
			this.record_id.Name = "record_id";
			this.record_id.RecordDisplay = null;
			this.record_id.RecordID = null;
			this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(200, 20);
			this.record_id.TabIndex = 4;
			this.record_id.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Select a Record:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.DarkRed;
			this.label3.Location = new System.Drawing.Point(4, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(252, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Create a membership";
			// 
			// frmMembershipCreateSingle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 208);
			this.Controls.Add(this.pnlScreen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmMembershipCreateSingle";
			this.ShowInTaskbar = false;
			this.Text = "Create Membership";
			this.pnlScreen.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Create()
		{
			tblInvolvements.GatherControlData(this);
			tblInvolvements.Save();
			// After saving, a fresh record is started and written back into the controls, so the
			// form is reset rather than still showing the saved values.
			tblInvolvements.NewRecord();
			tblInvolvements.PopulateControlData(this);
			
		}

		private void cmdRegisterClose_Click(object sender, System.EventArgs e)
		{
			this.Create();
			this.DialogResult  = DialogResult.OK;
			// Cancel never sets DialogResult, so a modal caller sees Cancel when the form closes
			// that way.
			this.Close();		
		}

		private void cmdCancelOrder_Click(object sender, System.EventArgs e)
		{		
			this.Close();
		}

		private void involvement_id_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// With no organisation selected there is nothing to look up, so the pickers keep their
			// values.
			if(this.involvement_id.SelectedValue 
				== null){}else{
					// Any failure, such as a stored value that doesn't parse or a 29 February date
					// in a non-leap current year, is caught here. Both pickers are assigned only
					// at the end, so a failure leaves them both unchanged.
					try
					{
						DateTime _dt_start = DateTime.Parse (DataManager.ReturnValue ("SELECT involvement_start FROM tblInvolvement WHERE involvement_id = " + this.involvement_id.SelectedValue.ToString()).ToString());

						DateTime _dt_end = DateTime.Parse (DataManager.ReturnValue ("SELECT involvement_end FROM tblInvolvement WHERE involvement_id = " + this.involvement_id.SelectedValue.ToString()).ToString());
						//set to the correct years
						_dt_start = new DateTime(DateTime.Today.Year, _dt_start.Month, _dt_start.Day);
						// Only the month and day of the stored dates are kept, and the year is
						// replaced with the current one.
						_dt_end = new DateTime(DateTime.Today.Year, _dt_end.Month, _dt_end.Day);

						// For a period that crosses the new year, with a start of 1 September and
						// an end of 30 June, the start falls after the end in the same year. The
						// end is therefore moved to 30 June of the next year.
						if(_dt_start > _dt_end)
						{
							//add a year to the end date
							_dt_end=_dt_end.AddYears(1);						
						}
						this.involvement_start.Value=_dt_start;
						this.involvement_end.Value=_dt_end	;		
					}catch(Exception){}}
		}
	}
}
