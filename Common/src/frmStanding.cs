/*
 * Shows a grid of standing orders that are not cancelled and have payment = 0, filtered by a bank
 * drop-down and a search box. The constructor defines the grid columns, fills the bank list, then
 * loads the orders through LoadOrders, which builds one of two queries and hands it to LoadGrid.
 * Changing the bank or releasing a key in the search box reruns LoadOrders. The New, Edit and
 * double-click paths open frmStandingAdd and reload only when it returns OK. Cancel marks the
 * order cancelled, removes its unreceived expected transactions and reloads.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;
using Renlabex.Omega.Properties;

#endregion

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Lists the active standing orders.
	/// </summary>
	public class frmStanding : Form
	{
		public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
		private Renlabex.Controls.RenlabexGrid lstIncome;
		private Renlabex.Omega.Controls.SecureButton cmdEditRecord;
		private Renlabex.Omega.Controls.SecureButton cmdNewRecord;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private Renlabex.Omega.Controls.SecureButton cmdRemoveStandingOrder;
		private System.Windows.Forms.ComboBox bank_id;
		private System.Windows.Forms.TextBox txtSearch;
		private Renlabex.Controls.HelpButton helpButton1;
		private Renlabex.Controls.HelpButton helpButton2;
		private Renlabex.Omega.Controls.FocusArea focusArea3;
		private Renlabex.Omega.Controls.FocusArea focusArea2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea3;
		private Renlabex.Controls.GroupBoxArea groupBoxArea2;
		private Renlabex.Controls.GroupBoxArea groupBoxArea4;
		private Renlabex.Controls.ImageButton cmdReconcileStandingOrders;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmStanding()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set default columns
			lstIncome.Columns.NewColumn("record_name", "Name");
            lstIncome.Columns.NewColumn("fund_name", "Fund");
            lstIncome.Columns.NewColumn("ledger_title", "Nominal");
            lstIncome.Columns.NewColumn("account_name", "Bank A/c");
            lstIncome.Columns.NewColumn("standing_amount", "Amount", RenlabexGridCellBehaviourType.Currency);
            lstIncome.Columns.NewColumn("standing_freq_name", "Frequency");
            lstIncome.Columns.NewColumn("standing_due", "Due", RenlabexGridCellBehaviourType.Date);
		

			// One width per column, in the order they were added: seven widths for the seven
			// columns above.
			lstIncome.ColumnWidths = "100%,125,125,100,60,70,80";

			// The data control must be attached before loadBanks and LoadOrders, because LoadGrid
			// assigns a DataTable as the grid's source.
			lstIncome.DataControl = new RenlabexGridDataControlDataTable(lstIncome);


			loadBanks();

			// Called after the bank list is bound, so the first load reflects the drop-down's
			// starting selection.
			LoadOrders();
		}

		private void loadBanks()
		{
			// Lists only banks whose bank_hide is false. They are sorted by bank_name even though
			// account_name is what the user sees.
			System.Data.DataTable d = DataManager.Query("SELECT bank_id, account_name FROM tblBank WHERE " + DataManager.ReturnExpressionAsString("bank_hide", false, SqlExpression.Equal, SqlType.Bit) + " ORDER BY bank_name");
			System.Data.DataTable qryBank = new System.Data.DataTable();
			qryBank.Columns.Add("display");
			// These columns are added without a type, so they hold strings. LoadOrders therefore
			// compares SelectedValue.ToString() with "-1".
			qryBank.Columns.Add("bank_id");

			// The "All" entry with id -1 goes in first, ahead of every real bank.
			DataRow dr = qryBank.NewRow();
			dr["display"] = "All";
			dr["bank_id"] = -1;
			qryBank.Rows.Add(dr);

			foreach (DataRow row in d.Rows)
			{
				dr = qryBank.NewRow();
				dr["bank_id"] = row["bank_id"];
				dr["display"] = row["account_name"].ToString();
				qryBank.Rows.Add(dr);
			}
			
			// DisplayMember and ValueMember are set before DataSource, so the binding picks up
			// both members when it is attached.
			bank_id.DisplayMember = "display";
			bank_id.ValueMember = "bank_id";
			bank_id.DataSource = qryBank;

		}
		public void LoadOrders()
		{
			// Picking "All" gives "-1", and having no selection gives null. Either way the else
			// branch runs, and it omits the bank condition.
			if (bank_id.SelectedValue != null && bank_id.SelectedValue.ToString() != "-1")
			{
				// The LEFT JOINs keep an order in the list even when its fund, ledger, frequency,
				// bank or record row is missing; those columns are simply empty. The search text
				// is matched with LIKE against record_name or standing_display, and the results
				// are sorted with the earliest due date first.
				LoadGrid("SELECT " +
					"standing_id, " +
					"record_name, " +
					"fund_name, " +
                    "ledger_title, " +
					"account_name, " +
					"standing_amount, " +
					"standing_freq_name, " +
					"standing_due " +
					"FROM " +
                        "((((tblStandingOrder LEFT JOIN tblFund ON tblStandingOrder.fund_id = tblFund.fund_id) " +
                            "LEFT JOIN tblLedger ON tblStandingOrder.ledger_id = tblLedger.ledger_id ) " +
						"LEFT JOIN tblStandingFrequency ON tblStandingOrder.standing_frequency = tblStandingFrequency.standing_freq_id)" +
						"LEFT JOIN tblBank ON tblStandingOrder.bank_id = tblBank.bank_id) " +
						" LEFT JOIN tblRecord ON tblStandingOrder.record_id = tblRecord.record_id " +
					"WHERE " +
					"payment = 0 AND standing_cancelled = " + DataManager.ReturnValueAsString(false, SqlType.Bit) + " AND tblStandingOrder.bank_id = " + bank_id.SelectedValue.ToString() + " AND (" + DataManager.ReturnExpressionAsString("record_name", txtSearch.Text, SqlExpression.Like, SqlType.Text) + " OR " + DataManager.ReturnExpressionAsString("standing_display", txtSearch.Text, SqlExpression.Like, SqlType.Text) + ") ORDER BY standing_due ASC");
			}
			else
			{	
				LoadGrid("SELECT " +
					"standing_id, " +
					"record_name, " +
					"fund_name, " +
                    "ledger_title, " +
					"account_name, " +
					"standing_amount, " +
					"standing_freq_name, " +
					"standing_due " +
					"FROM " +
                        "((((tblStandingOrder LEFT JOIN tblFund ON tblStandingOrder.fund_id = tblFund.fund_id) " +
                            "LEFT JOIN tblLedger ON tblStandingOrder.ledger_id = tblLedger.ledger_id ) " +
						" LEFT JOIN tblStandingFrequency ON tblStandingOrder.standing_frequency = tblStandingFrequency.standing_freq_id)" +
						"LEFT JOIN tblBank ON tblStandingOrder.bank_id = tblBank.bank_id) " +
						" LEFT JOIN tblRecord ON tblStandingOrder.record_id = tblRecord.record_id " +
					"WHERE " +
					"payment = 0 AND standing_cancelled = " + DataManager.ReturnValueAsString(false, SqlType.Bit) + " AND (" + DataManager.ReturnExpressionAsString("record_name", txtSearch.Text, SqlExpression.Like, SqlType.Text) + " OR " + DataManager.ReturnExpressionAsString("standing_display", txtSearch.Text, SqlExpression.Like, SqlType.Text) + ") ORDER BY standing_due ASC");
			}
		}
		/// <summary>
		/// Every call runs a fresh query and replaces the grid's DataSource with the new table.
		/// </summary>
		private void LoadGrid(string sql)
		{
			System.Data.DataTable d = DataManager.Query(sql);
			lstIncome.DataSource = d;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Container components are released only on an explicit Dispose, not from the
			// finalizer path.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStanding));
			this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
			this.cmdReconcileStandingOrders = new Renlabex.Controls.ImageButton();
			this.focusArea3 = new Renlabex.Omega.Controls.FocusArea();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Renlabex.Controls.HelpButton();
			this.groupBoxArea4 = new Renlabex.Controls.GroupBoxArea();
			this.cmdRemoveStandingOrder = new Renlabex.Omega.Controls.SecureButton();
			this.label5 = new System.Windows.Forms.Label();
			this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
			this.bank_id = new System.Windows.Forms.ComboBox();
			this.helpButton2 = new Renlabex.Controls.HelpButton();
			this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
			this.cmdEditRecord = new Renlabex.Omega.Controls.SecureButton();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
			this.cmdNewRecord = new Renlabex.Omega.Controls.SecureButton();
			this.label8 = new System.Windows.Forms.Label();
			this.lstIncome = new Renlabex.Controls.RenlabexGrid();
			this.pnlScreen.SuspendLayout();
			this.focusArea3.SuspendLayout();
			this.groupBoxArea4.SuspendLayout();
			this.focusArea2.SuspendLayout();
			this.groupBoxArea3.SuspendLayout();
			this.groupBoxArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlScreen
			// 
			this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlScreen.Controls.Add(this.cmdReconcileStandingOrders);
			this.pnlScreen.Controls.Add(this.focusArea3);
			this.pnlScreen.Controls.Add(this.groupBoxArea4);
			this.pnlScreen.Controls.Add(this.focusArea2);
			this.pnlScreen.Controls.Add(this.groupBoxArea3);
			this.pnlScreen.Controls.Add(this.groupBoxArea2);
			this.pnlScreen.Controls.Add(this.lstIncome);
			this.pnlScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlScreen.HelpTopic = "";
			this.pnlScreen.Icon = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.form_yellow_shadow_24));
			this.pnlScreen.Location = new System.Drawing.Point(0, 0);
			this.pnlScreen.Name = "pnlScreen";
			this.pnlScreen.ScreenName = "Standing Orders";
			this.pnlScreen.SecurityCode = "Finance\\Income Recording\\Setup";
			this.pnlScreen.Size = new System.Drawing.Size(904, 508);
			this.pnlScreen.SplitPanelBorders = false;
			this.pnlScreen.TabIndex = 4;
			// 
			// cmdReconcileStandingOrders
			// 
			this.cmdReconcileStandingOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdReconcileStandingOrders.BackColor = System.Drawing.Color.Transparent;
			this.cmdReconcileStandingOrders.BorderColor = System.Drawing.Color.Transparent;
			this.cmdReconcileStandingOrders.ButtonText = "Reconcile Standing Orders";
			this.cmdReconcileStandingOrders.ImageOff = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.preferences_shadow_24));
			this.cmdReconcileStandingOrders.ImageOn = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.preferences_24_plain));
			this.cmdReconcileStandingOrders.Location = new System.Drawing.Point(712, 3);
			this.cmdReconcileStandingOrders.Name = "cmdReconcileStandingOrders";
			this.cmdReconcileStandingOrders.RollBorderColor = System.Drawing.Color.Black;
			this.cmdReconcileStandingOrders.RollOverBackColor = System.Drawing.Color.AliceBlue;
			this.cmdReconcileStandingOrders.Size = new System.Drawing.Size(189, 28);
			this.cmdReconcileStandingOrders.TabIndex = 59;
			this.cmdReconcileStandingOrders.Tooltip = "";
			this.cmdReconcileStandingOrders.Click += new System.EventHandler(this.cmdReconcileStandingOrders_Click);
			// 
			// focusArea3
			// 
			this.focusArea3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.focusArea3.BackColor = System.Drawing.Color.Transparent;
			this.focusArea3.BarColor = System.Drawing.Color.Teal;
			this.focusArea3.Controls.Add(this.txtSearch);
			this.focusArea3.Controls.Add(this.helpButton1);
			this.focusArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea3.Icon = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.find_shadow_24));
			this.focusArea3.Location = new System.Drawing.Point(10, 35);
			this.focusArea3.Name = "focusArea3";
			this.focusArea3.Size = new System.Drawing.Size(369, 70);
			this.focusArea3.TabIndex = 55;
			this.focusArea3.Title = "Search By Record";
			this.focusArea3.TitleColor = System.Drawing.Color.White;
			this.focusArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearch.Location = new System.Drawing.Point(8, 37);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(322, 20);
			this.txtSearch.TabIndex = 45;
			this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpButton1.BackColor = System.Drawing.Color.Transparent;
			this.helpButton1.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.ButtonText = "";
			this.helpButton1.HelpText = "Enter a person\'s name or partial name to perform a search.";
			this.helpButton1.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOff")));
			this.helpButton1.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton1.ImageOn")));
			this.helpButton1.Location = new System.Drawing.Point(341, 38);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton1.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton1.Size = new System.Drawing.Size(18, 16);
			this.helpButton1.TabIndex = 47;
			this.helpButton1.Tooltip = "";
			// 
			// groupBoxArea4
			// 
			this.groupBoxArea4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea4.BackColor = System.Drawing.Color.White;
			this.groupBoxArea4.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea4.Controls.Add(this.cmdRemoveStandingOrder);
			this.groupBoxArea4.Controls.Add(this.label5);
			this.groupBoxArea4.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea4.Highlighted = false;
			this.groupBoxArea4.Location = new System.Drawing.Point(648, 325);
			this.groupBoxArea4.Name = "groupBoxArea4";
			this.groupBoxArea4.Size = new System.Drawing.Size(242, 113);
			this.groupBoxArea4.TabIndex = 58;
			this.groupBoxArea4.Title = "Cancel a Standing Order";
			this.groupBoxArea4.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea4.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdRemoveStandingOrder
			// 
			this.cmdRemoveStandingOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRemoveStandingOrder.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRemoveStandingOrder.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdRemoveStandingOrder.Image = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.delete));
			this.cmdRemoveStandingOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRemoveStandingOrder.Location = new System.Drawing.Point(127, 75);
			this.cmdRemoveStandingOrder.Name = "cmdRemoveStandingOrder";
			this.cmdRemoveStandingOrder.SecurityFunction = "Modules\\Income Recording\\Features\\Remove Standing";
			this.cmdRemoveStandingOrder.Size = new System.Drawing.Size(96, 24);
			this.cmdRemoveStandingOrder.TabIndex = 17;
			this.cmdRemoveStandingOrder.Text = "    &Cancel";
			this.cmdRemoveStandingOrder.UseVisualStyleBackColor = false;
			this.cmdRemoveStandingOrder.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(11, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(221, 40);
			this.label5.TabIndex = 2;
			this.label5.Text = "To cancel a standing order simply select it in the list opposite and press \'Cance" +
				"l\'. You will be prompted to confirm this action.";
			// 
			// focusArea2
			// 
			this.focusArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.focusArea2.BackColor = System.Drawing.Color.Transparent;
			this.focusArea2.BarColor = System.Drawing.Color.Teal;
			this.focusArea2.Controls.Add(this.bank_id);
			this.focusArea2.Controls.Add(this.helpButton2);
			this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.focusArea2.Icon = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.find_shadow_24));
			this.focusArea2.Location = new System.Drawing.Point(385, 35);
			this.focusArea2.Name = "focusArea2";
			this.focusArea2.Size = new System.Drawing.Size(257, 70);
			this.focusArea2.TabIndex = 54;
			this.focusArea2.Title = "Filter By Bank Account";
			this.focusArea2.TitleColor = System.Drawing.Color.White;
			this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// bank_id
			// 
			this.bank_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bank_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.bank_id.Location = new System.Drawing.Point(8, 37);
			this.bank_id.Name = "bank_id";
			this.bank_id.Size = new System.Drawing.Size(214, 21);
			this.bank_id.TabIndex = 43;
			this.bank_id.SelectedValueChanged += new System.EventHandler(this.bank_id_SelectedValueChanged);
			// 
			// helpButton2
			// 
			this.helpButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpButton2.BackColor = System.Drawing.Color.Transparent;
			this.helpButton2.BorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.ButtonText = "";
			this.helpButton2.HelpText = "Banks allow you to organise standing orders to match your bank statements. Select" +
				" a bank to only show standing orders received into a particular bank.";
			this.helpButton2.ImageOff = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOff")));
			this.helpButton2.ImageOn = ((System.Drawing.Image)(resources.GetObject("helpButton2.ImageOn")));
			this.helpButton2.Location = new System.Drawing.Point(230, 39);
			this.helpButton2.Name = "helpButton2";
			this.helpButton2.RollBorderColor = System.Drawing.Color.Transparent;
			this.helpButton2.RollOverBackColor = System.Drawing.Color.Transparent;
			this.helpButton2.Size = new System.Drawing.Size(16, 16);
			this.helpButton2.TabIndex = 48;
			this.helpButton2.Tooltip = "";
			// 
			// groupBoxArea3
			// 
			this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea3.BackColor = System.Drawing.Color.White;
			this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea3.Controls.Add(this.cmdEditRecord);
			this.groupBoxArea3.Controls.Add(this.label1);
			this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea3.Highlighted = false;
			this.groupBoxArea3.Location = new System.Drawing.Point(648, 217);
			this.groupBoxArea3.Name = "groupBoxArea3";
			this.groupBoxArea3.Size = new System.Drawing.Size(242, 102);
			this.groupBoxArea3.TabIndex = 57;
			this.groupBoxArea3.Title = "Edit an existing Standing Order";
			this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdEditRecord
			// 
			this.cmdEditRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdEditRecord.BackColor = System.Drawing.SystemColors.Control;
			this.cmdEditRecord.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdEditRecord.Image = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.edit));
			this.cmdEditRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEditRecord.Location = new System.Drawing.Point(127, 70);
			this.cmdEditRecord.Name = "cmdEditRecord";
			this.cmdEditRecord.SecurityFunction = "Modules\\Income Recording\\Features\\Edit Standing";
			this.cmdEditRecord.Size = new System.Drawing.Size(96, 24);
			this.cmdEditRecord.TabIndex = 2;
			this.cmdEditRecord.Text = "    &Edit";
			this.cmdEditRecord.UseVisualStyleBackColor = false;
			this.cmdEditRecord.Click += new System.EventHandler(this.cmdEditRecord_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 40);
			this.label1.TabIndex = 2;
			this.label1.Text = "If you need to change a standing order, select it from the list opposite and pre" +
				"ss \'Edit\'.";
			// 
			// groupBoxArea2
			// 
			this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxArea2.BackColor = System.Drawing.Color.White;
			this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
			this.groupBoxArea2.Controls.Add(this.cmdNewRecord);
			this.groupBoxArea2.Controls.Add(this.label8);
			this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
			this.groupBoxArea2.Highlighted = false;
			this.groupBoxArea2.Location = new System.Drawing.Point(648, 111);
			this.groupBoxArea2.Name = "groupBoxArea2";
			this.groupBoxArea2.Size = new System.Drawing.Size(242, 100);
			this.groupBoxArea2.TabIndex = 56;
			this.groupBoxArea2.Title = "Setup a new Standing Order";
			this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
			this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// cmdNewRecord
			// 
			this.cmdNewRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNewRecord.BackColor = System.Drawing.SystemColors.Control;
			this.cmdNewRecord.DeniedMessage = "You do not have sufficient privileges to access this function.";
			this.cmdNewRecord.Image = ((System.Drawing.Image)(global::Renlabex.Omega.Properties.Resources.add2));
			this.cmdNewRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdNewRecord.Location = new System.Drawing.Point(127, 66);
			this.cmdNewRecord.Name = "cmdNewRecord";
			this.cmdNewRecord.SecurityFunction = "Modules\\Income Recording\\Features\\New Standing";
			this.cmdNewRecord.Size = new System.Drawing.Size(96, 24);
			this.cmdNewRecord.TabIndex = 0;
			this.cmdNewRecord.Text = "    &New";
			this.cmdNewRecord.UseVisualStyleBackColor = false;
			this.cmdNewRecord.Click += new System.EventHandler(this.cmdNewRecord_Click);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 25);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(231, 38);
			this.label8.TabIndex = 2;
			this.label8.Text = "Pressing the \'New\' button below will popup an entry form to configure the new st" +
				"anding order.";
			// 
			// lstIncome
			// 
			this.lstIncome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstIncome.BackColor = System.Drawing.Color.White;
			this.lstIncome.BackgroundImageOffset = new System.Drawing.Point(0, 0);
			this.lstIncome.BorderWidth = 1;
			this.lstIncome.DefaultColumnWidth = 100;
			this.lstIncome.DefaultRowHeight = 18;
			this.lstIncome.EmptyMessage = "";
			this.lstIncome.FireEvents = true;
			this.lstIncome.GridBehaviour = null;
			this.lstIncome.HeadingHeight = 18;
			this.lstIncome.Location = new System.Drawing.Point(10, 111);
			this.lstIncome.Name = "lstIncome";
			this.lstIncome.PrintColumnWidths = "";
			this.lstIncome.PrintLandscape = false;
			this.lstIncome.PrintTitle = "Standing Orders";
			this.lstIncome.SelectedIndex = -1;
			this.lstIncome.SelectedValue = null;
			this.lstIncome.Size = new System.Drawing.Size(632, 380);
			this.lstIncome.SortColumn = null;
			this.lstIncome.SortDirection = false;
			this.lstIncome.TabIndex = 1;
			this.lstIncome.VScrollPosition = 0;
			this.lstIncome.DoubleClick += new System.EventHandler(this.lstIncome_DoubleClick);
			// 
			// frmStanding
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(904, 508);
			this.Controls.Add(this.pnlScreen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmStanding";
			this.Text = "frmStanding";
			this.pnlScreen.ResumeLayout(false);
			this.focusArea3.ResumeLayout(false);
			this.focusArea3.PerformLayout();
			this.groupBoxArea4.ResumeLayout(false);
			this.focusArea2.ResumeLayout(false);
			this.groupBoxArea3.ResumeLayout(false);
			this.groupBoxArea2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdNewRecord_Click(object sender, System.EventArgs e)
		{
			frmStandingAdd formAdd = new frmStandingAdd();
			// The grid is reloaded only when the dialog returns OK, so a cancelled dialog leaves
			// the list unchanged.
			if (formAdd.ShowDialog() == DialogResult.OK)
			{
				LoadOrders();
			}
		}

		private void cmdEditRecord_Click(object sender, System.EventArgs e)
		{
			if (lstIncome.SelectedIndex == -1)
			{
				MessageBox.Show("You must select a standing order first!", "Standing Orders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				// SelectedIndex is read against the source's DefaultView, so the lookup follows
				// the view's row order. The standing_id is passed as text to the editing
				// constructor.
				frmStandingAdd form = new frmStandingAdd(lstIncome.DataSource.DefaultView[lstIncome.SelectedIndex]["standing_id"].ToString());
				if (form.ShowDialog() == DialogResult.OK)
				{
					LoadOrders();
				}
			}
		}
		
		private void cmdReconcile_Click(object sender, System.EventArgs e)
		{
			ModuleManager.LaunchScreen("StandingOrderReconciliationScreen");
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			if (lstIncome.SelectedIndex == -1)
			{
				MessageBox.Show("Sorry, you must select a standing order first.", "Standing Orders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				if (MessageBox.Show("Are you sure you wish to delete this standing order?", "Standing Orders", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The id is read before any update, because LoadOrders replaces the data
					// source afterwards.
					string standing_id = lstIncome.DataSource.DefaultView[lstIncome.SelectedIndex]["standing_id"].ToString();
					// Setting standing_cancelled is a soft cancel: the row stays in
					// tblStandingOrder, but the list query leaves it out from then on.
					DataManager.Execute("UPDATE tblStandingOrder SET standing_cancelled = " + DataManager.ReturnValueAsString(true, SqlType.Bit) + " WHERE standing_id = " + standing_id);
					// Only expected transactions of trans_type 1 for this order that are not yet
					// received are deleted. Received ones are kept. trans_ref is compared as a
					// quoted string, for example '42'.
					DataManager.Execute("DELETE FROM tblTransactionExpected WHERE trans_type = 1 AND trans_ref = '" + standing_id + "' AND trans_received = " + DataManager.ReturnValueAsString(false, SqlType.Bit));
					LoadOrders();
				}
			}
		}

		private void bank_id_SelectedValueChanged(object sender, System.EventArgs e)
		{
			LoadOrders();
		}

		/// <summary>
		/// Any key release reruns the query, including keys such as arrows that do not change the
		/// text.
		/// </summary>
		private void txtSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			LoadOrders();
		}

		private void lstIncome_DoubleClick(object sender, System.EventArgs e)
		{
			// Unlike the Edit button, a double-click with no selection does nothing and shows no
			// message.
			if (lstIncome.SelectedIndex == -1)
			{
				return;
			}
			frmStandingAdd form = new frmStandingAdd(lstIncome.DataSource.DefaultView[lstIncome.SelectedIndex]["standing_id"].ToString());
			if (form.ShowDialog() == DialogResult.OK)
			{
				LoadOrders();
			}
		}

		private void cmdReconcileStandingOrders_Click(object sender, System.EventArgs e)
		{
			// Opens a separate screen by name through ModuleManager. This form is not refreshed
			// afterwards.
			ModuleManager.LaunchScreen("ReconcileStandingOrders");
		}
	}
}
