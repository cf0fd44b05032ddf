/*
 * A Windows Forms screen that lists envelope numbers from tblCRN in a grid, alongside the names of
 * the holder record and tax payer record each one is linked to. The two check boxes and the search
 * box each rebuild a SQL filter in LoadEnvelopes and rebind the grid. Selecting a row passes its
 * crn to the information panel. The buttons create a numeric range of new rows, open an allocation
 * wizard, clear an envelope's allocation and the record references to it, and commit pending
 * transfers held in the record_id_delayed and gift_id_delayed fields. Each action that changes
 * data ends by calling LoadEnvelopes, so the grid reflects the database.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Renlabex.Omega;
using Renlabex.Omega.Core;
using Microsoft.Win32;
using Renlabex.Controls;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class frmManageEnvelopes : Form
    {
        public Renlabex.Omega.Controls.ScreenPanel pnlScreen;
        private Label label7;
        private Label label5;
        private TextBox txtCRN;
        private Renlabex.Omega.Controls.SecureButton cmdCreateRange;
        private RenlabexGrid lstCRN;
        private Label label4;
        private Renlabex.Omega.Controls.SecureButton cmdAllocate;
        private CheckBox chkShowUnallocated;
        private TextBox txtSearch;
        private System.Windows.Forms.Timer timer;
        private Label label10;
        private Label label3;
        private CheckBox chkDisplayJointEnvelopes;
        private Renlabex.Omega.IncomeRecording.Controls.EnvelopeInformation envelopeInformation1;
        private Renlabex.Controls.GroupBoxArea groupBoxArea3;
        private Renlabex.Controls.GroupBoxArea groupBoxArea2;
        private Renlabex.Omega.Controls.FocusArea focusArea1;
        private Renlabex.Omega.Controls.FocusArea focusArea2;
        private Renlabex.Controls.GroupBoxArea groupBoxArea1;
        private System.Windows.Forms.Button cmdUnallocate;
        private System.Windows.Forms.Label label1;
        private Renlabex.Controls.ImageButton cmdTransferChanges;
        private Renlabex.Controls.ImageButton cmdLabels;
        private System.ComponentModel.IContainer components;

        public frmManageEnvelopes()
        {
            InitializeComponent();

            // The column keys are the same names the query in LoadEnvelopes returns, and the five
            // widths below apply to these columns in order.
            this.lstCRN.Columns.NewColumn("crn", "Envelope #");
            this.lstCRN.Columns.NewColumn("crn_in_use", "In Use", RenlabexGridCellBehaviourType.CheckBox);
            this.lstCRN.Columns.NewColumn("record_name", "Held By");
            this.lstCRN.Columns.NewColumn("gift_name", "Tax Payer");
            // The record_id_delayed column is shown with the replace2 image rather than as text.
            RenlabexGridColumn columnTransfered = this.lstCRN.Columns.NewColumn("record_id_delayed", "", RenlabexGridCellBehaviourType.Image);
            RenlabexGridCellBehaviourImage transferedImage = columnTransfered.ColumnBehaviour as RenlabexGridCellBehaviourImage;
            transferedImage.Image = Renlabex.Omega.Properties.Resources.replace2;	

            this.lstCRN.ColumnWidths = "70,50,100%,140,40";
            this.lstCRN.DataControl = new RenlabexGridDataControlDataTable(this.lstCRN);
            this.lstCRN.RowSelected +=new RenlabexGridRowHandler(lstCRN_RowSelected);
            // This must come after DataControl is assigned, because LoadEnvelopes casts
            // DataControl to RenlabexGridDataControlDataTable to set its row value column.
            LoadEnvelopes();
        }

        private void LoadEnvelopes()
        {
            // Each condition is appended with a trailing " AND " (five characters), and the last
            // one is cut off before the WHERE is added.
            string whereClause = "";
            string searchClause = "";
            if (this.chkShowUnallocated.Checked)
            {
                whereClause = " crn_in_use = " + DataManager.ReturnValueAsString(false, SqlType.Boolean) + " AND ";
            }
            // This assignment replaces the unallocated condition instead of adding to it. The two
            // CheckedChanged handlers keep at most one of these boxes checked.
            if (this.chkDisplayJointEnvelopes.Checked)
                whereClause = " tblCRN.record_id != gift_id AND ";

            // The search matches a prefix of either the holder's name or the envelope number. The
            // parentheses keep the OR from mixing with the other AND conditions. For example, with
            // unallocated checked and "12" typed, the clause becomes "WHERE crn_in_use = … AND ( …
            // OR … )".
            if (txtSearch.Text.Length > 0)
            {
                searchClause = " ( " + DataManager.ReturnExpressionAsString("tblRecord.record_name", txtSearch.Text.ToString(), SqlExpression.StartsWith, SqlType.Char);
                searchClause += " OR " + DataManager.ReturnExpressionAsString("tblCRN.crn", this.txtSearch.Text.ToString(), SqlExpression.StartsWith, SqlType.Char) + ")";
                whereClause += searchClause + " AND ";
            }

            // Any condition is longer than five characters, so an empty string means no filter and
            // no WHERE keyword.
            if (whereClause.Length > 5)
                whereClause = " WHERE " + whereClause.Substring(0, whereClause.Length - 5);
            // tblRecord is joined twice: once on record_id for the holder, and once as Record2 on
            // gift_id for the tax payer. Left joins keep envelopes whose ids match no record, such
            // as unallocated ones.
            string SQL = "SELECT crn,crn_in_use,tblRecord.record_name,record_id_delayed,Record2.record_name AS gift_name " +
                "FROM (tblCRN " +
                "LEFT JOIN tblRecord ON tblCRN.record_id = tblRecord.record_id) " +
                "LEFT JOIN tblRecord AS Record2 ON tblCRN.gift_id = Record2.record_id " +
                whereClause + " ORDER BY crn";
            DataTable Data = DataManager.Query(SQL);
            lstCRN.DataSource = Data;
            RenlabexGridDataControlDataTable dataControl = lstCRN.DataControl as RenlabexGridDataControlDataTable;
            // Setting this makes the grid's SelectedValue the crn, which lstCRN_RowSelected passes
            // to the information panel.
            dataControl.RowValueColumnName = "crn";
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManageEnvelopes));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlScreen = new Renlabex.Omega.Controls.ScreenPanel();
            this.cmdLabels = new Renlabex.Controls.ImageButton();
            this.cmdTransferChanges = new Renlabex.Controls.ImageButton();
            this.groupBoxArea1 = new Renlabex.Controls.GroupBoxArea();
            this.cmdUnallocate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.focusArea2 = new Renlabex.Omega.Controls.FocusArea();
            this.chkDisplayJointEnvelopes = new System.Windows.Forms.CheckBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.chkShowUnallocated = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.focusArea1 = new Renlabex.Omega.Controls.FocusArea();
            this.envelopeInformation1 = new Renlabex.Omega.IncomeRecording.Controls.EnvelopeInformation();
            this.groupBoxArea3 = new Renlabex.Controls.GroupBoxArea();
            this.cmdCreateRange = new Renlabex.Omega.Controls.SecureButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCRN = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxArea2 = new Renlabex.Controls.GroupBoxArea();
            this.cmdAllocate = new Renlabex.Omega.Controls.SecureButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lstCRN = new Renlabex.Controls.RenlabexGrid();
            this.pnlScreen.SuspendLayout();
            this.groupBoxArea1.SuspendLayout();
            this.focusArea2.SuspendLayout();
            this.focusArea1.SuspendLayout();
            this.groupBoxArea3.SuspendLayout();
            this.groupBoxArea2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 500;
            // 
            // pnlScreen
            // 
            this.pnlScreen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlScreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlScreen.Controls.Add(this.cmdLabels);
            this.pnlScreen.Controls.Add(this.cmdTransferChanges);
            this.pnlScreen.Controls.Add(this.groupBoxArea1);
            this.pnlScreen.Controls.Add(this.focusArea2);
            this.pnlScreen.Controls.Add(this.focusArea1);
            this.pnlScreen.Controls.Add(this.groupBoxArea3);
            this.pnlScreen.Controls.Add(this.groupBoxArea2);
            this.pnlScreen.Controls.Add(this.lstCRN);
            this.pnlScreen.HelpTopic = "";
            this.pnlScreen.Icon = Renlabex.Omega.Properties.Resources.money_envelope_shadow_24;
            this.pnlScreen.Location = new System.Drawing.Point(8, 8);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.ScreenName = "Manage Envelopes";
            this.pnlScreen.SecurityCode = "Finance\\Income Recording\\Setup";
            this.pnlScreen.Size = new System.Drawing.Size(954, 701);
            this.pnlScreen.SplitPanelBorders = false;
            this.pnlScreen.TabIndex = 1;
            // 
            // cmdLabels
            // 
            this.cmdLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLabels.BackColor = System.Drawing.Color.Transparent;
            this.cmdLabels.BorderColor = System.Drawing.Color.Transparent;
            this.cmdLabels.ButtonText = "Labels";
            this.cmdLabels.ImageOff = Renlabex.Omega.Properties.Resources.table_24_shadow;
            this.cmdLabels.ImageOn = Renlabex.Omega.Properties.Resources.table_plain_24;
            this.cmdLabels.Location = new System.Drawing.Point(673, 5);
            this.cmdLabels.Name = "cmdLabels";
            this.cmdLabels.RollBorderColor = System.Drawing.Color.Black;
            this.cmdLabels.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdLabels.Size = new System.Drawing.Size(71, 28);
            this.cmdLabels.TabIndex = 49;
            this.cmdLabels.Tooltip = "";
            this.cmdLabels.Click += new System.EventHandler(this.cmdLabels_Click);
            // 
            // cmdTransferChanges
            // 
            this.cmdTransferChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdTransferChanges.BackColor = System.Drawing.Color.Transparent;
            this.cmdTransferChanges.BorderColor = System.Drawing.Color.Transparent;
            this.cmdTransferChanges.ButtonText = "Transfer Envelope Changes";
            this.cmdTransferChanges.ImageOff = Renlabex.Omega.Properties.Resources.replace2_shadow_24;
            this.cmdTransferChanges.ImageOn = Renlabex.Omega.Properties.Resources.replace2_24_plain;
            this.cmdTransferChanges.Location = new System.Drawing.Point(762, 5);
            this.cmdTransferChanges.Name = "cmdTransferChanges";
            this.cmdTransferChanges.RollBorderColor = System.Drawing.Color.Black;
            this.cmdTransferChanges.RollOverBackColor = System.Drawing.Color.AliceBlue;
            this.cmdTransferChanges.Size = new System.Drawing.Size(180, 28);
            this.cmdTransferChanges.TabIndex = 48;
            this.cmdTransferChanges.Tooltip = "";
            this.cmdTransferChanges.Click += new System.EventHandler(this.cmdTransfer_Click);
            // 
            // groupBoxArea1
            // 
            this.groupBoxArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea1.BackColor = System.Drawing.Color.White;
            this.groupBoxArea1.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea1.Controls.Add(this.cmdUnallocate);
            this.groupBoxArea1.Controls.Add(this.label1);
            this.groupBoxArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea1.Highlighted = false;
            this.groupBoxArea1.Location = new System.Drawing.Point(708, 422);
            this.groupBoxArea1.Name = "groupBoxArea1";
            this.groupBoxArea1.Size = new System.Drawing.Size(234, 98);
            this.groupBoxArea1.TabIndex = 47;
            this.groupBoxArea1.Title = "Unallocate an envelope";
            this.groupBoxArea1.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdUnallocate
            // 
            this.cmdUnallocate.Image = Renlabex.Omega.Properties.Resources.undo;
            this.cmdUnallocate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdUnallocate.Location = new System.Drawing.Point(97, 62);
            this.cmdUnallocate.Name = "cmdUnallocate";
            this.cmdUnallocate.Size = new System.Drawing.Size(120, 24);
            this.cmdUnallocate.TabIndex = 1;
            this.cmdUnallocate.Text = "    &Unallocate";
            this.cmdUnallocate.UseVisualStyleBackColor = true;
            this.cmdUnallocate.Click += new System.EventHandler(this.cmdUnallocate_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 47);
            this.label1.TabIndex = 0;
            this.label1.Text = "To Unallocate an envelope select the envelope from the list opposite and press Un" +
                "allocate.";
            // 
            // focusArea2
            // 
            this.focusArea2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea2.BackColor = System.Drawing.Color.Transparent;
            this.focusArea2.BarColor = System.Drawing.Color.Teal;
            this.focusArea2.Controls.Add(this.chkDisplayJointEnvelopes);
            this.focusArea2.Controls.Add(this.txtSearch);
            this.focusArea2.Controls.Add(this.chkShowUnallocated);
            this.focusArea2.Controls.Add(this.label10);
            this.focusArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea2.Icon = Renlabex.Omega.Properties.Resources.find_shadow_24;
            this.focusArea2.Location = new System.Drawing.Point(7, 38);
            this.focusArea2.Name = "focusArea2";
            this.focusArea2.Size = new System.Drawing.Size(542, 124);
            this.focusArea2.TabIndex = 46;
            this.focusArea2.Title = "Display Options";
            this.focusArea2.TitleColor = System.Drawing.Color.White;
            this.focusArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // chkDisplayJointEnvelopes
            // 
            this.chkDisplayJointEnvelopes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayJointEnvelopes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkDisplayJointEnvelopes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.chkDisplayJointEnvelopes.Location = new System.Drawing.Point(314, 64);
            this.chkDisplayJointEnvelopes.Name = "chkDisplayJointEnvelopes";
            this.chkDisplayJointEnvelopes.Size = new System.Drawing.Size(209, 24);
            this.chkDisplayJointEnvelopes.TabIndex = 33;
            this.chkDisplayJointEnvelopes.Text = "Display only joint envelopes";
            this.chkDisplayJointEnvelopes.CheckedChanged += new System.EventHandler(this.chkDisplayJointEnvelopes_CheckedChanged);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(70, 52);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(216, 20);
            this.txtSearch.TabIndex = 31;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // chkShowUnallocated
            // 
            this.chkShowUnallocated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowUnallocated.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShowUnallocated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.chkShowUnallocated.Location = new System.Drawing.Point(314, 34);
            this.chkShowUnallocated.Name = "chkShowUnallocated";
            this.chkShowUnallocated.Size = new System.Drawing.Size(213, 24);
            this.chkShowUnallocated.TabIndex = 30;
            this.chkShowUnallocated.Text = "Display unallocated envelopes.";
            this.chkShowUnallocated.CheckedChanged += new System.EventHandler(this.show_unallocated_CheckedChanged);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.label10.Location = new System.Drawing.Point(11, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 16);
            this.label10.TabIndex = 32;
            this.label10.Text = "Search:";
            // 
            // focusArea1
            // 
            this.focusArea1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.focusArea1.BackColor = System.Drawing.Color.Transparent;
            this.focusArea1.BarColor = System.Drawing.Color.Teal;
            this.focusArea1.Controls.Add(this.envelopeInformation1);
            this.focusArea1.DisabledBarColor = System.Drawing.Color.Transparent;
            this.focusArea1.Icon = Renlabex.Omega.Properties.Resources.document_info_shadow_24;
            this.focusArea1.Location = new System.Drawing.Point(555, 38);
            this.focusArea1.Name = "focusArea1";
            this.focusArea1.Size = new System.Drawing.Size(385, 124);
            this.focusArea1.TabIndex = 45;
            this.focusArea1.Title = "Envelope Information";
            this.focusArea1.TitleColor = System.Drawing.Color.White;
            this.focusArea1.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // envelopeInformation1
            // 
            this.envelopeInformation1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.envelopeInformation1.EnvelopeNumber = "";
            this.envelopeInformation1.Location = new System.Drawing.Point(12, 31);
            this.envelopeInformation1.Name = "envelopeInformation1";
            this.envelopeInformation1.Size = new System.Drawing.Size(370, 90);
            this.envelopeInformation1.TabIndex = 0;
            // 
            // groupBoxArea3
            // 
            this.groupBoxArea3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea3.BackColor = System.Drawing.Color.White;
            this.groupBoxArea3.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea3.Controls.Add(this.cmdCreateRange);
            this.groupBoxArea3.Controls.Add(this.label5);
            this.groupBoxArea3.Controls.Add(this.label3);
            this.groupBoxArea3.Controls.Add(this.txtCRN);
            this.groupBoxArea3.Controls.Add(this.label7);
            this.groupBoxArea3.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea3.Highlighted = false;
            this.groupBoxArea3.Location = new System.Drawing.Point(708, 261);
            this.groupBoxArea3.Name = "groupBoxArea3";
            this.groupBoxArea3.Size = new System.Drawing.Size(234, 155);
            this.groupBoxArea3.TabIndex = 43;
            this.groupBoxArea3.Title = "Create a new range";
            this.groupBoxArea3.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea3.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdCreateRange
            // 
            this.cmdCreateRange.BackColor = System.Drawing.Color.Transparent;
            this.cmdCreateRange.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdCreateRange.Image = Renlabex.Omega.Properties.Resources.document_new;
            this.cmdCreateRange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdCreateRange.Location = new System.Drawing.Point(94, 121);
            this.cmdCreateRange.Name = "cmdCreateRange";
            this.cmdCreateRange.SecurityFunction = "Finance\\Income Recording\\Manage Envelopes\\Create Envelope";
            this.cmdCreateRange.Size = new System.Drawing.Size(123, 24);
            this.cmdCreateRange.TabIndex = 1;
            this.cmdCreateRange.Text = "    &Create";
            this.cmdCreateRange.UseVisualStyleBackColor = false;
            this.cmdCreateRange.Click += new System.EventHandler(this.cmdCreateRange_Click);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(6, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 23);
            this.label5.TabIndex = 12;
            this.label5.Tag = "";
            this.label5.Text = "Env No\'s:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(224, 33);
            this.label3.TabIndex = 24;
            this.label3.Text = "Enter a range of envelope numbers to create (e.g. 100-199) and press Create.";
            // 
            // txtCRN
            // 
            this.txtCRN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCRN.Location = new System.Drawing.Point(81, 90);
            this.txtCRN.Name = "txtCRN";
            this.txtCRN.Size = new System.Drawing.Size(128, 20);
            this.txtCRN.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(226, 40);
            this.label7.TabIndex = 23;
            this.label7.Text = "Before you can allocate envelopes you must ensure the envelope numbers are regist" +
                "ered.";
            // 
            // groupBoxArea2
            // 
            this.groupBoxArea2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxArea2.BackColor = System.Drawing.Color.White;
            this.groupBoxArea2.BarColor = System.Drawing.Color.DarkRed;
            this.groupBoxArea2.Controls.Add(this.cmdAllocate);
            this.groupBoxArea2.Controls.Add(this.label4);
            this.groupBoxArea2.DisabledBarColor = System.Drawing.Color.Transparent;
            this.groupBoxArea2.Highlighted = false;
            this.groupBoxArea2.Location = new System.Drawing.Point(708, 168);
            this.groupBoxArea2.Name = "groupBoxArea2";
            this.groupBoxArea2.Size = new System.Drawing.Size(234, 87);
            this.groupBoxArea2.TabIndex = 42;
            this.groupBoxArea2.Title = "Allocate an envelope";
            this.groupBoxArea2.TitleColor = System.Drawing.Color.White;
            this.groupBoxArea2.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // cmdAllocate
            // 
            this.cmdAllocate.BackColor = System.Drawing.Color.Transparent;
            this.cmdAllocate.DeniedMessage = "You do not have sufficient privileges to access this function.";
            this.cmdAllocate.Image = Renlabex.Omega.Properties.Resources.replace2;
            this.cmdAllocate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAllocate.Location = new System.Drawing.Point(97, 55);
            this.cmdAllocate.Name = "cmdAllocate";
            this.cmdAllocate.SecurityFunction = "Finance\\Income Recording\\Manage Envelopes\\Allocate Envelope";
            this.cmdAllocate.Size = new System.Drawing.Size(123, 24);
            this.cmdAllocate.TabIndex = 4;
            this.cmdAllocate.Text = "    &Allocate";
            this.cmdAllocate.UseVisualStyleBackColor = false;
            this.cmdAllocate.Click += new System.EventHandler(this.cmdAllocate_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(4, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(226, 28);
            this.label4.TabIndex = 23;
            this.label4.Text = "To allocate an envelope simply click the Allocate button to open the allocation w" +
                "izard.";
            // 
            // lstCRN
            // 
            this.lstCRN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCRN.BackColor = System.Drawing.Color.White;
            this.lstCRN.BackgroundImageOffset = new System.Drawing.Point(0, 0);
            this.lstCRN.BorderWidth = 1;
            this.lstCRN.DefaultColumnWidth = 100;
            this.lstCRN.DefaultRowHeight = 18;
            this.lstCRN.EmptyMessage = "";
            this.lstCRN.FireEvents = true;
            this.lstCRN.GridBehaviour = null;
            this.lstCRN.HeadingHeight = 18;
            this.lstCRN.Location = new System.Drawing.Point(7, 168);
            this.lstCRN.Name = "lstCRN";
            this.lstCRN.PrintColumnWidths = "";
            this.lstCRN.PrintLandscape = false;
            this.lstCRN.PrintTitle = "Envelope Listing";
            this.lstCRN.SelectedIndex = -1;
            this.lstCRN.SelectedValue = null;
            this.lstCRN.Size = new System.Drawing.Size(695, 524);
            this.lstCRN.SortColumn = null;
            this.lstCRN.SortDirection = false;
            this.lstCRN.TabIndex = 2;
            this.lstCRN.VScrollPosition = 0;
            this.lstCRN.RowSelected += new Renlabex.Controls.RenlabexGridRowHandler(this.lstCRN_RowSelected);
            // 
            // frmManageEnvelopes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(970, 714);
            this.Controls.Add(this.pnlScreen);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmManageEnvelopes";
            this.Text = "frmManageEnvelopes";
            this.pnlScreen.ResumeLayout(false);
            this.groupBoxArea1.ResumeLayout(false);
            this.focusArea2.ResumeLayout(false);
            this.focusArea2.PerformLayout();
            this.focusArea1.ResumeLayout(false);
            this.groupBoxArea3.ResumeLayout(false);
            this.groupBoxArea3.PerformLayout();
            this.groupBoxArea2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Envelope Creation and Information
        private void cmdCreateRange_Click(object sender, System.EventArgs e)
        {

            if (this.txtCRN.Text.Trim() == "")
            {
                Prompt.Alert( "Please enter a range of envelope numbers", "Create Envelopes");
                return;
            }
            string[] Range = new string[2];

            // A count of 2 splits only at the first dash. "100-199" gives "100" and "199", while
            // "100-199-5" leaves "199-5" in the second part, which then fails to parse.
            Range = this.txtCRN.Text.Split(new char[] { '-' }, 2);

            if (Range.Length == 2)
            {
                try
                {
                    // The parse only validates the text. A bad number returns silently with no
                    // message, and int.Parse accepts surrounding spaces such as "100 - 199".
                    int a = int.Parse(Range[0]);
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    int a = int.Parse(Range[1]);
                }
                catch (Exception)
                {
                    return;
                }
            }
            else
            {
                try
                {
                    int a = int.Parse(this.txtCRN.Text);
                }
                catch (Exception)
                {
                    return;
                }
                // A single number is turned into a one-item range, so "150" creates just envelope
                // 150.
                Range = new string[2];
                Range[0] = this.txtCRN.Text;
                Range[1] = this.txtCRN.Text;
            }

            // If the start is above the end, nothing is inserted, but the success message is still
            // shown.
            for (int iCRN = int.Parse(Range[0]); iCRN <= int.Parse(Range[1]); iCRN++)
            {
                int no = 0;
                // Numbers that already exist are skipped, so overlapping ranges add no duplicates.
                // For example, "100-102" with 101 already present inserts only 100 and 102.
                no = int.Parse(DataManager.ReturnValue("SELECT COUNT(*) FROM tblCRN WHERE crn = " + iCRN.ToString()).ToString());
                if (no == 0)
                {
                    DataManager.Execute("INSERT INTO tblCRN (crn) VALUES (" + iCRN.ToString() + ")");
                }
            }
            this.txtCRN.Text = "";
            // update the display
            LoadEnvelopes();
            Prompt.Information( "Envelope(s) created.", "Envelopes");
        }

        private void cmdAllocate_Click(object sender, System.EventArgs e)
        {
            // The wizard runs modally, so the reload afterwards picks up any allocations it made.
            Membership.frmAllocateWizard wizard = new Membership.frmAllocateWizard(null, false);
            wizard.ShowDialog();
            LoadEnvelopes();
        }
        private void lstCRN_RowSelected(RenlabexGridRow Row)
        {
            envelopeInformation1.EnvelopeNumber =lstCRN.SelectedValue.ToString();
        }

        private void cmdUnallocate_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected.
            if (this.lstCRN.SelectedIndex == -1)
            {
                Prompt.Alert( "Sorry, you must select an envelope to unallocate.", "Unallocate Envelope");
                return;
            }
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to unallocate this envelope number?", "Unallocate Envelope?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The holder's record_id has to be read before the next update sets it to 0. If
                // the result is empty, the method returns without changing anything.
                string recordid = DataManager.ReturnValue("SELECT record_id FROM tblCRN WHERE crn = " + lstCRN.SelectedRow["crn"].Value.ToString()).ToString();
                if (recordid == "") return;
                // This returns the envelope row to the unused state shown by the unallocated
                // filter.
                DataManager.Execute("UPDATE tblCRN SET crn_in_use = 0, record_id = 0, gift_id=0, name_id=0 WHERE crn = " + lstCRN.SelectedRow["crn"].Value.ToString());
                DataManager.Execute("UPDATE tblRecord SET record_crn = NULL WHERE record_id = " + recordid);
                
                // update any relationships referencing this CRN
                DataTable rs = DataManager.Query( "SELECT rel_data_a " +
                    "FROM tblRelData WHERE rel_data_b = " + recordid + " AND rel_id = 2");
                // Records on the rel_data_a side of a rel_id 2 relationship to the holder also
                // carried the holder's crn, so theirs is cleared too.
                foreach (DataRow dr in rs.Rows)
                {
                    DataManager.Execute("UPDATE tblRecord SET record_crn = NULL WHERE record_id = " + dr[0].ToString());
                }

                // The query sorts newest first by icrn_date, and the null check covers holders
                // with no tblICRN row.
                object id = DataManager.ReturnValue("SELECT id FROM tblICRN WHERE record_id = " + recordid + " ORDER BY icrn_date DESC");
                string icrn_id;

                if (id != null)
                {
                    // Now mark the latest ICRN to be inactive
                    icrn_id = id.ToString();
                    DataManager.Execute("UPDATE tblICRN SET icrn_inactive = 1 WHERE id = " + icrn_id);
                }

                LoadEnvelopes();
            }
 
        }

        #endregion

        /// <summary>
        /// Commits each pending transfer: every tblCRN row with a positive record_id_delayed moves
        /// from its current holder to the delayed one.
        /// </summary>
        private void cmdTransfer_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to commit transfer changes now?", 
                "Transfer Envelopes", System.Windows.Forms.MessageBoxButtons.YesNo, 
                System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DataTable rs = DataManager.Query("SELECT * FROM tblCRN WHERE record_id_delayed > 0");
                foreach (DataRow dr in rs.Rows)
                {
                    // first update the card record
                    if (dr["record_id"].ToString() != "")
                    {
                        // The record_crn condition clears only a holder, or a linked record, that
                        // still carries this envelope's number. A record already given another
                        // number is left as it is.
                        DataManager.Execute("UPDATE tblRecord SET record_crn = NULL WHERE record_id = " + dr["record_id"].ToString() 
                            + " AND record_crn = " + dr["crn"].ToString());
                    DataTable relationships = DataManager.Query("SELECT rel_data_a " +
                    "FROM tblRelData WHERE rel_data_b = " + dr["record_id"].ToString() + " AND rel_id = 2");
                    foreach (DataRow drr in relationships.Rows)
                    {
                        DataManager.Execute("UPDATE tblRecord SET record_crn = NULL WHERE record_id = " + drr[0].ToString()
                            + " AND record_crn = " + dr["crn"].ToString());
                    }
                    }
                    // The delayed ids become the live ones: record_id and name_id both take
                    // record_id_delayed. Resetting the delayed fields to 0 removes the row from
                    // the record_id_delayed > 0 query on later runs.
                    Table tblCRN = RelationshipManager.Tables["tblCRN"];
                    tblCRN.Query("crn = " + dr["crn"].ToString());
                    tblCRN.CurrentRow["crn_in_use"] = 1;
                    tblCRN.CurrentRow["record_id"] = dr["record_id_delayed"].ToString();
                    tblCRN.CurrentRow["name_id"] = dr["record_id_delayed"].ToString();
                    tblCRN.CurrentRow["gift_id"] = dr["gift_id_delayed"].ToString();
                    tblCRN.CurrentRow["gift_id_delayed"] = "0";
                    tblCRN.CurrentRow["record_id_delayed"] = "0";
                    tblCRN.Save();

                    // Unlike the clearing step, only active relationships (rel_active = 1) receive
                    // the new number.
                    DataTable rs2 = DataManager.Query("SELECT rel_data_a " +
                    "FROM tblRelData WHERE rel_data_b = " + dr["record_id_delayed"].ToString() + " AND rel_id = 2 AND rel_active = 1");
                    foreach (DataRow dr2 in rs2.Rows)
                    {
                        DataManager.Execute("UPDATE tblRecord SET record_crn = " + dr["crn"].ToString() + " WHERE record_id = " + dr2[0].ToString());
                    }
                    


                    string SQL = "UPDATE tblRecord SET record_crn = " + dr["crn"].ToString() +
                                    " WHERE record_id = " + dr["record_id_delayed"].ToString();
                    DataManager.Execute(SQL);
                }

                // The reload refreshes the image column, which no longer applies to the rows just
                // committed.
                LoadEnvelopes();
                MessageBox.Show("Envelope Transfer complete.", "Transfer Envelopes", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            
        }

        private void show_unallocated_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking the other box raises its CheckedChanged, which reloads as well. Its
            // branch does nothing on uncheck, so the two handlers do not loop.
            if (chkShowUnallocated.Checked)
                this.chkDisplayJointEnvelopes.Checked = false;
            LoadEnvelopes();
        }

        private void txtSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Every key release reruns the query, including keys that leave the text unchanged.
            LoadEnvelopes();
        }

        private void chkDisplayJointEnvelopes_CheckedChanged(object sender, System.EventArgs e)
        {
            // This mirrors show_unallocated_CheckedChanged, keeping the two filters mutually
            // exclusive.
            if (this.chkDisplayJointEnvelopes.Checked)
                this.chkShowUnallocated.Checked = false;
            LoadEnvelopes();
        }

        private void cmdLabels_Click(object sender, EventArgs e)
        {
            // The labels dialog runs modally and changes nothing on this screen, so no reload
            // follows.
            EnvelopeLabels labels = new EnvelopeLabels();
            labels.ShowDialog();
        }
    }
}
