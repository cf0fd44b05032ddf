/*
 * Loads a ledger tree and a set of charts of accounts from an XML file into nested structs, then
 * writes them to the tblLedger, tblChartAccounts and tblChartItems tables. ReadFile builds a
 * LedgerNode tree from the "ledgers" node and one Chart per child of "charts", and also takes the
 * file's description and title values. CreateLedgers and CreateCharts insert their trees
 * depth-first, and each row's insert id becomes the parent of its children. A chart item finds its
 * ledger_id by looking up its code in tblLedger, so the ledgers it names must already be inserted.
 */
using Renlabex.Omega.Core;
using System.Collections.Generic;
using Renlabex.Controls;

namespace Renlabex.Omega.Accounts.Tools {
	using static Renlabex.Omega.Core.Managers;
	public class LedgersImportFile {
        public struct ChartNode {
			public string name;
			public string code;
			public bool isCategory;
			public string type;
			public List<ChartNode> children;
		}

		public struct Chart {
			public List<ChartNode> items;
			public string name;
		}

		public struct LedgerNode {
			public string lref;
			public string code;
			public string name;
			public string type;
			public bool isCategory;
			public bool noJournals;
			public int min;
			public int max;
			public List<LedgersImportFile.LedgerNode> children;
		}

		private List<Chart> charts = new List<Chart>();
		public List<Chart> Charts {
			get { return charts; }
			set { charts = value; }
		}

		private List<LedgerNode> ledgers = new List<LedgerNode>();
		public List<LedgerNode> Ledgers {
			get { return ledgers; }
			set { ledgers = value; }
		}

		private string fileName = "";
		public string FileName {
			get { return fileName; }
			set { fileName = value; }
		}

		private string description = "";
		public string Description {
			get { return description; }
			set { description = value; }
		}

		private string title = "";
		public string Title {
			get { return title; }
			set { title = value; }
		}

		public static LedgersImportFile ReadFile(string file) {
			return ReadFile(file, false);
		}

		/// <summary>
		/// These static fields carry the last "type" attribute seen to later siblings and
		/// descendants that have none. They are not reset between reads, so an untyped first node
		/// in a new file takes the last type from the previous read.
		/// </summary>
		private static string currentType = "";
		private static string currentChartType = "";
		/// <summary>
		/// Walks child nodes depth-first in document order. For example, a node with type="2"
		/// followed by an untyped sibling gives both nodes, and any untyped children, type "2".
		/// </summary>
		private static List<ChartNode> ConvertNodeToChartItems( XmlNode node ) {
			List<ChartNode> list = new List<ChartNode>();
			foreach ( XmlNode n in node.Nodes ) {
				ChartNode cn = new ChartNode();
				cn.name = n.Name;
				if ( n.Properties.ContainsKey( "type" ) ) {
					currentChartType = n.Properties[ "type" ];
				}
				cn.type = currentChartType;
				if ( n.Properties.ContainsKey( "category" ) ) {
					cn.isCategory = true;
				} else {
					if ( n.Properties.ContainsKey( "code" ) ) cn.code = n.Properties[ "code" ];
					cn.isCategory = false;
				}
				// Only category nodes keep the element name, which is stored as cat_name. Other
				// items get an empty name and are identified by their code.
				if ( !cn.isCategory ) {
					cn.name = "";
				}
				List<ChartNode> childItems = ConvertNodeToChartItems( n );
				cn.children = childItems;
				list.Add( cn );
			}
			return list;
		}

		private static List<LedgerNode> ConvertNodeToLedgers( XmlNode node ) {
			List<LedgerNode> list = new List<LedgerNode>();
			foreach ( XmlNode n in node.Nodes ) {
				LedgerNode ln = new LedgerNode();
				ln.name = n.Name;
				if ( n.Properties.ContainsKey( "type" ) ) {
					currentType = n.Properties[ "type" ];
				}
				ln.type = currentType;
				ln.lref = n.Properties.ContainsKey( "ref" ) ? n.Properties[ "ref" ] : "";
				ln.isCategory = n.Properties.ContainsKey( "category" ) ? true : false;
				ln.noJournals = n.Properties.ContainsKey( "nojournals" ) ? true : false;
				// A missing min or max becomes 0, and int.Parse throws on text that is not a
				// number.
				ln.min = n.Properties.ContainsKey( "min" ) ? int.Parse(n.Properties[ "min" ]) : 0;
				ln.max = n.Properties.ContainsKey( "max" ) ? int.Parse( n.Properties[ "max" ] ) : 0;
				ln.code = n.Properties.ContainsKey( "code" ) ? n.Properties[ "code" ] : "";
				// A category can never take journals. A non-category ledger takes its title from
				// the element's value, not from its name.
				if ( ln.isCategory ) {
					ln.noJournals = true;
				} else {
					ln.name = n.Value;
				}
				List<LedgerNode> childItems = ConvertNodeToLedgers( n );
				ln.children = childItems;
				list.Add( ln );
			}
			return list;
		}

