/*
 * Shows one record's name and pastoral type and, when the box is ticked, adds a follow-up row for
 * that record. The constructor binds the staff drop-down to the non-hidden pastoral staff, sorted
 * by name. LoadDetails keeps the record ID and fills the labels. Ticking the box shows the date,
 * staff and note inputs. Save reads those inputs together with the stored ID, so LoadDetails must
 * run before Save.
 */
#region Imports

using System;
using System.Windows.Forms;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;

#endregion

namespace Renlabex.Omega.Pastoral.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Shows one record's name and pastoral type and, when ticked, records a follow-up visit for
	/// it.
	/// </summary>
	public class FollowUpItem : UserControl
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.CheckBox chkArrange;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFollowUpNote;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox Staff;
		private System.Windows.Forms.Label lbldate;
		private System.Windows.Forms.DateTimePicker NextVisitDate;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Empty until LoadDetails runs, and Save writes whatever value this holds.
		/// </summary>
		private string recordID = "";
		

		public FollowUpItem()
		{
			InitializeComponent();

			System.Data.DataTable dataTable = Renlabex.Omega.Core.Managers.DataManager.Query("SELECT * FROM tblPastoralStaff WHERE pastoral_staff_hide = 0 ORDER BY pastoral_staff_name");
			// Members are set before DataSource so the first binding already uses the staff name
			// and id columns.
			Staff.DisplayMember = "pastoral_staff_name";
			Staff.ValueMember = "pastoral_staff_id";
			Staff.DataSource = Renlabex.Omega.Controls.Service.ReturnBlankRowDataTable(dataTable);
		}
		
		public void LoadDetails( string recordID )
		{
			System.Diagnostics.Debug.Assert( ! String.IsNullOrEmpty( recordID ), "!String.IsNullOrEmpty( recordID )" );
			
			// Stored before the parse check, so Save still writes this ID even when it is not
			// numeric.
			this.recordID = recordID;

			long recordNumber;
			// A non-numeric ID such as "abc" skips the query, so both labels keep their designer
			// text.
			if ( ! long.TryParse( recordID, out recordNumber ) )
				return;
			
			// Only the parsed number is concatenated into the query text.
			System.Data.DataTable dataTable = Renlabex.Omega.Core.Managers.DataManager.Query( "SELECT record_name, pastoral_type_name FROM tblRecord LEFT JOIN tblPastoralType ON tblPastoralType.pastoral_type_id = tblRecord.pastoral_type_id WHERE record_id = " + recordNumber );
			
			// Expects the record to exist; Rows[0] throws when no row comes back.
			lblName.Text = dataTable.Rows[ 0 ] [ "record_name" ].ToString();
			// A name of "0" or empty, as when the join finds no type, keeps the designer text
			// "Pastoral Type: None".
			if (dataTable.Rows[0]["pastoral_type_name"].ToString() != "0" && !String.IsNullOrEmpty(dataTable.Rows[0]["pastoral_type_name"].ToString()))
				label1.Text = "Pastoral Type: " + dataTable.Rows[0]["pastoral_type_name"].ToString();
		}

		/// <summary>
		/// The panel, note label and note box are shown or hidden together. Hiding them keeps their
		/// values, and Save checks only the tick.
		/// </summary>
		private void chkArrange_CheckedChanged(object sender, EventArgs e)
		{
			if (chkArrange.Checked)
			{
				pnlDetails.Visible = true;
				lblNote.Visible = true;
				txtFollowUpNote.Visible = true;
			}
			else
			{
				pnlDetails.Visible = false;
				lblNote.Visible = false;
				txtFollowUpNote.Visible = false;
			}


		}

		/// <summary>
		/// Write-only: it selects the drop-down entry whose staff id equals the value.
		/// </summary>
		public string StaffID
		{
			set
			{
				Staff.SelectedValue = value;
			}
		}

		/// <summary>
		/// Saves the record
		/// </summary>
		public void Save()
		{
			// When unticked, Save writes nothing, even if values were entered earlier.
			if (chkArrange.Checked)
			{
				Table followUpsTable = Renlabex.Omega.Core.Managers.RelationshipManager.Tables[ "tblPastoralFollowUps" ];
				// The fields below are set on CurrentRow after NewRecord, and the following Save
				// call writes them.
				followUpsTable.NewRecord();
				followUpsTable.CurrentRow[ "record_id" ] = recordID;
				followUpsTable.CurrentRow[ "follow_up_staff" ] = Staff.SelectedValue.ToString();
				followUpsTable.CurrentRow["follow_up_note"] = txtFollowUpNote.Text.ToString();
				// Stored as a culture-dependent short date string, so the time of day is dropped.
				followUpsTable.CurrentRow["follow_up_date"] = NextVisitDate.Value.ToShortDateString();
				followUpsTable.Save();
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is only non-null if the designer created one, so the null
			// check avoids disposing nothing.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The details panel, note label and note box start hidden, which matches the checkbox
		/// starting unticked.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.chkArrange = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtFollowUpNote = new System.Windows.Forms.TextBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.pnlDetails = new System.Windows.Forms.Panel();
			this.NextVisitDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.Staff = new System.Windows.Forms.ComboBox();
			this.lbldate = new System.Windows.Forms.Label();
			this.pnlDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Location = new System.Drawing.Point(13, 2);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(42, 16);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "label1";
			// 
			// chkArrange
			// 
			this.chkArrange.AutoSize = true;
			this.chkArrange.Location = new System.Drawing.Point(16, 51);
			this.chkArrange.Name = "chkArrange";
			this.chkArrange.Size = new System.Drawing.Size(129, 17);
			this.chkArrange.TabIndex = 3;
			this.chkArrange.Text = "Arrange follow up visit";
			this.chkArrange.UseVisualStyleBackColor = true;
			this.chkArrange.CheckedChanged += new System.EventHandler(this.chkArrange_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Pastoral Type: None";
			// 
			// txtFollowUpNote
			// 
			this.txtFollowUpNote.Location = new System.Drawing.Point(232, 52);
			this.txtFollowUpNote.Multiline = true;
			this.txtFollowUpNote.Name = "txtFollowUpNote";
			this.txtFollowUpNote.Size = new System.Drawing.Size(126, 71);
			this.txtFollowUpNote.TabIndex = 7;
			this.txtFollowUpNote.Visible = false;
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(194, 52);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(35, 13);
			this.lblNote.TabIndex = 8;
			this.lblNote.Text = "Notes";
			this.lblNote.Visible = false;
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.NextVisitDate);
			this.pnlDetails.Controls.Add(this.label3);
			this.pnlDetails.Controls.Add(this.Staff);
			this.pnlDetails.Controls.Add(this.lbldate);
			this.pnlDetails.Location = new System.Drawing.Point(11, 74);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Size = new System.Drawing.Size(179, 47);
			this.pnlDetails.TabIndex = 4;
			this.pnlDetails.TabStop = true;
			this.pnlDetails.Visible = false;
			// 
			// NextVisitDate
			// 
			this.NextVisitDate.CustomFormat = "ddd dd/MM/yyyy";
			this.NextVisitDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.NextVisitDate.Location = new System.Drawing.Point(41, 3);
			this.NextVisitDate.Name = "NextVisitDate";
			this.NextVisitDate.Size = new System.Drawing.Size(135, 20);
			this.NextVisitDate.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(2, 29);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "Staff:";
			// 
			// Staff
			// 
			this.Staff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Staff.FormattingEnabled = true;
			this.Staff.Location = new System.Drawing.Point(41, 26);
			this.Staff.Name = "Staff";
			this.Staff.Size = new System.Drawing.Size(129, 21);
			this.Staff.TabIndex = 6;
			// 
			// lbldate
			// 
			this.lbldate.AutoSize = true;
			this.lbldate.Location = new System.Drawing.Point(2, 3);
			this.lbldate.Name = "lbldate";
			this.lbldate.Size = new System.Drawing.Size(33, 13);
			this.lbldate.TabIndex = 15;
			this.lbldate.Text = "Date:";
			// 
			// FollowUpItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlDetails);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.txtFollowUpNote);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkArrange);
			this.Controls.Add(this.lblName);
			this.Name = "FollowUpItem";
			this.Size = new System.Drawing.Size(366, 130);
			this.pnlDetails.ResumeLayout(false);
			this.pnlDetails.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
