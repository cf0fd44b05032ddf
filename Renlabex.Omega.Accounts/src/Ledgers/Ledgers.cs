/*
 * Shows the nominal ledger accounts as a tree in a grid. Each balance is split into Debit and
 * Credit columns, and a collapsed parent shows the summed balances of everything beneath it. The
 * constructor builds the controls, then Setup configures the columns, the draw hooks and the
 * refresh linkages. LoadLedgers queries tblLedger, adds derived columns, builds ancestor maps
 * through AddOrUpdatePathways, sums each branch and binds the table. The two draw handlers read
 * the tree rows at draw time to pick each row's own or total value and to highlight the selected
 * branch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Renlabex.Omega.Accounts.Tools;
using Renlabex.Omega.Core;
using Renlabex.Omega.Core.General;
using Renlabex.Controls;
using Renlabex.Omega.Accounts.Assets;

namespace Renlabex.Omega.Accounts.Ledgers {
	using static Renlabex.Omega.Core.Managers;
    public partial class Ledgers : OmegaAccountsLibrary.Controls.AccountsBase {

        /// <summary>
        /// Maps a ledger_parent value to every descendant id recorded so far; keys can be parent
        /// values with no loaded row. Rebuilt on each LoadLedgers call.
        /// </summary>
        private Dictionary<string, List<string>> parentPathways;
        /// <summary>
        /// Maps each ledger id to all its ancestor ids; LoadLedgers uses it to decide which branch
        /// totals a row's balance feeds.
        /// </summary>
        private Dictionary<string, List<string>> childPathways;

        /// <summary>
        /// InitializeComponent must run first, because Setup configures lstLedgers and
        /// cmdImportLedgers, which it creates.
        /// </summary>
        public Ledgers() {
            InitializeComponent();
            Setup();
        }

        public string TopicID {
            get { return "Nominal_Accounts"; }
        }

        private void Setup() {

            // load only if logged in.
            if (!Connected) { return; }            

            // hide import ledgers and nominal wizard if complete
            if (SettingManager.ReturnDbSetting("accountsWizardComplete", "False") != "False") { cmdImportLedgers.Visible = false; }

            // The debit and credit column names are the prefixes that ColumnBehaviour_BeforeDraw
            // extends with "_actual" and "_total", so they must match the columns LoadLedgers
            // adds.
            lstLedgers.Columns.NewColumn("ledger_title", "Nominal Code", RenlabexGridCellBehaviourType.cellStandardText);        
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 2;
            nfi.NumberGroupSeparator = ",";
            // An empty negative sign lets credits, which LoadLedgers stores as negative numbers,
            // display unsigned: -250.5 shows as 250.50.
            nfi.NegativeSign = "";
            RenlabexGridColumn renlabexColumn = lstLedgers.Columns.NewColumn("ledger_debit", "Debit", RenlabexGridCellBehaviourType.cellDecimal);
            (renlabexColumn.ColumnBehaviour as RenlabexGridCellBehaviourDecimal).NumberFormat = nfi;
            // The hook swaps in the row's own or total value just before each cell is drawn.
            renlabexColumn.ColumnBehaviour.BeforeDraw +=new RenlabexGridColumnDataHandler(ColumnBehaviour_BeforeDraw);
            renlabexColumn = lstLedgers.Columns.NewColumn("ledger_credit", "Credit", RenlabexGridCellBehaviourType.cellDecimal);
            (renlabexColumn.ColumnBehaviour as RenlabexGridCellBehaviourDecimal).NumberFormat = nfi;
            renlabexColumn.ColumnBehaviour.BeforeDraw += new RenlabexGridColumnDataHandler(ColumnBehaviour_BeforeDraw);
            lstLedgers.ColumnWidths = "100%,120,120";            

            // Rows are grouped into a tree by ledger_parent; both draw handlers index TreeRows by
            // grid row index, so they depend on this data control.
            lstLedgers.DataControl = new RenlabexGridDataControlDataTree(lstLedgers);
            (lstLedgers.DataControl as RenlabexGridDataControlDataTree).GroupField = "ledger_parent";

            (lstLedgers.Behaviour as RenlabexGridBehaviourStandard).BeforeDrawRow += new RenlabexGridRowHandler(Ledgers_BeforeDrawRow);

            // register user controls for refresh linkages
            ModuleManager.RegisterRefreshLinkage("funds", new SimpleEventHandler(LoadLedgers));
            // Each of these refresh keys reloads the grid through LoadLedgers.
            ModuleManager.RegisterRefreshLinkage("bills", new SimpleEventHandler(LoadLedgers));
            ModuleManager.RegisterRefreshLinkage("banks", new SimpleEventHandler(LoadLedgers));
            ModuleManager.RegisterRefreshLinkage("ledgers", new SimpleEventHandler(LoadLedgers));
            ModuleManager.RegisterRefreshLinkage("suppliers", new SimpleEventHandler(LoadLedgers));
        
        }

        /// <summary>
        /// Highlights the selected branch: the selected node, or its parent when a leaf is
        /// selected, together with every row beneath it.
        /// </summary>
        void Ledgers_BeforeDrawRow(RenlabexGridRow Row) {
            if (lstLedgers.SelectedIndex == -1) { return; }             
            RenlabexGridNode selectedNode = (lstLedgers.DataControl as RenlabexGridDataControlDataTree).TreeRows[lstLedgers.SelectedIndex];
            RenlabexGridNode sourceNode = (lstLedgers.DataControl as RenlabexGridDataControlDataTree).TreeRows[Row.Index];
            // For example, selecting leaf C under B highlights B and all of B's descendants, C's
            // siblings included.
            if (!selectedNode.HasChildren) { selectedNode = selectedNode.Parent; }
            if (selectedNode == sourceNode || sourceNode.IsChildOf(selectedNode)) {
                // Only matching rows get their style replaced; other rows keep whatever style the
                // grid gives them.
                Row.RowStyle = RenlabexGridRowStyle.StandardRowStyle;
                Row.AlternateRowStyle = RenlabexGridRowStyle.StandardRowStyle;
                Row.RowStyle.BackColor = Color.PaleGoldenrod;
                Row.AlternateRowStyle.BackColor = Color.PaleGoldenrod;
            }
        }

        /// <summary>
        /// Data arrives as the bound cell value and is replaced, by reference, with the row's own
        /// figure, or with its branch total when the row is a collapsed parent.
        /// </summary>
        void ColumnBehaviour_BeforeDraw(RenlabexGridColumn Column, RenlabexGridRow Row, ref object Data, ref RenlabexGridRowStyle style) {
            Data = (lstLedgers.DataControl as RenlabexGridDataControlDataTree).TreeRows[Row.Index].Data[Column.Name + "_actual"];
            if ((lstLedgers.DataControl as RenlabexGridDataControlDataTree).TreeRows[Row.Index].HasChildren) {
                if (!(lstLedgers.DataControl as RenlabexGridDataControlDataTree).TreeRows[Row.Index].Expanded) {
                    style.Font = new Font(style.Font, FontStyle.Bold);
                    // A collapsed parent A whose descendants hold debits of 100 and 40 shows 140
                    // in bold; expanded, it shows only its own debit.
                    Data = (lstLedgers.DataControl as RenlabexGridDataControlDataTree).TreeRows[Row.Index].Data[Column.Name + "_total"];                    
                }
            }
        }

        /// <summary>
        /// Records parent→child in parentPathways and child→ancestor in childPathways. The
        /// recursion then links the child to every ancestor already known for the parent, so
        /// childPathways[id] ends up as all ancestors of id. Descendants already recorded under
        /// the child are linked to the parent as well. Duplicate pairs are ignored, so calling twice
        /// with the same pair adds nothing.
        /// </summary>
        private void AddOrUpdatePathways(string parent, string child) {
            // include immediate relationship
            if (parentPathways.ContainsKey(parent)) { 
                // The Contains checks keep each list free of duplicates, which also makes repeat
                // calls add nothing.
                if(!parentPathways[parent].Contains(child)) { parentPathways[parent].Add(child); } 
            } else { 
                parentPathways[parent] = new List<string>();  parentPathways[parent].Add(child);
            }
            if (childPathways.ContainsKey(child)) { 
                if(!childPathways[child].Contains(parent)) { childPathways[child].Add(parent); } 
            } else { 
                childPathways[child] = new List<string>();  childPathways[child].Add(parent);
            }

            // build pathways to all children and parents
            if (childPathways.ContainsKey(parent)) { foreach (string x in childPathways[parent]) { AddOrUpdatePathways(x, child); } }
            // Iterates over a copy, so the loop is unaffected if the recursive calls add to that
            // same list.
            if (parentPathways.ContainsKey(child)) { foreach (string x in new List<string>(parentPathways[child])) { AddOrUpdatePathways(parent, x); } }
        }

        /// <summary>
        /// The first value for a key creates the entry; later values add to it.
        /// </summary>
        private void AddOrUpdateDictionary(Dictionary<string, double> dictionary, string key, double value) {
            if (dictionary.ContainsKey(key)) { dictionary[key] = dictionary[key] + value; }
            else { dictionary[key] = value; } 
        }

        /// <summary>
        /// Rebuilds the whole grid from the database, and is called after dialogs, on checkbox
        /// changes and from the refresh linkages.
        /// </summary>
        public void LoadLedgers() {

            // should show archived check box be visible
            string NumArchived = DataManager.ReturnValue("SELECT COUNT(*) FROM tblLedger WHERE ledger_archived = 1").ToString();
            // The checkbox is shown only when at least one archived ledger exists.
            this.chkShowArchived.Visible = (NumArchived != "0");

            // weather to show archived ledgers
            string Where = "";
            // Unless archived ledgers are requested, they are left out of the query entirely.
            if (!this.chkShowArchived.Checked) {
                Where = " WHERE ledger_archived = 0 ";
            }

            // load ledgers
            DataTable dt = DataManager.Query(
                "SELECT ledger_id, ledger_type, ledger_parent, ledger_code, ledger_title, ledger_balance, ledger_is_cat " +
                "FROM tblLedger " +
                Where +
                " ORDER BY ledger_parent, CAST( ledger_code as int ), ledger_id");

            // define new columns
            dt.Columns.Add("ledger_debit", System.Type.GetType("System.Double"));
            // Debit/credit hold each row's own split balance; _actual keeps a copy for drawing and
            // _total receives branch sums; a row with no descendants keeps a null total.
            dt.Columns.Add("ledger_credit", System.Type.GetType("System.Double"));
            dt.Columns.Add("ledger_debit_total", System.Type.GetType("System.Double"));
            dt.Columns.Add("ledger_credit_total", System.Type.GetType("System.Double"));
            dt.Columns.Add("ledger_debit_actual", System.Type.GetType("System.Double"));
            dt.Columns.Add("ledger_credit_actual", System.Type.GetType("System.Double"));

            // local vars
            Dictionary<string, double> ChildSumOfDebit = new Dictionary<string, double>();
            Dictionary<string, double> ChildSumOfCredit = new Dictionary<string, double>();
            Dictionary<string, DataRow> DataRowsById = new Dictionary<string, DataRow>();
            Dictionary<string, DataRow> DataRowsByCode = new Dictionary<string, DataRow>();
            parentPathways = new Dictionary<string, List<string>>();
            childPathways = new Dictionary<string, List<string>>();

            // define values for ledger being a debit or credit.
            foreach (DataRow r in dt.Rows) {

                // update title to include account code
                r["ledger_title"] = r["ledger_code"].ToString() + " " + r["ledger_title"].ToString();

                // work out case for balances
                if (Double.Parse(r["ledger_balance"].ToString()) > 0) {
                    // A positive balance is a debit; zero puts 0 in both columns.
                    r["ledger_credit"] = 0;
                    r["ledger_debit"] = Double.Parse(r["ledger_balance"].ToString());
                } else if (Double.Parse(r["ledger_balance"].ToString()) < 0) {
                    r["ledger_debit"] = 0;
                    // The credit keeps its negative sign, so credit totals sum as negatives and
                    // rely on the column format to hide the sign.
                    r["ledger_credit"] = Double.Parse(r["ledger_balance"].ToString());
                } else {
                    r["ledger_debit"] = 0;
                    r["ledger_credit"] = 0;
                }
                r["ledger_debit_actual"] = r["ledger_debit"];
                r["ledger_credit_actual"] = r["ledger_credit"];

                // Dictionary.Add throws ArgumentException if two rows share a ledger_id.
                DataRowsById.Add(r["ledger_id"].ToString(), r);
                // Keyed by ledger_id as well, the same as DataRowsById.
                DataRowsByCode.Add(r["ledger_id"].ToString(), r);

                // The query orders rows by ledger_parent, so links usually arrive in tree order.
                // For A under the top-level value P, B under A and C under B, the calls leave
                // childPathways[C] = {B, A, P}, and the recursion fills in links whichever order
                // rows come in.
                AddOrUpdatePathways(r["ledger_parent"].ToString(), r["ledger_id"].ToString());
                
            }            

            // run accumulations
            foreach (KeyValuePair<string, DataRow> X in DataRowsById) {

                // get values to accumulate
                string MyLedgerId = X.Key;                
                // Every loaded row was passed to AddOrUpdatePathways as a child, so childPathways
                // always has this key.
                DataRow MyRow = X.Value;               

                // accumulate items
                List<string> children = childPathways[MyLedgerId];
                // Despite the name, the list holds the ancestors of this row. Its own balance is
                // added to each ancestor's sum, so a total covers descendants only: B debit 100
                // and C debit 40 give A 140 and B 40.
                foreach (string child in children) {
                    AddOrUpdateDictionary(ChildSumOfDebit, child, (double) MyRow["ledger_debit"]);
                    AddOrUpdateDictionary(ChildSumOfCredit, child, (double)MyRow["ledger_credit"]);
                }

            }

            // update values in table
            foreach(KeyValuePair<string, double> Kvp in ChildSumOfDebit) {
                // Skips keys with no loaded row, such as the top-level parent value or an archived
                // parent filtered out of the query.
                if (DataRowsByCode.ContainsKey(Kvp.Key)) {
                    DataRow r = DataRowsByCode[Kvp.Key];
                    r["ledger_debit_total"] = Kvp.Value;
                }
            }
            foreach (KeyValuePair<string, double> Kvp in ChildSumOfCredit) {
                if (DataRowsByCode.ContainsKey(Kvp.Key)) {
                    DataRow r = DataRowsByCode[Kvp.Key];
                    r["ledger_credit_total"] = Kvp.Value;
                }
            }

            // load datatable
            lstLedgers.DataSource = dt;
        }

        /// <summary>
        /// Opens the journal wizard modally; this handler does not reload the grid itself.
        /// </summary>
        private void cmdNewJournal_Click(object sender, EventArgs e) {
            JournalWizard jw = new JournalWizard();
            jw.ShowDialog();
        }

        private void lstLedgers_DoubleClick(object sender, EventArgs e) {
            if (lstLedgers.SelectedIndex == -1) { return; }
            // The guard above ensures a row is selected; its value is passed as a string to open
            // that ledger's entries screen.
            ReviewLedgerEntries l = new ReviewLedgerEntries(lstLedgers.SelectedValue.ToString());
            Renlabex.Omega.Controls.AccountsContainer.MainInstance.LoadScreen(l);
        }
                
        /// <summary>
        /// Wired to the Manage Nominal Accounts button.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e) {
            ManageNominals f = new ManageNominals();
            f.ShowDialog();
        }

        private void cmdImportLedgers_Click(object sender, EventArgs e) {
            ImportLedgersWizard importLedgers = new ImportLedgersWizard();
            // Only an OK result reloads the grid and marks the setup complete; the stored "True"
            // makes Setup hide this button on later loads.
            if (importLedgers.ShowDialog() == DialogResult.OK) {
                LoadLedgers();
                SettingManager.SetDbSetting("accountsWizardComplete", "True");
                cmdImportLedgers.Visible = false;
            }
        }

        private void cmdTransactionHistory_Click(object sender, EventArgs e) {
            ReviewTransactionHistory rl = new ReviewTransactionHistory();
            Renlabex.Omega.Controls.AccountsContainer.MainInstance.LoadScreen(rl);
        }

        private void cmdYearEnd_Click(object sender, EventArgs e) {
            YearEnd y = new YearEnd();
            // Reloads after the dialog closes, whatever its result.
            y.ShowDialog();
            LoadLedgers();
        }

        /// <summary>
        /// Toggling re-queries the ledgers with or without the archived filter.
        /// </summary>
        private void chkShowArchived_CheckedChanged(object sender, EventArgs e) {
            LoadLedgers();
        }

        private void cmdAssetsRegister_Click(object sender, EventArgs e) {
            // Opens the assets dialog modally, with no reload afterwards.
            AssetsDialog d = new AssetsDialog();
            d.ShowDialog();
        }
    }
}
