/*
 * Offers a choice between a new contact in a new family and a new contact inside an existing
 * family, then opens the member editor and passes the created record's ID back through the base
 * dialog's RecordID. Typing at least three characters in the search box loads matching family
 * records into the grid. Selecting a family lists its current members' forenames below the grid.
 * Continue requires a selected family on the existing-family path and otherwise closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Membership
{
	public class ChurchRecordChoiceDialog : Renlabex.Omega.Controls.RecordChoiceDialog
	{
        private Renlabex.Controls.ImageButton cmdCancel;
        private Renlabex.Controls.ImageButton cmdContinue;
        private System.Windows.Forms.RadioButton rbExistingFamily;
        private System.Windows.Forms.RadioButton rbNewIndividual;
        private System.Windows.Forms.GroupBox pnlMove;
        private Renlabex.Controls.RenlabexGrid lstFamilies;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblMembers;

		#region Code behind widget form handling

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChurchRecordChoiceDialog));
            this.cmdContinue = new Renlabex.Controls.ImageButton();
            this.cmdCancel = new Renlabex.Controls.ImageButton();
            this.rbExistingFamily = new System.Windows.Forms.RadioButton();
            this.rbNewIndividual = new System.Windows.Forms.RadioButton();
            this.pnlMove = new System.Windows.Forms.GroupBox();
            this.lblMembers = new System.Windows.Forms.Label();
            this.lstFamilies = new Renlabex.Controls.RenlabexGrid();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.pnlMove.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdContinue
            // 
            this.cmdContinue.BackColor = System.Drawing.Color.Transparent;
            this.cmdContinue.BorderColor = System.Drawing.Color.Transparent;
            this.cmdContinue.ButtonText = "Continue";
            this.cmdContinue.ImageOff = global::Renlabex.Omega.Properties.Resources.arrow_right_green_24_shadow;
            this.cmdContinue.ImageOn = global::Renlabex.Omega.Properties.Resources.arrow_right_green_24_plain;
            this.cmdContinue.Location = new System.Drawing.Point(66, 259);
            this.cmdContinue.Name = "cmdContinue";
            this.cmdContinue.RollBorderColor = System.Drawing.Color.Black;
            this.cmdContinue.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdContinue.Size = new System.Drawing.Size(86, 28);
            this.cmdContinue.TabIndex = 9;
            this.cmdContinue.Tooltip = "";
            this.cmdContinue.Click += new System.EventHandler(this.cmdContinue_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.BorderColor = System.Drawing.Color.Transparent;
            this.cmdCancel.ButtonText = "Cancel";
            this.cmdCancel.ImageOff = global::Renlabex.Omega.Properties.Resources.delete_shadow_24;
            this.cmdCancel.ImageOn = global::Renlabex.Omega.Properties.Resources.delete_plain_24;
            this.cmdCancel.Location = new System.Drawing.Point(184, 259);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RollBorderColor = System.Drawing.Color.Black;
            this.cmdCancel.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdCancel.Size = new System.Drawing.Size(70, 28);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Tooltip = "";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // rbExistingFamily
            // 
            this.rbExistingFamily.AutoSize = true;
            this.rbExistingFamily.Location = new System.Drawing.Point(14, 56);
            this.rbExistingFamily.Name = "rbExistingFamily";
            this.rbExistingFamily.Size = new System.Drawing.Size(288, 17);
            this.rbExistingFamily.TabIndex = 10;
            this.rbExistingFamily.Text = "New Individual - Existing Family (search for family below)";
            this.rbExistingFamily.UseVisualStyleBackColor = true;
            // 
            // rbNewIndividual
            // 
            this.rbNewIndividual.AutoSize = true;
            this.rbNewIndividual.Checked = true;
            this.rbNewIndividual.Location = new System.Drawing.Point(14, 30);
            this.rbNewIndividual.Name = "rbNewIndividual";
            this.rbNewIndividual.Size = new System.Drawing.Size(158, 17);
            this.rbNewIndividual.TabIndex = 11;
            this.rbNewIndividual.TabStop = true;
            this.rbNewIndividual.Text = "New Individual - New Family";
            this.rbNewIndividual.UseVisualStyleBackColor = true;
            // 
            // pnlMove
            // 
            this.pnlMove.Controls.Add(this.lstFamilies);
            this.pnlMove.Controls.Add(this.txtSearch);
            this.pnlMove.Controls.Add(this.lblMembers);
            this.pnlMove.Controls.Add(this.rbExistingFamily);
            this.pnlMove.Controls.Add(this.rbNewIndividual);
            this.pnlMove.Location = new System.Drawing.Point(21, 16);
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(307, 237);
            this.pnlMove.TabIndex = 13;
            this.pnlMove.TabStop = false;
            this.pnlMove.Text = "Choose which type of contact you wish to create";
            // 
            // lblMembers
            // 
            this.lblMembers.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblMembers.Location = new System.Drawing.Point(12, 198);
            this.lblMembers.Name = "lblMembers";
            this.lblMembers.Size = new System.Drawing.Size(266, 23);
            this.lblMembers.TabIndex = 17;
            // 
            // lstFamilies
            // 
            this.lstFamilies.BackColor = System.Drawing.Color.White;
            this.lstFamilies.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstFamilies.BorderWidth = 1;
            this.lstFamilies.DefaultColumnWidth = 100;
            this.lstFamilies.DefaultRowHeight = 18;
            this.lstFamilies.EmptyMessage = "";
            this.lstFamilies.FireEvents = true;
            this.lstFamilies.GridBehaviour = null;
            this.lstFamilies.HeadingHeight = 18;
            this.lstFamilies.Location = new System.Drawing.Point(15, 111);
            this.lstFamilies.Name = "lstFamilies";
            this.lstFamilies.PrintColumnWidths = "";
            this.lstFamilies.PrintLandscape = false;
            this.lstFamilies.PrintTitle = "Untitled";
            this.lstFamilies.SelectedIndex = -1;
            this.lstFamilies.SelectedValue = null;
            this.lstFamilies.Size = new System.Drawing.Size(260, 84);
            this.lstFamilies.SortColumn = null;
            this.lstFamilies.SortDirection = false;
            this.lstFamilies.TabIndex = 18;
            this.lstFamilies.VScrollPosition = 0;
            this.lstFamilies.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstFamilies_RowSelected);
            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(15, 85);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(260, 20);
            this.txtSearch.TabIndex = 19;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // ChurchRecordChoiceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(342, 299);
            this.Controls.Add(this.pnlMove);
            this.Controls.Add(this.cmdContinue);
            this.Controls.Add(this.cmdCancel);
            this.Name = "ChurchRecordChoiceDialog";
            this.pnlMove.ResumeLayout(false);
            this.pnlMove.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructors and Destructors

        public ChurchRecordChoiceDialog()
            : base()
        {
            this.InitializeComponent();
            // The column key "record_name" matches the alias LoadFamilies produces, so the
            // combined name and address fills this single full-width column.
            this.lstFamilies.Columns.NewColumn("record_name", "Family Name");
            this.lstFamilies.ColumnWidths = "100%";
            lstFamilies.DataControl = new Renlabex.Controls.RenlabexGridDataControlDataTable(lstFamilies);
           
        }


        #endregion

        #region Private Variables

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null ;

		#endregion 


		#region Methods

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        private void LoadFamilies()
        {
            // Only records of type 3 are listed, filtered by the search text as a Like expression
            // on record_name. The name and first address line are joined under the record_name
            // alias the grid column expects.
            System.Data.DataTable dt = Core.Managers.DataManager.Query("SELECT record_id, record_name + ', ' + record_address_1 AS record_name FROM tblRecord WHERE record_type = 3 AND " + Core.Managers.DataManager.ReturnExpressionAsString("record_name", txtSearch.Text, Core.SqlExpression.Like, Core.SqlType.String) + " ORDER BY record_name");
            lstFamilies.DataSource = dt;
        }

		private void cmdContinue_Click(object sender, EventArgs e)
		{
            // new contact, existing family
            if (this.rbExistingFamily.Checked == true)
            {
                // A SelectedIndex of -1 means no family row is selected, so the dialog stays open.
                if (lstFamilies.SelectedIndex == -1)
                {
                    Renlabex.Controls.Prompt.Alert("Sorry, you have not selected a family to add this new contact into!", "Create New Contact");
                    return;
                }
                else
                {
                    string recordID = lstFamilies.SelectedValue.ToString();
                    frmEditMember frmNew = new frmEditMember(recordID, false);
                    if (frmNew.ShowDialog() == DialogResult.OK)
                    {
                        base.RecordID = frmNew.RecordID;
                    }
                }
            }

            // new contact, new family
            else if (this.rbNewIndividual.Checked == true)
            {
                frmEditMember frmNew = new frmEditMember("1", false, false);
                if (frmNew.ShowDialog() == DialogResult.OK)
                {
                    base.RecordID = frmNew.RecordID;
                }
            }
			
			// Reached on both paths even when the editor was cancelled; in that case RecordID
			// keeps whatever value it already held.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Fewer than three characters clears the grid instead of querying: "Sm" empties it,
            // while "Smi" runs LoadFamilies.
            if (txtSearch.Text.Length > 2)
            {
                LoadFamilies();

            
            }
            else
            {
                lstFamilies.Rows.Clear();
            }
        }

        private void lstFamilies_RowSelected(Renlabex.Controls.RenlabexGridRow Row)
        {
            // Collects the forenames of people linked through tblRelData whose rel_data_b equals
            // the selected family's value.
            System.Data.DataTable dt = Core.Managers.DataManager.Query("SELECT person_forename FROM tblPerson INNER JOIN tblRelData ON tblPerson.record_id = tblRelData.rel_data_a WHERE rel_data_b = " + lstFamilies.SelectedValue.ToString());

            string names = "";

            foreach (System.Data.DataRow dr in dt.Rows)
            {
                names += dr[0].ToString() + ", ";
            }
            
            if (names.Length > 0)
            {
                // Strips the final ", " separator, so "Ann, Bob, " becomes "Ann, Bob"; with no
                // members the label reads "Current Members: " alone.
                names = names.Substring(0, names.Length - 2);
            }
            lblMembers.Text = "Current Members: " + names;
        }
		#endregion
	}
}