        public static LedgersImportFile ReadFile(string file, bool descriptionOnly) {
			XmlNode doc = ModuleInfo.ReadXML(file);

			XmlNode ledgersNode = doc.ReturnNodeByType("ledgers",true);
			LedgersImportFile ledgerFile = new LedgersImportFile();

			ledgerFile.fileName = file;
			ledgerFile.ledgers = ConvertNodeToLedgers(ledgersNode);

			// Each direct child of "charts" becomes one chart, named by its element name.
			XmlNode chartsNode = doc.ReturnNodeByType("charts",true);
			foreach(XmlNode n in chartsNode.Nodes) {
				Chart chart = new LedgersImportFile.Chart();
				chart.name = n.Name;
				chart.items = ConvertNodeToChartItems(n);
				ledgerFile.charts.Add(chart);
			}

			XmlNode chartDescription = doc.ReturnNodeByType("description",true);
			XmlNode chartTitle = doc.ReturnNodeByType("title",true);

			ledgerFile.description = chartDescription.Value;
			ledgerFile.title = chartTitle.Value;

			return ledgerFile;
		}

		public override string ToString() {
			return title;
		}

		#region Importing
		/// <summary>
		/// The parent argument is the parent row's ledger_id as text, or "0" for the top level.
		/// </summary>
		private void CreateLedgers(LedgerNode node, string parent) {
			string lref = "";
			if(node.lref!=null) lref = node.lref;
			string cat = (node.isCategory) ? "1" : "0";
			string noj = (node.noJournals) ? "1" : "0";
			string type = (node.type != "") ? node.type : "";
		    DataManager.Execute(
				"INSERT INTO tblLedger ( ledger_parent, ledger_ref, ledger_code, ledger_title, ledger_type, ledger_is_cat, ledger_no_journals, ledger_min, ledger_max ) VALUES ( " +
				parent + "," + DataManager.ReturnValueAsString(lref, SqlType.String) + "," + DataManager.ReturnValueAsString(node.code, SqlType.String) + "," + DataManager.ReturnValueAsString(node.name, SqlType.String) + "," + DataManager.ReturnValueAsString(node.type, SqlType.String) + "," + cat + "," + noj +
				"," + node.min.ToString() + "," + node.max.ToString() + " )"  );
			// InsertID is read straight after this insert and before the recursion, because the
			// child inserts would replace it.
			string id = DataManager.InsertID.ToString();
			foreach ( LedgerNode n in node.children ) {
				CreateLedgers(n, id);
			}
		}

		/// <summary>
		/// Calls Ledger.ResetLedgers, then inserts every top-level node under parent "0", then runs
		/// SanityCheck, and finally signals RefreshLedgers.
		/// </summary>
		internal void CreateLedgers() {
			Ledger.ResetLedgers();
			foreach ( LedgerNode node in ledgers ) {
				CreateLedgers(node, "0");
			}
			Ledger.SanityCheck();
			ModuleManager.Signal("RefreshLedgers",null);
		}

		private void CreateChartItems(ChartNode node, string chartId, string parent) {
			string cat = (node.isCategory) ? "1" : "0";
			// When there is no code, the item is stored with ledger_id 0.
			string ledger = "0";
			if (node.code != null && node.code != "") {
				ledger = DataManager.ReturnValue("SELECT ledger_id FROM tblLedger WHERE ledger_code = " + DataManager.ReturnValueAsString(node.code, SqlType.String) ).ToString();
			}
			// int.Parse(node.type) throws when the inherited type is empty or not numeric.
			DataManager.Execute(
				"INSERT INTO tblChartItems ( item_type, item_parent, chart_id, item_is_cat, cat_name, ledger_id ) VALUES ( " +
				int.Parse(node.type).ToString() + ", " + parent + ", " + chartId + "," + cat + "," + DataManager.ReturnValueAsString(node.name, SqlType.String) + ", " + ledger + " )");
			string id = DataManager.InsertID.ToString();
			foreach ( ChartNode n in node.children ) {
				CreateChartItems(n, chartId, id);
			}
		}

		/// <summary>
		/// The chart row is inserted first, so its id becomes the chart_id for every item in the
		/// chart. Top-level items get parent "0".
		/// </summary>
		internal void CreateChart(Chart chart) {
            DataManager.Execute(
            "INSERT INTO tblChartAccounts ( chart_title ) VALUES ( " +
            DataManager.ReturnValueAsString(chart.name, SqlType.String) + " )");
			string id = DataManager.InsertID.ToString();
			foreach ( ChartNode node in chart.items ) {
				CreateChartItems(node,id,"0");
			}
			ModuleManager.Signal("RefreshLedgers",null);
		}
		#endregion

		/// <summary>
		/// Each chart is created in turn, and each one sends its own RefreshLedgers signal.
		/// </summary>
		internal void CreateCharts() {
			foreach(Chart c in charts) CreateChart(c);
		}
	}
}
