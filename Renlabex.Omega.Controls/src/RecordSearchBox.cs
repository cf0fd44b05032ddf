/*
 * A text box that looks up records as the user types and lists matches in a popup panel. Each
 * key-up restarts a 500 ms timer. When it ticks, the text goes into the first input of the
 * assigned RecordSearch, and the results become the popup grid's data. Picking a grid row sets the
 * text, name and id and raises RecordSelected. Setting RecordID reads the name from tblRecord
 * instead. The popup is built on first show, once the box sits on a Form, and Return, Tab, leaving
 * the box or a choice hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renlabex.Omega.Core;
using Renlabex.Controls;

namespace Renlabex.Omega.Controls
{
	/// <summary>
	/// Summary description for RecordSearchBox.
	/// </summary>
	public class RecordSearchBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised by the RecordID setter when the value changes to non-null, and on each grid row
		/// selection with a non-null id.
		/// </summary>
		public event EventHandler RecordSelected;
		/// <summary>
		/// Checked only on Enter; a mouse click still calls ShowPopout.
		/// </summary>
		private bool b_allowPopout = true;
		private string recordID;
		private string recordName;
		private RecordDisplay recordDisplay;
		private RecordSearch recordSearch;

		/// <summary>
		/// Null until the first ShowPopout calls createPopup.
		/// </summary>
		private frmRecordSearchPanel ifrmRecordSearchPanel;
		private RenlabexGrid grid;
		/// <summary>
		/// Debounce timer: the search runs once typing pauses for its interval.
		/// </summary>
		private Timer searchTimer;
		private delegate void BeginShowPopoutDelegate();
		private BeginShowPopoutDelegate BeginShowPopoutInstance;
		public delegate void startSearchDelegate();
		private startSearchDelegate startSearchMethod;
		private bool b_searchAgain;

		public string RecordName 
		{
			get 
			{
				return recordName;
			}
			set 
			{
				recordName = value;
			}
		}

		public RecordDisplay RecordDisplay 
		{
			get 
			{
				return recordDisplay;
			}
			set 
			{
				recordDisplay = value;
			}
		}
		public RecordSearch RecordSearch 
		{
			get 
			{
				return recordSearch;
			}
			set 
			{
				recordSearch = value;
			}
		}

		public string RecordID 
		{
			get 
			{
				return recordID;
			}
			set 
			{
				// The event test compares with the value passed in, not recordID after LoadRecord.
				// Setting "12" twice raises RecordSelected once. Null clears the text and raises
				// nothing.
				string iPrev = recordID;
				recordID = value;
				if(value != null) 
				{
					LoadRecord();
				}
				else 
				{
					this.Text = "";
					return;
				}
				if(value!=iPrev) {
					if (RecordSelected != null) RecordSelected(this,new EventArgs() );
				}
			}
		}

		public RecordSearchBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			searchTimer = new Timer();
			searchTimer.Interval = 500;
			searchTimer.Enabled = false;
			searchTimer.Tick += new System.EventHandler(searchTimer_Tick);
		}

		private void createPopup() 
		{
			ifrmRecordSearchPanel = new frmRecordSearchPanel(this);
			ifrmRecordSearchPanel.RecordSelected += new System.EventHandler(this.ifrmRecordSearchPanel_RecordSelected);
			ifrmRecordSearchPanel.PopupClosing += new System.ComponentModel.CancelEventHandler(this.ifrmRecordSearchPanel_PopupClosing);
			// The grid is taken from the panel's field named "lstRecords".
			grid = Service.ReturnObjectField("lstRecords", ifrmRecordSearchPanel) as RenlabexGrid;
			grid.RowSelected+=new RenlabexGridRowHandler(grid_RowSelected);
			grid.KeyDown+=new KeyEventHandler(grid_KeyDown);
			// Attached here, so clicks on the box open the popup only after it was first built.
			// The null check before createPopup keeps this to one handler.
			this.MouseDown +=new MouseEventHandler(ctlRecordSearch_MouseDown);

			// A DataTable data control, so DataSource takes the search results and BeforeDraw can
			// read DefaultView.
			RenlabexGridDataControlDataTable dc = new RenlabexGridDataControlDataTable(grid);
			grid.DataControl = dc;
			grid.Columns[0].ColumnBehaviour.BeforeDraw+=new RenlabexGridColumnDataHandler(ColumnBehaviour_BeforeDraw);
		}

		private void LoadRecord() 
		{
			try 
			{
				// Parsing to long first means only a number goes into the query text. A
				// non-numeric id or a missing name lands in the catch, which clears both text and
				// id.
				long iRecordID = long.Parse(recordID);
				this.Text  = Omega.Core.Managers.DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + iRecordID).ToString();
				recordName = this.Text;
			}
			catch(Exception) 
			{
				this.Text = "";
				recordID = null;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override bool ProcessDialogKey(Keys Key)
		{
			// Returning true marks the key handled, so Return and Tab only close the list and do
			// not move focus.
			if(Key==Keys.Return) 
			{
				LeavePopout();
				return true;
			}
			else if(Key==Keys.Tab) {
				LeavePopout();
				return true;
			}
			else 
			{
				return false;
			}
			
		}

		private void BeginShowPopout() 
		{
			// Runs on a thread-pool thread through the delegate's BeginInvoke, polling every 20 ms
			// until the box is inside a Form.
			while(this.TopLevelControl==null || !(this.TopLevelControl is Form)) 
			{
				System.Threading.Thread.Sleep(20);
			}
		}

		private void BeginShowPopoutCallback(IAsyncResult ar) 
		{
			BeginShowPopoutInstance.EndInvoke(ar);
			// Control.BeginInvoke brings ShowPopout back to the UI thread.
			this.BeginInvoke(new MethodInvoker(ShowPopout));
		}

		public void ShowPopout() 
		{
			if(this.TopLevelControl==null || !(this.TopLevelControl is Form)) 
			{
				BeginShowPopoutInstance = new BeginShowPopoutDelegate(BeginShowPopout);
				BeginShowPopoutInstance.BeginInvoke(new System.AsyncCallback(BeginShowPopoutCallback), null);
				return;
			}
			if(ifrmRecordSearchPanel==null) createPopup();

			Point panelLocation = this.PointToScreen(new Point(0,this.Height));
			// Opens below the box, or above it when the list would pass the working area. Example:
			// a box bottom at screen y 700 with a 200-pixel list against a 768-pixel area gives
			// 900 > 768, so the list goes above.
			if(panelLocation.Y+ifrmRecordSearchPanel.Height > Screen.FromHandle(ifrmRecordSearchPanel.Handle).WorkingArea.Height) 
			{
				panelLocation = this.PointToScreen(new Point(0, -ifrmRecordSearchPanel.Height));
			}
			ifrmRecordSearchPanel.Location = panelLocation;
			// At least 250 pixels wide, or the box's width if that is wider.
			ifrmRecordSearchPanel.Width = this.Width > 250 ? this.Width : 250;
			ifrmRecordSearchPanel.ShowPopup(this.TopLevelControl as Form);
			// Focus goes back to the box so typing continues.
			this.Focus();
		}

		public void HidePopout() 
		{
			LeavePopout();
		}

		private void LeavePopout() 
		{
			if(ifrmRecordSearchPanel!=null) ifrmRecordSearchPanel.HidePopup();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(320, 20);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctlRecordSearch_KeyDown);
			this.Leave += new System.EventHandler(this.ctlRecordSearch_Leave);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ctlRecordSearch_KeyUp);
			this.Enter += new System.EventHandler(this.ctlRecordSearch_Enter);
		}
		#endregion

		public bool AllowPopout 
		{
			set 
			{
				b_allowPopout=value;
				if(!value) 
				{
					LeavePopout();
				}
			}
		}

		private void ctlRecordSearch_Enter(object sender, System.EventArgs e)
		{
			if(!b_allowPopout) return;
			// Shown once this event is over: a dialog whose first control this is enters it before
			// Mono disables the other windows for its modal loop, and a popup made then is disabled too.
			BeginInvoke(new MethodInvoker(ShowPopout));
			this.SelectionStart = 0;
			// Selects all of the text, so typing replaces the current name.
			this.SelectionLength = this.Text.Length;
		}

		private void ctlRecordSearch_Leave(object sender, System.EventArgs e)
		{
			// The list is shown without activation, so its Deactivate never hides it: it hides when the
			// focus leaves the box for another control, or the box's screen is replaced.
			if(ifrmRecordSearchPanel!=null) LeavePopout();
		}

		private void SearchFinished(IAsyncResult ar) 
		{
			startSearchMethod = null;
			if(b_searchAgain) 
			{
				b_searchAgain = false;
			}
			startSearchMethod.EndInvoke(ar);
		}

		private void Search() 
		{
			// Disabling then enabling restarts the interval. Key-ups at 0 and 300 ms lead to one
			// search at 800 ms.
			searchTimer.Enabled = false;
			searchTimer.Enabled = true;

		}

		private void performSearch() 
		{
			if(recordSearch == null) return;
			// With no search or empty text, the grid keeps its last results.
			if(this.Text=="") return;

			RecordSearchInput sItem = this.RecordSearch.Inputs[0] as RecordSearchInput;
			sItem.Value = this.Text;
			this.RecordSearch.Search();
			// Before the popup exists there is no grid, so results stay only in RecordSearch.
			if(grid!=null) grid.DataSource = this.RecordSearch.SearchResults;
			Application.DoEvents();
		}

		private void ctlRecordSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Search();
		}

		private void ifrmRecordSearchPanel_RecordSelected(object sender, System.EventArgs e) 
		{
			// The panel passes the chosen id as sender.
			string iVal = sender.ToString();
			this.RecordID = iVal;
			this.LeavePopout();
		}

		private void grid_RowSelected(RenlabexGridRow Row) 
		{
			RenlabexGridBehaviourStandard iStandardBehaviour = grid.Behaviour as RenlabexGridBehaviourStandard;
			
			// The first cell is the name, and Row.Value the id. These fields are set directly, so
			// no database lookup runs.
			this.Text = Row[0].Value.ToString();
			this.recordName = Row[0].Value.ToString();
			this.recordID = Row.Value.ToString();
			if(this.RecordSelected!=null && this.recordID!=null) this.RecordSelected(this,new EventArgs() );
			// The panel closes only when the grid's standard behaviour reports SystemMouseControl;
			// otherwise it stays open.
			if(iStandardBehaviour.SystemMouseControl) 
			{
				ifrmRecordSearchPanel.HidePopup();	
			}
		}

		private void ctlRecordSearch_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ShowPopout();
		}

		private void ctlRecordSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData==Keys.Down && grid!=null) 
			{
				grid.Focus();
				// The grid's Rows hold only rows added by hand; the found records are its data control's.
				if(grid.DataControl.RowCount > 0) 
				{
					// Down moves focus into the grid and selects the first result.
					grid.SelectedIndex = 0;
				}
			}
		}

		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData==Keys.Return)
			{
				HidePopout();	
				// After a choice is made with Return, focus moves to the next control in tab
				// order; under Mono only from a control of this form, so it comes back first.
				this.Focus();
				// Moves forward to the next tab stop, wrapping round, and skipping controls nested
				// in the box.
				this.Parent.SelectNextControl(this,true,true,false,true);
			}
		}

		private void ColumnBehaviour_BeforeDraw(RenlabexGridColumn Column,RenlabexGridRow Row,ref object Data,ref RenlabexGridRowStyle style)
		{
			if(Column.Name=="record_name") 
			{
				string iPrev = Data.ToString();
				iPrev = iPrev + " (" + grid.DataSource.DefaultView[Row.Index]["record_address_1"].ToString() + ")";
				Data = iPrev;
			}
		}

		private void searchTimer_Tick(object sender, System.EventArgs e)
		{
			// Stops the timer so each restart runs a single search.
			searchTimer.Enabled = false;
			
			performSearch();
			
		}

		private void ifrmRecordSearchPanel_PopupClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Bounds is in the parent's coordinates, hence the parent's RectangleToScreen before
			// the cursor test.
			if(this.Parent.RectangleToScreen(this.Bounds).Contains(Cursor.Position))
			{
				// dont close, we are still in the parent rect.
				e.Cancel = true;
			}
		}
	}
}
