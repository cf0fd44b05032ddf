/*
 * Shows people whose hospital admission is not marked as discharged in a grid. From there the user
 * can add, edit or remove an admission, record a visit or print the list. The constructor sets up
 * the grid columns and fills the grid through loadPeople, which runs the joined query again each
 * time it is called. Each dialog that can change data triggers a reload when it returns OK, and a
 * confirmed delete also reloads. Double-click and print test privileges themselves through
 * SecurityManager, while the buttons carry a security function setting.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Form used to show, add and maintain persons who are in hospital.
	/// </summary>
	public class frmHospital : Form
	{
		private RenlabexGrid lstHospital;
		private SecureButton cmdAdd;
		private SecureButton cmdEdit;
		private SecureButton cmdDelete;
		private SecureButton button1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;

        public ScreenPanel pnlScreen;
		private GroupBoxArea groupBoxArea4;
		private GroupBoxArea groupBoxArea3;
		private GroupBoxArea groupBoxArea2;
		private GroupBoxArea groupBoxArea1;
        private InfoImage infoImage1;
        private System.Windows.Forms.Label label1;
		private ImageButton cmdPrintHospitalList;
		private System.ComponentModel.Container components = null;

		public frmHospital()
		{
			InitializeComponent();
			// Each column key names a column that the query in loadPeople returns, so the grid can
			// pick values by name.
			lstHospital.Columns.NewColumn("record_id", "Record");
			lstHospital.Columns.NewColumn("record_name", "Person");
			lstHospital.Columns.NewColumn("hospital_name", "Hospital");
			lstHospital.Columns.NewColumn("hospital_ward", "Ward");
			lstHospital.Columns.NewColumn("hospital_date_in", "Date In");
			// There is one width per column, in order; the zero entry keeps the record column out
			// of view and the percentage entry goes to Person.
			lstHospital.ColumnWidths = "0,100%,150,150,70";
			// The data control is set before loadPeople assigns a DataTable as the grid's source.
			lstHospital.DataControl = new RenlabexGridDataControlDataTable(lstHospital);
			this.loadPeople();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHospital));
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.cmdPrintHospitalList = new Renlabex.Controls.ImageButton();
            this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
            this.button1 = new Renlabex.Omega.Controls.SecureButton();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
            this.cmdDelete = new Renlabex.Omega.Controls.SecureButton();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.cmdEdit = new Renlabex.Omega.Controls.SecureButton();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.cmdAdd = new Renlabex.Omega.Controls.SecureButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lstHospital = new Renlabex.Controls.RenlabexGrid();
            this.pnlScreen.SuspendLayout();
            this.groupBoxArea4.SuspendLayout();
            this.groupBoxArea3.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScreen
            // 
            this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.cmdPrintHospitalList);
            this.pnlScreen.Controls.Add(this.infoImage1);
            this.pnlScreen.Controls.Add(this.label1);
            this.pnlScreen.Controls.Add(this.groupBoxArea4);
            this.pnlScreen.Controls.Add(this.groupBoxArea3);
            this.pnlScreen.Controls.Add(this.groupBoxArea2);
            this.pnlScreen.Controls.Add(this.groupBoxArea1);
            this.pnlScreen.Controls.Add(this.lstHospital);
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = global::Renlabex.Omega.Properties.Resources.hospital_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(1, 0);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Hospital List";
            this.pnlScreen.SecurityCode = "Pastoral\\Setup";
            this.pnlScreen.Size = new System.Drawing.Size(766, 514);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 1;
            // 
            // cmdPrintHospitalList
            // 
            this.cmdPrintHospitalList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrintHospitalList.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrintHospitalList.BorderColor = System.Drawing.Color.Transparent;
            this.cmdPrintHospitalList.ButtonText = "Print Hospital List";
            this.cmdPrintHospitalList.ImageOff = global::Renlabex.Omega.Properties.Resources.printer_plain_24;
            this.cmdPrintHospitalList.ImageOn = global::Renlabex.Omega.Properties.Resources.printer_plain_241;
            this.cmdPrintHospitalList.Location = new System.Drawing.Point(628, 5);
            this.cmdPrintHospitalList.Name = "cmdPrintHospitalList";
            this.cmdPrintHospitalList.RollBorderColor = System.Drawing.Color.Transparent;
            this.cmdPrintHospitalList.RollOverBackColor = System.Drawing.Color.Transparent;
            this.cmdPrintHospitalList.Size = new System.Drawing.Size(123, 24);
            this.cmdPrintHospitalList.TabIndex = 20;
            this.cmdPrintHospitalList.Tooltip = "";
            this.cmdPrintHospitalList.Click += new System.EventHandler(this.cmdPrintHospitalList_Click);
            // 
            // infoImage1
            // 
            this.infoImage1.BackColor = System.Drawing.Color.Transparent;
            this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
            this.infoImage1.Location = new System.Drawing.Point(11, 41);
            this.infoImage1.Name = "infoImage1";
            this.infoImage1.Size = new System.Drawing.Size(16, 16);
            this.infoImage1.TabIndex = 19;
            this.infoImage1.Tooltip = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "The list shows all the people who are currently in hospital";
            // 
            // groupBoxArea4
            // 
            this.groupBoxArea4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea4.BackColor = System.Drawing.Color.White;
            this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea4.Controls.Add(this.button1);
            this.groupBoxArea4.Controls.Add(this.label9);
            this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea4.Highlighted = false;
            this.groupBoxArea4.Location = new System.Drawing.Point(537, 395);
            this.groupBoxArea4.Name = "groupBoxArea4";
            this.groupBoxArea4.Size = new System.Drawing.Size(222, 108);
            this.groupBoxArea4.TabIndex = 17;
            this.groupBoxArea4.Title = "Record a visit to someone in hospital";
            this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.button1.Image = global::Renlabex.Omega.Properties.Resources.user1_16;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(112, 74);
            this.button1.Name = "button1";
            this.button1.SecurityFunction = "Modules\\Pastoral\\Features\\Add Hospital Visit";
            this.button1.Size = new System.Drawing.Size(99, 24);
            this.button1.TabIndex = 5;
            this.button1.Text = "    &Record Visit";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(208, 56);
            this.label9.TabIndex = 6;
            this.label9.Text = "Pressing the \'Record Visit\' button below for the selected Person in the list oppo" +
                "site, will popup an entry form to record a visit.";
            // 
            // groupBoxArea3
            // 
            this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea3.BackColor = System.Drawing.Color.White;
            this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea3.Controls.Add(this.cmdDelete);
            this.groupBoxArea3.Controls.Add(this.label6);
            this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea3.Highlighted = false;
            this.groupBoxArea3.Location = new System.Drawing.Point(537, 285);
            this.groupBoxArea3.Name = "groupBoxArea3";
            this.groupBoxArea3.Size = new System.Drawing.Size(222, 104);
            this.groupBoxArea3.TabIndex = 16;
            this.groupBoxArea3.Title = "Remove a person from hospital";
            this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdDelete
            // 
            this.cmdDelete.BackColor = System.Drawing.SystemColors.Control;
            this.cmdDelete.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdDelete.Image = global::Renlabex.Omega.Properties.Resources.delete;
            this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelete.Location = new System.Drawing.Point(112, 69);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.SecurityFunction = "Modules\\Pastoral\\Features\\Delete Person In Hospital";
            this.cmdDelete.Size = new System.Drawing.Size(99, 24);
            this.cmdDelete.TabIndex = 4;
            this.cmdDelete.Text = "    &Remove";
            this.cmdDelete.UseVisualStyleBackColor = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(216, 52);
            this.label6.TabIndex = 15;
            this.label6.Text = "If you have created an admittance record in error, select the person from the lis" +
                "t opposite and press \'Remove\' to delete the record.";
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.cmdEdit);
            this.groupBoxArea2.Controls.Add(this.label7);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(537, 170);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(222, 109);
            this.groupBoxArea2.TabIndex = 15;
            this.groupBoxArea2.Title = "Discharge a person from hospital";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdEdit
            // 
            this.cmdEdit.BackColor = System.Drawing.SystemColors.Control;
            this.cmdEdit.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdEdit.Image = global::Renlabex.Omega.Properties.Resources.edit;
            this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdEdit.Location = new System.Drawing.Point(112, 73);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.SecurityFunction = "Modules\\Pastoral\\Features\\Edit Person In Hospital";
            this.cmdEdit.Size = new System.Drawing.Size(96, 24);
            this.cmdEdit.TabIndex = 3;
            this.cmdEdit.Text = "    &Edit";
            this.cmdEdit.UseVisualStyleBackColor = false;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(208, 46);
            this.label7.TabIndex = 14;
            this.label7.Text = "To discharge a patient or edit the admittance details, select the person from the" +
                " list opposite and press \'Edit\'";
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.cmdAdd);
            this.groupBoxArea1.Controls.Add(this.label3);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(537, 63);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(222, 100);
            this.groupBoxArea1.TabIndex = 14;
            this.groupBoxArea1.Title = "Create a hospital admittance record";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdAdd
            // 
            this.cmdAdd.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAdd.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdAdd.Image = global::Renlabex.Omega.Properties.Resources.add2;
            this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAdd.Location = new System.Drawing.Point(112, 64);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.SecurityFunction = "Modules\\Pastoral\\Features\\Add Person In Hospital";
            this.cmdAdd.Size = new System.Drawing.Size(96, 24);
            this.cmdAdd.TabIndex = 2;
            this.cmdAdd.Text = "    &Create New";
            this.cmdAdd.UseVisualStyleBackColor = false;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 40);
            this.label3.TabIndex = 3;
            this.label3.Text = "Pressing the \'Create New\' button below will popup an entry form to add a person t" +
                "o hospital";
            // 
            // lstHospital
            // 
            this.lstHospital.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstHospital.BackColor = System.Drawing.Color.White;
            this.lstHospital.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstHospital.BorderWidth = 1;
            this.lstHospital.DefaultColumnWidth = 100;
            this.lstHospital.DefaultRowHeight = 18;
            this.lstHospital.EmptyMessage = "No patients in hospital";
            this.lstHospital.FireEvents = true;
            this.lstHospital.GridBehaviour = null;
            this.lstHospital.HeadingHeight = 18;
            this.lstHospital.Location = new System.Drawing.Point(11, 63);
            this.lstHospital.Name = "lstHospital";
            this.lstHospital.PrintColumnWidths = "";
            this.lstHospital.PrintLandscape = false;
            this.lstHospital.PrintTitle = "People In Hospital";
            this.lstHospital.SelectedIndex = -1;
            this.lstHospital.SelectedValue = null;
            this.lstHospital.Size = new System.Drawing.Size(520, 446);
            this.lstHospital.SortColumn = null;
            this.lstHospital.SortDirection = false;
            this.lstHospital.TabIndex = 1;
            this.lstHospital.VScrollPosition = 0;
            this.lstHospital.DoubleClick += new System.EventHandler(this.lstHospital_DoubleClick);
            // 
            // frmHospital
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(768, 515);
            this.Controls.Add(this.pnlScreen);
            this.Name = "frmHospital";
            this.Text = "frmHospital";
            this.pnlScreen.ResumeLayout(false);
            this.pnlScreen.PerformLayout();
            this.groupBoxArea4.ResumeLayout(false);
            this.groupBoxArea3.ResumeLayout(false);
            this.groupBoxArea2.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Load all persons who are in hospital.
		/// </summary>
		private void loadPeople()
		{
			// Only rows whose discharged flag equals false are returned; DataManager formats false
			// as a bit literal for the database. SELECT * brings back the columns of both joined
			// tables.
			string sSQL = "SELECT * FROM tblHospital INNER JOIN tblRecord ON tblHospital.record_id = tblRecord.record_id WHERE hospital_discharged = " + DataManager.ReturnValueAsString(false, Renlabex.Omega.Core.SqlType.Bit);
		
			DataTable dt = DataManager.Query(sSQL);
			lstHospital.DataSource = dt;
		}

		
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			frmHospitalPerson hosp = new frmHospitalPerson();
			if(hosp.ShowDialog() == DialogResult.OK)
			{
				this.loadPeople();
			}
		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			// A SelectedIndex of -1 means no row is selected, so a warning is shown instead of
			// opening the editor.
			if(lstHospital.SelectedIndex == -1) 
			{
				MessageBox.Show("You must select a Person in the list opposite to Edit!", "Hospital List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				frmHospitalPerson hosp = new frmHospitalPerson(lstHospital.SelectedValue.ToString());
				if(hosp.ShowDialog() == DialogResult.OK)
				{
					this.loadPeople();
				}
			}
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			if(lstHospital.SelectedIndex == -1) 
			{
				MessageBox.Show("You must select a Person in the list opposite to Remove from Hospital!", "Hospital List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if(MessageBox.Show("Are you sure you wish to delete this record?", "Hospital List", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
				{
					// The row is deleted by the selected row's value, and the grid is then
					// reloaded so the removed admission no longer shows.
					DataManager.Execute("DELETE FROM tblHospital WHERE hospital_id = " + lstHospital.SelectedRow.Value);
					this.loadPeople();
				}
			}
		}

		private void lstHospital_DoubleClick(object sender, System.EventArgs e)
		{
			// The double-click path tests the same edit function as cmdEdit's SecurityFunction
			// setting; only code "1000" lets it continue.
			if(Renlabex.Omega.Core.Managers.SecurityManager.TestPrivilege("Modules\\Pastoral\\Features\\Edit Person In Hospital", CurrentUser).Code != "1000")
			{
				MessageBox.Show("You do not have sufficient privileges to access this function.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Unlike the buttons, an empty selection here just returns without a message.
			if(lstHospital.SelectedIndex == -1)
			{
				return;
			}

			frmHospitalPerson hosp = new frmHospitalPerson(lstHospital.SelectedValue.ToString());
			if(hosp.ShowDialog() == DialogResult.OK)
			{
				this.loadPeople();
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(lstHospital.SelectedIndex == -1) 
			{
				MessageBox.Show("You must select a Person in the list opposite to record a visit against!", "Hospital List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// Record id, hospital name and ward are read from the selected row's cells by
				// column key. The visit form opens modeless, so the list is not reloaded
				// afterwards.
				frmAddHospitalVisit v = new frmAddHospitalVisit(lstHospital.SelectedRow["record_id"].Value.ToString(), lstHospital.SelectedRow["hospital_name"].Value.ToString(), lstHospital.SelectedRow["hospital_ward"].Value.ToString());
				v.Show();
			}
		}

		private void cmdPrintHospitalList_Click(object sender, System.EventArgs e)
		{
			string code = @"Pastoral\View";
			// Printing tests the general view privilege rather than a feature function, and passes
			// an extra 0 argument.
			if(Renlabex.Omega.Core.Managers.SecurityManager.TestPrivilege(code, CurrentUser, 0).Code != "1000")
			{
				MessageBox.Show("Sorry you don't have permission to use this feature. Please contact your System Administrator.", "Permission Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			
			HospitalList lst = new HospitalList();
			lst.ShowDialog();
		}
	}
}
