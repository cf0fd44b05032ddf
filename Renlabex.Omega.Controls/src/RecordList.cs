/*
 * A user control that keeps a list of records chosen through a search box. Each row shows the
 * record's name and first address line and carries its record_id as the row value. The Add button
 * appends the record currently held by the search box, and Delete or Backspace removes the
 * selected rows. The Records property reads or replaces the whole list as ids. Each change raises
 * ListChanged so a host can react.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for RecordList.
	/// </summary>
	public class RecordList : System.Windows.Forms.UserControl
	{
		private Renlabex.Controls.RenlabexGrid lstRecords;
		private System.Windows.Forms.Button cmdAdd;
		private Renlabex.Omega.Controls.RecordSearchBox record_id;
		/// <summary>
		/// Raised after rows are added or removed; the Records setter raises it once for every id
		/// it adds.
		/// </summary>
		public event EventHandler ListChanged;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RecordList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Grid setup and search wiring share one try block, so a failure at any step silently
			// skips every step after it.
			try{
			this.lstRecords.Columns.NewColumn("record_name","Name");
			this.lstRecords.ColumnWidths = "100%";

			Renlabex.Controls.RenlabexGridBehaviourStandard behav = lstRecords.Behaviour as Renlabex.Controls.RenlabexGridBehaviourStandard;
			behav.MultipleSelection = true;

			// The search box gets a RecordSearch built from the GeneralSearch node of the
			// Membership module.
			XmlNode mod = ModuleInventory.Modules["Membership"].Node;
			RecordSearch rsearch = new RecordSearch(mod.ReturnNode("RecordSearch","GeneralSearch"));
			this.record_id.RecordSearch = rsearch;
			}
			catch(Exception)
			{}
		}

		private static string SqlId(object value)
		{
			long id;
			return long.TryParse(value.ToString(), out id) ? id.ToString() : "NULL";
		}

		/// <summary>
		/// Reads back the row values, which are record ids, as strings in grid order.
		/// </summary>
		public ArrayList Records
		{
			get
			{
				ArrayList ret = new ArrayList();
				for(int i=0;i<lstRecords.Rows.Count;i++)
				{
					Renlabex.Controls.RenlabexGridRow row = lstRecords.Rows[i];
					ret.Add(row.Value.ToString());
				}
				return ret;
			}
			set
			{
				// Replacing the list clears the grid first; an empty value leaves it empty and
				// raises no ListChanged.
				lstRecords.Rows.Clear();
				for(int i=0;i<value.Count;i++)
				{
                    // Each id costs two lookups; the row text becomes "name, address" and the row
                    // value is the id itself.
                    string rowName = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + SqlId(value[i])).ToString();
                    string rowAddress = DataManager.ReturnValue("SELECT record_address_1 FROM tblRecord WHERE record_id = " + SqlId(value[i])).ToString();
					Renlabex.Controls.RenlabexGridRow row = this.lstRecords.Rows.NewRow();
					row[0].Value = rowName+", "+rowAddress;
					row.Value = value[i].ToString();
					this.lstRecords.Invalidate();
					if(ListChanged != null)
						ListChanged(this,new EventArgs());
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstRecords = new Renlabex.Controls.RenlabexGrid();
			this.record_id = new Renlabex.Omega.Controls.RecordSearchBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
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
			this.lstRecords.GridBehaviour = null;
			this.lstRecords.HeadingHeight = 18;
			this.lstRecords.Location = new System.Drawing.Point(0, 24);
			this.lstRecords.Name = "lstRecords";
			this.lstRecords.SelectedIndex = -1;
			this.lstRecords.SelectedValue = null;
			this.lstRecords.Size = new System.Drawing.Size(264, 184);
			this.lstRecords.SortColumn = null;
			this.lstRecords.SortDirection = false;
			this.lstRecords.TabIndex = 0;
			this.lstRecords.VScrollPosition = 0;
			this.lstRecords.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstRecords_KeyPress);
			this.lstRecords.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstRecords_KeyUp);
			// 
			// record_id
			// 
			this.record_id.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.record_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.record_id.Location = new System.Drawing.Point(0, 0);
			this.record_id.Name = "record_id";
			this.record_id.RecordDisplay = null;
			this.record_id.RecordID = null;
			this.record_id.RecordSearch = null;
			this.record_id.Size = new System.Drawing.Size(192, 20);
			this.record_id.TabIndex = 1;
			this.record_id.Text = "";
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdAdd.Location = new System.Drawing.Point(192, 0);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(72, 23);
			this.cmdAdd.TabIndex = 2;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// RecordList
			// 
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.record_id);
			this.Controls.Add(this.lstRecords);
			this.Name = "ctlRecordList";
			this.Size = new System.Drawing.Size(264, 208);
			this.ResumeLayout(false);

		}
		#endregion

		private void lstRecords_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void lstRecords_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Either Delete or Backspace removes every selected row, not just the one at
			// SelectedIndex.
			if(e.KeyCode == Keys.Delete |e.KeyCode == Keys.Back)
			{
				if(lstRecords.SelectedIndex == -1)return;

				Renlabex.Controls.RenlabexGridBehaviourStandard behav = lstRecords.Behaviour as Renlabex.Controls.RenlabexGridBehaviourStandard;

				Hashtable h = behav.SelectionHash;

				IDictionaryEnumerator enumer = h.GetEnumerator();
				
				ArrayList al = new ArrayList();

				while (enumer.MoveNext())
				{
					int hk = (int) enumer.Key;
					al.Add(hk);
				}

				// Indices are removed from highest to lowest so that earlier removals don't shift
				// rows still to be removed. For example, with 1 and 3 selected, row 3 goes first,
				// then row 1.
				al.Sort();
				al.Reverse();

				foreach(int index in al)
				{
					lstRecords.Rows.Remove(lstRecords.Rows[index]);
				}

				// The selection is reset because its stored indices no longer match the remaining
				// rows.
				behav.SelectionHash = new Hashtable();

				if(ListChanged != null)
					ListChanged(this,new EventArgs());
			}
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// Nothing happens until the search box holds a record; the row is then built the same
			// way as in the Records setter.
			if(record_id.RecordID != null)
			{
                string rowName = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = " + SqlId(record_id.RecordID)).ToString();
                string rowAddress = DataManager.ReturnValue("SELECT record_address_1 FROM tblRecord WHERE record_id = " + SqlId(record_id.RecordID)).ToString();
				Renlabex.Controls.RenlabexGridRow row = this.lstRecords.Rows.NewRow();
				row[0].Value = rowName+", "+rowAddress;
				row.Value = record_id.RecordID;
				this.lstRecords.Invalidate();
				
				if(ListChanged != null)
					ListChanged(this,new EventArgs());
				
			}
		}
	}
}
