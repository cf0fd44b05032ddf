/*
 * Shows a dialog that adds leaders to one involvement, one selected record at a time. The
 * constructor connects a general record search to the picker, opens a new involvement row and
 * fills the start and end pickers from that involvement's stored dates, moved into the current
 * year. Choosing a record loads its person row into the form's controls. Add copies the controls
 * into a fresh involvement row marked as leader, saves the person row with or without its
 * child-protection date, then resets the form so the next leader can be entered.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega
{
	public class frmLeadershipCreate : Controls.OmegaBaseForm
	{
      /// <summary>
      /// Shared tables taken from RelationshipManager; Create writes through both, and tblPerson
      /// holds whichever person row the last record selection loaded.
      /// </summary>
      Core.Table tblInvolvements;
      Core.Table tblPerson;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Timer timer1;
      private System.Windows.Forms.Button cmdPlaceOrder;
      private System.Windows.Forms.Button cmdCancelOrder;
      private Renlabex.Controls.IconImages.InfoImage infoImage1;
      private System.Windows.Forms.Label label1;
      private Renlabex.Controls.GroupBoxArea groupBoxArea1;
      private System.Windows.Forms.DateTimePicker involvement_end;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.DateTimePicker involvement_start;
      private System.Windows.Forms.Label label2;
      private Renlabex.Omega.Controls.RecordSearchBox record_id;
      private System.Windows.Forms.Label label4;
      /// <summary>
      /// Id of the involvement receiving leaders; it is stamped on every saved involvement row and
      /// is also used in the date lookups.
      /// </summary>
      private string involvementId;
      private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox person_pocs;
		private System.Windows.Forms.DateTimePicker person_pocs_date;

		public frmLeadershipCreate(string involvementId)
		{
			InitializeComponent();
         
         // The picker needs its search before the user can select anything.
         Core.XmlNode nodeRecordSearch = Managers.ModuleInventory.Node.ReturnNode( "RecordSearch", "GeneralSearch" );
         Controls.RecordSearch search = new Controls.RecordSearch( nodeRecordSearch );
         record_id.RecordSearch = search;
         
         tblInvolvements = Managers.RelationshipManager.Tables[ "tblInvolvements" ];
         tblInvolvements.NewRecord();
         tblPerson = Managers.RelationshipManager.Tables[ "tblPerson" ];

		 // This must be assigned before SetDefaultDates runs, because that method's queries use
		 // it.
		 this.involvementId = involvementId;

		 SetDefaultDates();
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLeadershipCreate));
         this.timer1 = new System.Windows.Forms.Timer(this.components);
         this.cmdCancelOrder = new System.Windows.Forms.Button();
         this.cmdPlaceOrder = new System.Windows.Forms.Button();
         this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
         this.label1 = new System.Windows.Forms.Label();
         this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
         this.label3 = new System.Windows.Forms.Label();
         this.person_pocs = new System.Windows.Forms.CheckBox();
         this.person_pocs_date = new System.Windows.Forms.DateTimePicker();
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
         this.screenPanel1.ScreenName = "Add Leader";
         this.screenPanel1.Size = new System.Drawing.Size(369, 325);
         // 
         // pnlButtonBar
         // 
         this.pnlButtonBar.Controls.Add(this.cmdCancelOrder);
         this.pnlButtonBar.Location = new System.Drawing.Point(0, 325);
         this.pnlButtonBar.Size = new System.Drawing.Size(369, 43);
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
         this.cmdCancelOrder.Location = new System.Drawing.Point(263, 6);
         this.cmdCancelOrder.Name = "cmdCancelOrder";
         this.cmdCancelOrder.Size = new System.Drawing.Size(94, 28);
         this.cmdCancelOrder.TabIndex = 10;
         this.cmdCancelOrder.Text = "  Close";
         this.cmdCancelOrder.UseVisualStyleBackColor = false;
         this.cmdCancelOrder.Click += new System.EventHandler(this.cmdCancelOrder_Click);
         // 
         // cmdPlaceOrder
         // 
         this.cmdPlaceOrder.BackColor = System.Drawing.Color.LightGreen;
         this.cmdPlaceOrder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.cmdPlaceOrder.Image = global::Renlabex.Omega.Properties.Resources.check;
         this.cmdPlaceOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.cmdPlaceOrder.Location = new System.Drawing.Point(263, 285);
         this.cmdPlaceOrder.Name = "cmdPlaceOrder";
         this.cmdPlaceOrder.Size = new System.Drawing.Size(94, 24);
         this.cmdPlaceOrder.TabIndex = 9;
         this.cmdPlaceOrder.Text = "Add";
         this.cmdPlaceOrder.UseVisualStyleBackColor = false;
         this.cmdPlaceOrder.Click += new System.EventHandler(this.cmdPlaceOrder_Click);
         // 
         // infoImage1
         // 
         this.infoImage1.BackColor = System.Drawing.Color.Transparent;
         ((Renlabex.Controls.IconImages.IconImage)(this.infoImage1)).Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
         this.infoImage1.Location = new System.Drawing.Point(12, 52);
         this.infoImage1.Name = "infoImage1";
         this.infoImage1.Size = new System.Drawing.Size(16, 16);
         this.infoImage1.TabIndex = 36;
         ((Renlabex.Controls.IconImages.IconImage)(this.infoImage1)).Tooltip = "";
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(33, 47);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(324, 40);
         this.label1.TabIndex = 35;
         this.label1.Text = "Select a record to add as a leader of this organisation and press Add. Keep repea" +
    "ting this until you have added all leaders you need for this organisation.";
         // 
         // groupBoxArea1
         // 
         this.groupBoxArea1.BackColor = System.Drawing.Color.White;
         this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
         this.groupBoxArea1.Controls.Add(this.label3);
         this.groupBoxArea1.Controls.Add(this.involvement_end);
         this.groupBoxArea1.Controls.Add(this.label5);
         this.groupBoxArea1.Controls.Add(this.person_pocs);
         this.groupBoxArea1.Controls.Add(this.person_pocs_date);
         this.groupBoxArea1.Controls.Add(this.involvement_start);
         this.groupBoxArea1.Controls.Add(this.label2);
         this.groupBoxArea1.Controls.Add(this.record_id);
         this.groupBoxArea1.Controls.Add(this.label4);
         this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
         this.groupBoxArea1.Highlighted = false;
         this.groupBoxArea1.Location = new System.Drawing.Point(36, 102);
         this.groupBoxArea1.Name = "groupBoxArea1";
         this.groupBoxArea1.Size = new System.Drawing.Size(221, 207);
         this.groupBoxArea1.TabIndex = 37;
         this.groupBoxArea1.Title = "Leadership Details";
         this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
         this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         // 
         // label3
         // 
         this.label3.Enabled = false;
         this.label3.Location = new System.Drawing.Point(9, 172);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(38, 18);
         this.label3.TabIndex = 36;
         this.label3.Text = "Date:";
         this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // person_pocs
         // 
         this.person_pocs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.person_pocs.Location = new System.Drawing.Point(12, 143);
         this.person_pocs.Name = "person_pocs";
         this.person_pocs.Size = new System.Drawing.Size(170, 24);
         this.person_pocs.TabIndex = 35;
         this.person_pocs.Text = "Checked for Child Protection";
         this.person_pocs.CheckedChanged += new System.EventHandler(this.person_pocs_CheckedChanged);
         // 
         // person_pocs_date
         // 
         this.person_pocs_date.Enabled = false;
         this.person_pocs_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.person_pocs_date.Location = new System.Drawing.Point(53, 172);
         this.person_pocs_date.Name = "person_pocs_date";
         this.person_pocs_date.Size = new System.Drawing.Size(88, 20);
         this.person_pocs_date.TabIndex = 34;
         // 
         // involvement_end
         // 
         this.involvement_end.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.involvement_end.Location = new System.Drawing.Point(121, 52);
         this.involvement_end.Name = "involvement_end";
         this.involvement_end.Size = new System.Drawing.Size(88, 20);
         this.involvement_end.TabIndex = 31;
         // 
         // label5
         // 
         this.label5.Location = new System.Drawing.Point(9, 52);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(104, 16);
         this.label5.TabIndex = 30;
         this.label5.Text = "Ending Date:";
         this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // involvement_start
         // 
         this.involvement_start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.involvement_start.Location = new System.Drawing.Point(121, 28);
         this.involvement_start.Name = "involvement_start";
         this.involvement_start.Size = new System.Drawing.Size(88, 20);
         this.involvement_start.TabIndex = 29;
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point(9, 28);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(104, 16);
         this.label2.TabIndex = 28;
         this.label2.Text = "Starting Date:";
         this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // record_id
         // 
         this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.record_id.Location = new System.Drawing.Point(9, 108);
         this.record_id.Name = "record_id";
         this.record_id.RecordDisplay = null;
         this.record_id.RecordID = null;
         this.record_id.RecordName = null;
         this.record_id.RecordSearch = null;
         this.record_id.Size = new System.Drawing.Size(200, 20);
         this.record_id.TabIndex = 25;
         this.record_id.RecordSelected += new System.EventHandler(this.record_id_RecordSelected);
         // 
         // label4
         // 
         this.label4.Location = new System.Drawing.Point(9, 88);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(104, 16);
         this.label4.TabIndex = 27;
         this.label4.Text = "Select a Record:";
         this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // frmLeadershipCreate
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.ClientSize = new System.Drawing.Size(369, 368);
         this.Name = "frmLeadershipCreate";
         this.Text = "Add Leader";
         this.screenPanel1.ResumeLayout(false);
         this.pnlButtonBar.ResumeLayout(false);
         this.groupBoxArea1.ResumeLayout(false);
         this.groupBoxArea1.PerformLayout();
         this.ResumeLayout(false);

		}
		#endregion

      #region Control Events
      private void cmdPlaceOrder_Click(object sender, System.EventArgs e)
      {
         // Create needs a selected record, since the person row it saves is the one loaded on
         // selection.
         if( record_id.RecordID == null )
         {
            Renlabex.Controls.Prompt.Alert( "Please select a record to add as a leader", "Add Leader" );
            return;
         }

         // Focus returns to the picker so the user can add another leader without leaving the
         // dialog.
         Create();
         ((TextBox)record_id).Focus();
      }
      #endregion
      
      #region Private Methods
      private void SetDefaultDates()
	  {
		 try
		 {
			// If either value fails to parse, the empty catch swallows the error and the pickers
			// keep their current values.
			DateTime involvement_start = DateTime.Parse(Managers.DataManager.ReturnValue("SELECT involvement_start FROM tblInvolvement WHERE involvement_id = " + this.involvementId).ToString());
			DateTime involvement_end = DateTime.Parse(Managers.DataManager.ReturnValue("SELECT involvement_end FROM tblInvolvement WHERE involvement_id = " + this.involvementId).ToString());

			// For example, a stored start of 1 September and end of 31 July give 1 Sep Y and 31
			// Jul Y. Start is later than end, so the end moves to 31 Jul Y+1. A stored 29 February
			// throws in a non-leap year.
			involvement_start = new DateTime(DateTime.Today.Year, involvement_start.Month, involvement_start.Day);
			involvement_end = new DateTime(DateTime.Today.Year, involvement_end.Month, involvement_end.Day);

			// if involvement start is greater than involvement end then we assume
			// that you are past its ending date and really selecting for
			// next year
			if(involvement_start > involvement_end)
				involvement_end = involvement_end.AddYears(1);

			this.involvement_start.Value = involvement_start;
			this.involvement_end.Value = involvement_end;
			// The child-protection date defaults to today.
			this.person_pocs_date.Value = DateTime.Today;
		 }
		 catch(Exception)
		 {
		 }
	  }

	  private void Create()
      {
         // Each Add starts a new row, so repeated Adds save separate involvement rows.
         tblInvolvements.NewRecord();
         tblInvolvements.GatherControlData( this );

		 // These are set after the control values are gathered, so they override anything gathered
		 // for these columns.
		 tblInvolvements.CurrentRow["involvement_id"] = involvementId;
         tblInvolvements.CurrentRow["involvement_leader"] = true;
         tblInvolvements.Save();

         tblPerson.GatherControlData( this );

		 // Person POCS
		 if(!this.person_pocs.Checked)
			tblPerson.CurrentRow["person_pocs_date"] = System.DBNull.Value;
		 
		 tblPerson.Save();     


         // The picker is cleared and the dates are recomputed so the form is ready for the next
         // leader.
         record_id.Clear();
		 this.SetDefaultDates();
      }
      #endregion

      #region Old Code
      private void cmdRegisterClose_Click(object sender, System.EventArgs e)
      {
         // Saves the current entry and closes in one step.
         Create();
         Close();
      }

      private void cmdCancelOrder_Click(object sender, System.EventArgs e)
      {
         Close();
      }

      private void record_id_RecordSelected(object sender, System.EventArgs e)
      {
         // Loads the chosen record's person row and copies its values into the matching form
         // controls, including the child-protection fields.
         tblPerson.Query( "record_id = " + record_id.RecordID );
         tblPerson.PopulateControlData( this );
      }
      #endregion

      private void timer1_Tick(object sender, System.EventArgs e)
      {
         ( (TextBox)record_id ).Focus();
         // The timer is turned off after its first tick, so focus moves to the picker only once,
         // about 300 ms after the form starts.
         timer1.Enabled = false;
      }

		private void person_pocs_CheckedChanged(object sender, System.EventArgs e)
		{
			// The date and its label are editable only while the child-protection box is checked.
			if(this.person_pocs.Checked)
			{
				this.person_pocs_date.Enabled = true;
				this.label3.Enabled = true;
			}
			else
			{
				this.person_pocs_date.Enabled = false;
				this.label3.Enabled = false;
			}
		}
	}
}
