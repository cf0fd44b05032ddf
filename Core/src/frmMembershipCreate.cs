/*
 * A dialog that adds members to one involvement. Each press of Add saves a new tblInvolvements row
 * built from the form's date pickers and chosen record, tagged with the involvement id passed to
 * the constructor. The constructor wires a record search from the module inventory, prepares the
 * table, and presets the dates from the stored involvement moved into the current year. A one-shot
 * timer then moves focus to the record box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Renlabex.Controls;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Controls;


namespace Renlabex.Omega 
{
	using static Renlabex.Omega.Core.Managers;
	public class frmMembershipCreate : Renlabex.Omega.Controls.OmegaBaseForm 
	{
		

		private Table tblInvolvements;
		private System.Windows.Forms.Timer timer1;
		private Renlabex.Controls.IconImages.InfoImage infoImage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdPlaceOrder;
		private System.Windows.Forms.Button cmdCancelOrder;
		private Renlabex.Controls.GroupBoxArea groupBoxArea1;
		private System.Windows.Forms.DateTimePicker involvement_end;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker involvement_start;
		private System.Windows.Forms.Label label2;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components;
		private string involvementId;

		public frmMembershipCreate(string involvementId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			XmlNode searchNode = ModuleInventory.Node.ReturnNode("RecordSearch", "GeneralSearch");
			RecordSearch recSearch = new RecordSearch(searchNode);
			this.record_id.RecordSearch = recSearch;


			
			this.tblInvolvements = RelationshipManager.Tables["tblInvolvements"];
			this.tblInvolvements.NewRecord();
			this.involvementId = involvementId;

			// dates
			try
			{
				long id = long.Parse(involvementId);
				DateTime inv_start = System.DateTime.Parse(DataManager.ReturnValue("SELECT involvement_start FROM tblInvolvement WHERE involvement_id = " + id).ToString());
				DateTime inv_end = System.DateTime.Parse(DataManager.ReturnValue("SELECT involvement_end FROM tblInvolvement WHERE involvement_id = " + id).ToString());

				// Only the month and day are kept and moved into this year. If the start then
				// falls after the end, the period spans New Year and the end moves forward; for
				// example, 1 Sep to 31 Aug becomes this year's 1 Sep to next year's 31 Aug.
				inv_start = new DateTime(DateTime.Today.Year, inv_start.Month, inv_start.Day);
				inv_end = new DateTime(DateTime.Today.Year, inv_end.Month, inv_end.Day);

				if(inv_start > inv_end) 
				{
					inv_end = inv_end.AddYears(1);
				}

				this.involvement_start.Value = inv_start;
				this.involvement_end.Value = inv_end;
			}
				
			catch(Exception)
			{
				//ignore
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMembershipCreate));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.cmdCancelOrder = new System.Windows.Forms.Button();
			this.cmdPlaceOrder = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
			this.involvement_end = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.involvement_start = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.label4 = new System.Windows.Forms.Label();
			this.screenPanel1.SuspendLayout();
			this.pnlButtonBar.SuspendLayout();
			this.groupBoxArea1.SuspendLayout();
			this.SuspendLayout();
			// 
			// screenPanel1
			// 
			this.screenPanel1.Controls.Add(this.groupBoxArea1);
			this.screenPanel1.Controls.Add(this.infoImage1);
			this.screenPanel1.Controls.Add(this.label1);
			this.screenPanel1.Controls.Add(this.cmdPlaceOrder);
			this.screenPanel1.ScreenName = "Add Members";
			this.screenPanel1.Size = new System.Drawing.Size(371, 230);
			// 
			// pnlButtonBar
			// 
			this.pnlButtonBar.Controls.Add(this.cmdCancelOrder);
			this.pnlButtonBar.Location = new System.Drawing.Point(0, 230);
			this.pnlButtonBar.Size = new System.Drawing.Size(371, 52);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 300;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// cmdCancelOrder
			// 
			this.cmdCancelOrder.BackColor = System.Drawing.Color.Transparent;
			this.cmdCancelOrder.Image = global::Renlabex.Omega.Properties.Resources.delete;
			this.cmdCancelOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancelOrder.Location = new System.Drawing.Point(267, 12);
			this.cmdCancelOrder.Name = "cmdCancelOrder";
			this.cmdCancelOrder.Size = new System.Drawing.Size(88, 28);
			this.cmdCancelOrder.TabIndex = 26;
			this.cmdCancelOrder.Text = "Close";
			this.cmdCancelOrder.UseVisualStyleBackColor = false;
			this.cmdCancelOrder.Click += new System.EventHandler(this.cmdCancelOrder_Click);
			// 
			// cmdPlaceOrder
			// 
			this.cmdPlaceOrder.BackColor = System.Drawing.Color.LightGreen;
			this.cmdPlaceOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdPlaceOrder.Image = global::Renlabex.Omega.Properties.Resources.check;
			this.cmdPlaceOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdPlaceOrder.Location = new System.Drawing.Point(267, 189);
			this.cmdPlaceOrder.Name = "cmdPlaceOrder";
			this.cmdPlaceOrder.Size = new System.Drawing.Size(88, 23);
			this.cmdPlaceOrder.TabIndex = 25;
			this.cmdPlaceOrder.Text = "   Add";
			this.cmdPlaceOrder.UseVisualStyleBackColor = false;
			this.cmdPlaceOrder.Click += new System.EventHandler(this.cmdPlaceOrder_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(31, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(324, 40);
			this.label1.TabIndex = 33;
			this.label1.Text = "Select a record to add as a member to this organisation and press Add. Keep repea" +
				"ting this until you have added all members you need for this organisation.";
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(10, 49);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 34;
			this.infoImage1.Tooltip = "";
			// 
			// groupBoxArea1
			// 
			this.groupBoxArea1.BackColor = System.Drawing.Color.White;
			this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea1.Controls.Add(this.involvement_end);
			this.groupBoxArea1.Controls.Add(this.label5);
			this.groupBoxArea1.Controls.Add(this.involvement_start);
			this.groupBoxArea1.Controls.Add(this.label2);
			this.groupBoxArea1.Controls.Add(this.record_id);
			this.groupBoxArea1.Controls.Add(this.label4);
			this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea1.Highlighted = false;
			this.groupBoxArea1.Location = new System.Drawing.Point(34, 93);
			this.groupBoxArea1.Name = "groupBoxArea1";
			this.groupBoxArea1.Size = new System.Drawing.Size(224, 127);
			this.groupBoxArea1.TabIndex = 39;
			this.groupBoxArea1.Title = "Membership Details";
			this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// involvement_end
			// 
			this.involvement_end.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.involvement_end.Location = new System.Drawing.Point(118, 52);
			this.involvement_end.Name = "involvement_end";
			this.involvement_end.Size = new System.Drawing.Size(88, 20);
			this.involvement_end.TabIndex = 44;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 43;
			this.label5.Text = "Ending Date:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// involvement_start
			// 
			this.involvement_start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.involvement_start.Location = new System.Drawing.Point(118, 28);
			this.involvement_start.Name = "involvement_start";
			this.involvement_start.Size = new System.Drawing.Size(88, 20);
			this.involvement_start.TabIndex = 42;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 41;
			this.label2.Text = "Starting Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// record_id
			// 
			this.record_id.Location = new System.Drawing.Point(9, 97);
			this.record_id.Name = "record_id";
			this.record_id.RecordDisplay = null;
			this.record_id.RecordID = null;
			this.record_id.RecordName = null;
			this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(197, 20);
			this.record_id.TabIndex = 40;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 39;
			this.label4.Text = "Select a Record:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmMembershipCreate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(371, 282);
			this.Name = "frmMembershipCreate";
			this.ShowInTaskbar = false;
			this.Text = "Add Members";
			this.screenPanel1.ResumeLayout(false);
			this.pnlButtonBar.ResumeLayout(false);
			this.groupBoxArea1.ResumeLayout(false);
			this.groupBoxArea1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdPlaceOrder_Click(object sender, System.EventArgs e)
		{
			
			// A null RecordID means no record is chosen, and the alert returns before any row is
			// written.
			if(this.record_id.RecordID == null)
			{
				Renlabex.Controls.Prompt.Alert("Please select a record to add as a member", "Add Membership");
				return;
			}


			this.Create();
			this.record_id.Focus();
		}

		private void Create()
		{
			// Starting a new record before each save makes each Add write a separate row.
			this.tblInvolvements.NewRecord();
			this.tblInvolvements.GatherControlData(this);
			// Set after gathering, so this id is the one saved whatever gathering put in that
			// column.
			this.tblInvolvements.CurrentRow["involvement_id"] = this.involvementId;

			this.tblInvolvements.Save();
			// Clearing the box requires a fresh selection before the next Add, while the dates
			// stay as they were for the next member.
			this.record_id.Clear();
			
		}

		private void cmdRegisterClose_Click(object sender, System.EventArgs e)
		{
			this.Create();
			this.Close();
		}

		private void cmdCancelOrder_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer first makes this run only once, 300 ms after the timer starts.
			this.timer1.Enabled = false;
			this.record_id.Focus();
		}
	}
}
