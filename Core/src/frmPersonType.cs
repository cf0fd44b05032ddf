/*
 * Shows people joined to their records in a grid and lets the user set a person's pastoral type,
 * either one row at a time through a drop-down cell or for the whole listed set at once. The
 * constructor builds the grid columns, binds one pastoral type table to both the grid drop-down
 * and the batch combo box, and loads the first list. Every search, filter and button path leads
 * into loadRecords, which builds a WHERE clause from client preferences, the search text and an
 * age range, then requeries. Edits go straight to tblRecord as UPDATE statements, followed by a
 * redraw or reload of the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;
using Renlabex.Omega.Reports;
using Renlabex.Controls;
using System.Data;
using Renlabex.Omega.Controls;
using Renlabex.Controls.IconImages;
using Renlabex.Omega.Properties;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	public class frmPersonType : System.Windows.Forms.Form
	{
		#region " Windows Form Designer generated code "

		public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
		private RenlabexGrid lstRecords;
		private System.Windows.Forms.Label label2;
		private GroupBoxArea groupBoxArea2;
		private Renlabex.Omega.Controls.SecureButton cmdApply;
		private System.Windows.Forms.ComboBox pastoral_type_id;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAge;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button cmdShowAll;
		private System.Windows.Forms.Button cmdGo;
		private FocusArea focusArea3;
		private FocusArea focusArea2;
		private FocusArea focusArea1;
		private InfoImage infoImage1;
		private System.ComponentModel.Container components = null;

		public frmPersonType()
		{
			InitializeComponent();
      
      lstRecords.Columns.NewColumn("record_name", "Name");
      lstRecords.Columns.NewColumn("record_address_1", "Address");
      lstRecords.Columns.NewColumn("person_dob", "DOB");
      // Only this column gets drop-down behaviour and, further down, column editing, so it is the
      // only cell change that reaches b_CellValueChanged.
      RenlabexGridColumn typeColumn = lstRecords.Columns.NewColumn("pastoral_type_id", "Pastoral Type", RenlabexGridCellBehaviourType.DropDown);
      RenlabexGridCellBehaviourDropDown combobehaviour;
      combobehaviour = typeColumn.ColumnBehaviour as RenlabexGridCellBehaviourDropDown;
      RenlabexGridBehaviourStandard ab = lstRecords.Behaviour as RenlabexGridBehaviourStandard;
      ab.CellValueChanged += new RenlabexGridCellHandler(this.b_CellValueChanged);
      // One width per column, in the order the four columns were added above.
      lstRecords.ColumnWidths = "100%,300,75,100";
      lstRecords.DataControl = new RenlabexGridDataControlDataTable(lstRecords);
      // This one table is bound to both the grid drop-down and the batch combo box below, so both
      // offer the same types in name order.
      DataTable ExistingData = DataManager.Query("SELECT * FROM tblPastoralType ORDER BY pastoral_type_name");
      combobehaviour.DisplayMember = "pastoral_type_name";
      combobehaviour.ValueMember = "pastoral_type_id";
      combobehaviour.DataSource = ExistingData;
      RenlabexGridBehaviourStandard fb = lstRecords.Behaviour as RenlabexGridBehaviourStandard;
      fb.AllowColumnEdit("pastoral_type_id");
      loadRecords();

      pastoral_type_id.DisplayMember = "pastoral_type_name";
      pastoral_type_id.ValueMember = "pastoral_type_id";
      pastoral_type_id.DataSource = ExistingData;
		}
    
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region " Windows Form Designer generated code "
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersonType));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.focusArea3 = new Renlabex.Omega.Controls.FocusArea();
			this.cmdShowAll = new System.Windows.Forms.Button();
			this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
			this.cmdGo = new System.Windows.Forms.Button();
			this.txtAge = new System.Windows.Forms.TextBox();
			this.infoImage1 = new Renlabex.Controls.IconImages.InfoImage();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdApply = new Renlabex.Omega.Controls.SecureButton();
			this.pastoral_type_id = new System.Windows.Forms.ComboBox();
			this.lstRecords = new Renlabex.Controls.RenlabexGrid();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlScreen.SuspendLayout();
			this.focusArea3.SuspendLayout();
			this.focusArea2.SuspendLayout();
			this.focusArea1.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.focusArea3);
			this.pnlScreen.Controls.Add(this.focusArea2);
			this.pnlScreen.Controls.Add(this.focusArea1);
			this.pnlScreen.Controls.Add(this.infoImage1);
			this.pnlScreen.Controls.Add(this.groupBoxArea2);
			this.pnlScreen.Controls.Add(this.lstRecords);
			this.pnlScreen.Controls.Add(this.label2);
			this.pnlScreen.HelpTopic = "";
			this.pnlScreen.Icon = Renlabex.Omega.Properties.Resources.user1_refresh_shadow_24;
			this.pnlScreen.Location = new System.Drawing.Point(3, 3);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Configure Pastoral Types";
			this.pnlScreen.SecurityCode = "Pastoral\\Setup";
			this.pnlScreen.Size = new System.Drawing.Size(675, 496);
			this.pnlScreen.SplitPanelBorders = false;
			this.pnlScreen.TabIndex = 2;
			// 
			// focusArea3
			// 
			this.focusArea3.BackColor = System.Drawing.Color.Transparent;
			this.focusArea3.BarColor = System.Drawing.Color.Teal;
			this.focusArea3.Controls.Add(this.cmdShowAll);
			this.focusArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea3.Icon = Renlabex.Omega.Properties.Resources.check_shadow_24;
			this.focusArea3.Location = new System.Drawing.Point(522, 80);
			this.focusArea3.Name = "focusArea3";
			this.focusArea3.Size = new System.Drawing.Size(128, 71);
			this.focusArea3.TabIndex = 11;
			this.focusArea3.Title = "Show All";
			this.focusArea3.TitleColor = System.Drawing.Color.White;
			this.focusArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdShowAll
			// 
			this.cmdShowAll.BackColor = System.Drawing.Color.Transparent;
			this.cmdShowAll.Image = Renlabex.Omega.Properties.Resources.check;
			this.cmdShowAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdShowAll.Location = new System.Drawing.Point(7, 36);
			this.cmdShowAll.Name = "cmdShowAll";
			this.cmdShowAll.Size = new System.Drawing.Size(114, 24);
			this.cmdShowAll.TabIndex = 5;
			this.cmdShowAll.Text = "    &Show All";
			this.cmdShowAll.UseVisualStyleBackColor = false;
			this.cmdShowAll.Click += new System.EventHandler(this.cmdShowAll_Click);
			// 
			// focusArea2
			// 
			this.focusArea2.BackColor = System.Drawing.Color.Transparent;
			this.focusArea2.BarColor = System.Drawing.Color.Teal;
			this.focusArea2.Controls.Add(this.txtSearch);
			this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea2.Icon = Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea2.Location = new System.Drawing.Point(5, 80);
			this.focusArea2.Name = "focusArea2";
			this.focusArea2.Size = new System.Drawing.Size(231, 71);
			this.focusArea2.TabIndex = 10;
			this.focusArea2.Title = "Search by Name or Address";
			this.focusArea2.TitleColor = System.Drawing.Color.White;
			this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// txtSearch
			// 
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearch.Location = new System.Drawing.Point(8, 38);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(209, 20);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// focusArea1
			// 
			this.focusArea1.BackColor = System.Drawing.Color.Transparent;
			this.focusArea1.BarColor = System.Drawing.Color.Teal;
			this.focusArea1.Controls.Add(this.cmdGo);
			this.focusArea1.Controls.Add(this.txtAge);
			this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea1.Icon = Renlabex.Omega.Properties.Resources.find_shadow_24;
			this.focusArea1.Location = new System.Drawing.Point(246, 80);
			this.focusArea1.Name = "focusArea1";
			this.focusArea1.Size = new System.Drawing.Size(266, 71);
			this.focusArea1.TabIndex = 9;
			this.focusArea1.Title = "Filter By Age Range e.g. ( 18 - 50 )";
			this.focusArea1.TitleColor = System.Drawing.Color.White;
			this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdGo
			// 
			this.cmdGo.BackColor = System.Drawing.Color.Transparent;
			this.cmdGo.Image = Renlabex.Omega.Properties.Resources.find_plain_16;
			this.cmdGo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdGo.Location = new System.Drawing.Point(190, 36);
			this.cmdGo.Name = "cmdGo";
			this.cmdGo.Size = new System.Drawing.Size(65, 24);
			this.cmdGo.TabIndex = 6;
			this.cmdGo.Text = "    &Go";
			this.cmdGo.UseVisualStyleBackColor = false;
			this.cmdGo.Click += new System.EventHandler(this.cmdGo_Click);
			// 
			// txtAge
			// 
			this.txtAge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAge.Location = new System.Drawing.Point(3, 38);
			this.txtAge.Name = "txtAge";
			this.txtAge.Size = new System.Drawing.Size(176, 20);
			this.txtAge.TabIndex = 0;
			this.txtAge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAge_KeyPress);
			this.txtAge.Enter += new System.EventHandler(this.txtAge_Enter);
			// 
			// infoImage1
			// 
			this.infoImage1.BackColor = System.Drawing.Color.Transparent;
			this.infoImage1.Image = ((System.Drawing.Image)(resources.GetObject("infoImage1.Image")));
			this.infoImage1.Location = new System.Drawing.Point(8, 44);
			this.infoImage1.Name = "infoImage1";
			this.infoImage1.Size = new System.Drawing.Size(16, 16);
			this.infoImage1.TabIndex = 8;
			this.infoImage1.Tooltip = "";
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.label3);
			this.groupBoxArea2.Controls.Add(this.cmdApply);
			this.groupBoxArea2.Controls.Add(this.pastoral_type_id);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(6, 419);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(660, 67);
			this.groupBoxArea2.TabIndex = 6;
			this.groupBoxArea2.Title = "Change type by Batch";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(392, 32);
			this.label3.TabIndex = 2;
			this.label3.Text = "Press Apply to change the pastoral type of the above people in the list to the sel" +
				"ected pastoral type";
			// 
			// cmdApply
			// 
			this.cmdApply.BackColor = System.Drawing.Color.Transparent;
			this.cmdApply.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdApply.Image = Renlabex.Omega.Properties.Resources.check;
			this.cmdApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdApply.Location = new System.Drawing.Point(558, 27);
			this.cmdApply.Name = "cmdApply";
			this.cmdApply.SecurityFunction = "Modules\\Pastoral\\Features\\Apply";
			this.cmdApply.Size = new System.Drawing.Size(86, 24);
			this.cmdApply.TabIndex = 1;
			this.cmdApply.Text = "    &Apply";
			this.cmdApply.UseVisualStyleBackColor = false;
			this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
			// 
			// pastoral_type_id
			// 
			this.pastoral_type_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pastoral_type_id.Location = new System.Drawing.Point(410, 27);
			this.pastoral_type_id.Name = "pastoral_type_id";
			this.pastoral_type_id.Size = new System.Drawing.Size(137, 21);
			this.pastoral_type_id.TabIndex = 0;
			// 
			// lstRecords
			// 
			this.lstRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstRecords.BackColor = System.Drawing.Color.White;
			this.lstRecords.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstRecords.BorderWidth = 1;
			this.lstRecords.DefaultColumnWidth = 100;
			this.lstRecords.DefaultRowHeight = 18;
			this.lstRecords.EmptyMessage = "";
			this.lstRecords.FireEvents = true;
			this.lstRecords.GridBehaviour = null;
			this.lstRecords.HeadingHeight = 18;
			this.lstRecords.Location = new System.Drawing.Point(5, 157);
			this.lstRecords.Name = "lstRecords";
			this.lstRecords.PrintColumnWidths = "";
			this.lstRecords.PrintLandscape = false;
			this.lstRecords.PrintTitle = "Untitled";
			this.lstRecords.SelectedIndex = -1;
			this.lstRecords.SelectedValue = null;
			this.lstRecords.Size = new System.Drawing.Size(661, 256);
			this.lstRecords.SortColumn = null;
			this.lstRecords.SortDirection = false;
			this.lstRecords.TabIndex = 0;
			this.lstRecords.VScrollPosition = 0;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(30, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(637, 32);
			this.label2.TabIndex = 2;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// frmPersonType
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(682, 502);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPersonType";
			this.Text = "frmPersonType";
			this.pnlScreen.ResumeLayout(false);
			this.focusArea3.ResumeLayout(false);
			this.focusArea2.ResumeLayout(false);
			this.focusArea2.PerformLayout();
			this.focusArea1.ResumeLayout(false);
			this.focusArea1.PerformLayout();
			this.groupBoxArea2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion
		private void loadRecords()
		{
			lstRecords.Rows.Clear();
			// Collects conditions as text, each followed by an AND; the final AND is cut off
			// before the query is built.
			string targeter = "";
			bool showInactive	=	bool.Parse(ClientPreferences["showInactive"]);
			bool showNonMembers	=	bool.Parse(ClientPreferences["showNonMembers"]);

			// Each hidden category adds a condition comparing its column with that preference's
			// own value as rendered by ReturnValueAsString.
			if (!showInactive)
				targeter += " record_inactive = " +
					DataManager.ReturnValueAsString(ClientPreferences["showInactive"],Renlabex.Omega.Core.SqlType.String) +
					" AND ";
			if (!showNonMembers)
				targeter += " non_member = " +
					DataManager.ReturnValueAsString(ClientPreferences["showNonMembers"],Renlabex.Omega.Core.SqlType.String) +
					" AND ";

			// The three Like tests are wrapped in parentheses so their ORs stay apart from the
			// surrounding ANDs.
			if (txtSearch.Text.Length > 0)
			{
				targeter += "(" + DataManager.ReturnExpressionAsString("tblPerson.person_surname",txtSearch.Text.ToString(),Renlabex.Omega.Core.SqlExpression.Like,Renlabex.Omega.Core.SqlType.Text);
				targeter += " OR " + DataManager.ReturnExpressionAsString("tblPerson.person_forename",txtSearch.Text.ToString(),Renlabex.Omega.Core.SqlExpression.Like,Renlabex.Omega.Core.SqlType.Text);
				targeter += " OR " + DataManager.ReturnExpressionAsString("tblRecord.record_address_1",txtSearch.Text.ToString(),Renlabex.Omega.Core.SqlExpression.Like,Renlabex.Omega.Core.SqlType.Text) + ")";
				targeter += " AND";
			}

			string dateCriteria = txtAge.Text.ToString();
			
			if (dateCriteria != "")
			{
				try
				{
          // Splitting into at most two parts means "18-50" gives 18 and 50, while "18-50-60"
          // leaves "50-60" as the second part, which int.Parse rejects.
          string[] dates = dateCriteria.Split(new char[] { '-' }, 2);
					int dltMin = int.Parse(dates[0].ToString());	int dltMax = int.Parse(dates[1].ToString());
					// With 18-50 the person must be born on or before today minus 18 years and on
					// or after today minus 50 years; a range with max not above min adds nothing
					// and shows no message.
					if (dltMin >= 0 && dltMax > 0 && dltMax > dltMin)
					{
						targeter += " tblPerson.person_dob <= '" + DateTime.Today.AddYears(-dltMin).ToShortDateString() + "' AND tblPerson.person_dob >= '" + DateTime.Today.AddYears(-dltMax).ToShortDateString() + "'";
						targeter += " AND";
					}
				}
				catch (Exception)
				{
					// After a bad entry the query still runs, just without an age condition.
					MessageBox.Show("You must enter an age range e.g. 18- 40.","Omega.NET");
				}
			}
			
			// An empty collection leaves no WHERE at all; otherwise the last four characters, the
			// trailing AND, are removed.
			if (targeter.Length > 4)
				targeter = " WHERE " + targeter.Substring(0,targeter.Length - 4);

			System.Data.DataTable dt = DataManager.Query("SELECT * FROM tblRecord INNER JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id " + targeter + " ORDER BY tblRecord.record_name");
			lstRecords.DataSource = dt;
		}

    private void b_CellValueChanged(RenlabexGridCell Cell) 
    {
      if (Cell.Column.Name == "pastoral_type_id")
      {
        // The record_id comes from the selected row of the default view, so the edited cell is
        // taken to be in that row.
        DataManager.Execute("UPDATE tblRecord SET pastoral_type_id = " + Cell.Value.ToString() + " WHERE record_id = " + lstRecords.DataSource.DefaultView[lstRecords.SelectedIndex]["record_id"].ToString());
        lstRecords.Invalidate();
      }
    }

    private void cmdApply_Click(object sender, System.EventArgs e)

    {
      if (MessageBox.Show("Are you sure you wish to Apply this pastoral type to the above list?","Omega.NET",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes) 
      {
        // Updates every row currently listed, one UPDATE per row, to the type chosen in the combo
        // box.
        for (int i = 0; i < lstRecords.DataSource.Rows.Count;i++) 
        {
          DataManager.Execute("UPDATE tblRecord SET pastoral_type_id = " + pastoral_type_id.SelectedValue.ToString() + " WHERE record_id = " + lstRecords.DataSource.DefaultView[i]["record_id"].ToString());
        }
      }
      // The redraw and reload run whether or not the user confirmed.
      lstRecords.Invalidate();
      loadRecords();
    }

    private void txtSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Requeries on every key release, so the list narrows as the user types.
      loadRecords();
    }

    private void cmdShowAll_Click(object sender, System.EventArgs e)
    {
      txtSearch.Text = "";
      txtAge.Text = "";
      loadRecords();
    }

    private void cmdGo_Click(object sender, System.EventArgs e)
    {
      loadRecords();
    }

    private void txtAge_Enter(object sender, System.EventArgs e)
    {
      // Entering the age box also requeries, using whatever filters are already filled in.
      loadRecords();
    }

    private void txtAge_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)Keys.Enter) 
      {
        loadRecords();
      }
    }
    #endregion
  }
}
