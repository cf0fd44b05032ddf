/*
 * A Windows Forms control that shows one organisation as a checkbox. Setting InvID looks up the
 * involvement name through DataManager and shows it as the checkbox text. When NoPeriod is true,
 * checking the box shows an alert and clears the check again. Every check change is then passed on
 * to OrgCheckedChanged. StartDate, EndDate and Period are only stored here.
 */
using System;
using System.Windows.Forms;

namespace Renlabex.Omega.Organisations {
	using static Renlabex.Omega.Core.Managers;
	public class OrganisationSelect : UserControl {
		#region Events
		public event EventHandler OrgCheckedChanged;
		#endregion
		
		#region Construction 
		public OrganisationSelect() {
			InitializeComponent();
		}
		#endregion

		#region Properties
		string invID = "";
		public string InvID {
			get { 
				return invID;
			}
			set {
				invID = value;
				// Single quotes are doubled so the id stays inside the SQL string literal; a null
				// id is looked up as an empty one.
				lblOrgName.Text = DataManager.ReturnValue("SELECT involvement_name FROM tblInvolvement WHERE involvement_id = '" + (invID ?? "").Replace("'", "''") + "'").ToString();
			}
		}

		string startDate = "";
		public string StartDate {
			get { return startDate; }
			set { startDate = value; }
		}
		string endDate = "";
		public string EndDate {
			get { return endDate; }
			set { endDate = value; }
		}
		string period = "";
		public string Period {
			get {
				return period;
			}
			set {
				period = value;
			}
		}

		bool noPeriod = false;
		public bool NoPeriod {
			get {
				return noPeriod;
			}
			set {
				noPeriod = value;
				// Only true changes the colour.
				if (noPeriod) lblOrgName.ForeColor = System.Drawing.Color.Red;
			}
		}

		public bool Checked {
			get {
				return lblOrgName.Checked;
			}
			// Setting true from code also runs the no-period alert and check.
			set {
				lblOrgName.Checked = value;
			}
		}
		#endregion

		private void lblOrgName_CheckedChanged(object sender, EventArgs e) {
			if (lblOrgName.Checked) {
				if (noPeriod) {
                    Renlabex.Controls.Prompt.Alert("This organisation has no periods set up. Please create at least one period for this organisation (in the Organiations Setup area) before you enrol this person into this organisation", "Enrolments by Person");
					// Unchecking re-enters this handler, so listeners receive OrgCheckedChanged
					// twice, both times with Checked false.
					lblOrgName.Checked = false;
				}
			}
			// This runs for both checking and unchecking, and only after any no-period reset
			// above. The null test skips raising when nothing is subscribed.
			if (OrgCheckedChanged != null) OrgCheckedChanged(this, e);
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The constructor calls this first, because the InvID, NoPeriod and Checked members all
		/// use lblOrgName. The text "checkBox1" stays until InvID is set.
		/// </summary>
		private void InitializeComponent() {
			this.lblOrgName = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblOrgName
			// 
			this.lblOrgName.AutoSize = true;
			this.lblOrgName.Location = new System.Drawing.Point(7, 3);
			this.lblOrgName.Name = "lblOrgName";
			this.lblOrgName.Size = new System.Drawing.Size(80, 17);
			this.lblOrgName.TabIndex = 0;
			this.lblOrgName.Text = "checkBox1";
			this.lblOrgName.UseVisualStyleBackColor = true;
			this.lblOrgName.CheckedChanged += new System.EventHandler(this.lblOrgName_CheckedChanged);
			// 
			// OrganisationSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblOrgName);
			this.Name = "OrganisationSelect";
			this.Size = new System.Drawing.Size(210, 22);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Although its name differs, this is a CheckBox: its Text holds the organisation name and
		/// its Checked state backs Checked.
		/// </summary>
		private System.Windows.Forms.CheckBox lblOrgName;
		#endregion
	}
}
