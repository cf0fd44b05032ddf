/*
 * Finds InfoPanel subclasses by reflection, keeps the permitted ones ordered by priority, and lays
 * out those that support the current record type in up to three fixed-width columns. The
 * constructor loads the panels once. PositionInfoPanels runs again when the width implies a
 * different column count or when LoadRecord sees a new record type. LoadRecord then passes the
 * record id and inactive flag to each shown panel. When a panel resizes, the panels below it in
 * the same column are restacked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms.Design;

using Renlabex.Controls;
using Renlabex.Omega.Controls;
using Renlabex.Omega.Core;
using Renlabex.Reports.Generation;

namespace Renlabex.Omega.Controls
{
	using static Renlabex.Omega.Core.Managers;
	public class PanelViewer : UserControl
	{
		/// <summary>
		/// Keyed by Priority, so each priority must be unique: SortedList.Add throws on a duplicate
		/// key, and the constructor's empty catch then leaves the remaining types unloaded.
		/// </summary>
		private SortedList<int, InfoPanel> sortedPanels;
		/// <summary>
		/// Panels placed by the last PositionInfoPanels call, in priority order; LoadRecord updates
		/// only these, and the field is null until a layout has run.
		/// </summary>
		private ArrayList showSortedPanels;
		private string recordID = "";
		/// <summary>
		/// Column count from the last layout, kept uncapped, so a resize only re-lays out when the
		/// width crosses a multiple of 240.
		/// </summary>
		private int lastCountOfColumns = 0;
		private string lastRecordType = "";
		private System.ComponentModel.IContainer components = null;

		public PanelViewer()
		{
			InitializeComponent();

			if (DesignMode) return;

			try
			{
				LoadInfoPanels();
			}
			catch (Exception)
			{
			}

			Resize += new EventHandler(PanelViewer_Resize);
		}

		void PanelViewer_Resize(object sender, EventArgs e)
		{
			int columns = 2;
			// Each column needs 240 px: a width of 500 gives 2 columns and 720 gives 3.
			columns = (int) Math.Floor(Width / 240.0);

			if (lastCountOfColumns != columns)
				PositionInfoPanels();
		}

		private void LoadInfoPanels()
		{
			Type[] panelTypes = Reflection.GetTypes("InfoPanel");

			sortedPanels = new SortedList<int, InfoPanel>();

			foreach (Type type in panelTypes)
			{
				ConstructorInfo ctr = type.GetConstructor(Type.EmptyTypes);
				InfoPanel info = (InfoPanel) ctr.Invoke(new object[0]);

				// Panels for all denominations are kept if permitted; any other panel is kept only
				// when the Denomination setting, which defaults to "All", matches.
				if (info.Denominations.ToString() == "All")
				{
					if (info.IsPermitted)
						sortedPanels.Add(info.Priority, info);
				}
				else
				{
					if (SettingManager.ReturnDbSetting("Denomination", "All") == info.Denominations.ToString())
					{
						if (info.IsPermitted)
							sortedPanels.Add(info.Priority, info);
					}
				}
			}

			foreach (InfoPanel pnl in sortedPanels.Values)
			{
				try
				{
					// A per-user setting named after the type plus "InfoPanel" can collapse a
					// panel; a missing or unparsable setting leaves Expanded as the panel set it.
					bool settingValue = bool.Parse(SettingManager.ReturnUserDbSetting(pnl.GetType().Name + "InfoPanel", "True"));
					if (!settingValue)
						pnl.Expanded = settingValue;
				}
				catch (Exception)
				{
				}

				pnl.Resize += new EventHandler(pnl_Resize);
				pnl.BackColor = Color.White;
			}
		}

		void pnl_Resize(object sender, EventArgs e)
		{
			InfoPanel panel = sender as InfoPanel;

			// A panel at Top 5 with Height 120 puts the next panel at 135.
			int top = panel.Top + panel.Height + 10;
			int row = panel.Row;
			int column = panel.Column;

			// Keyed by Row, so the panels below are restacked top to bottom; PositionInfoPanels
			// gives each panel in a column a distinct row.
			SortedList<int, InfoPanel> panels = new SortedList<int, InfoPanel>();

			foreach (var item in Controls)
			{
				// The cast assumes every child control is an InfoPanel.
				InfoPanel activePanel = (InfoPanel) item;
				if (activePanel.Column == column)
				{
					if (activePanel.Row > row)
					{
						if (activePanel.Visible)
							panels.Add(activePanel.Row, activePanel);
					}
				}
			}

			foreach(InfoPanel activePanel in panels.Values)
			{
				activePanel.Top = top;
				top += activePanel.Height + 10;
			}

			// The control only grows here; it is never shrunk.
			if (top > this.Height)
				this.Height = top;
		}

		private void PositionInfoPanels()
		{
			if (DesignMode) return;

			showSortedPanels = new ArrayList();

			Hashtable columnPosition = new Hashtable();
			Dictionary<int, int> rows = new Dictionary<int, int>();
			bool foundType = false;
			int top = 5;
			int columns = 2;
			int activePanel = 0;
			int activeColumn = 1;
			int panelMaxHeight = 0;

			columns = (int) Math.Floor(Width / 240.0);

			lastCountOfColumns = columns;

			// Capped for layout only, so lastCountOfColumns still changes when the width grows
			// past 960.
			if (columns > 3)
				columns = 3;

			// Below 240 px nothing is placed and showSortedPanels stays empty.
			if (columns == 0)
				return;

			for (int i = 1; i <= columns; i++)
			{
				columnPosition[i] = top;
			}

			// Matching panels are dealt round-robin in priority order: with 2 columns the 1st, 3rd
			// and 5th go to column 1, and the 2nd and 4th go to column 2.
			foreach (InfoPanel info in sortedPanels.Values)
			{
				foundType = false;

				string[] types = info.SupportedRecordTypes;

				foreach (string type in types)
				{
					if (ApplicationData["recordType"] == type)
					{
						foundType = true;
						break;
					}
				}

				if (foundType)
				{
					// The first panel in a column gets Row 0, and later ones get 1, 2 and so on.
					if (!rows.ContainsKey(activeColumn))
						rows.Add(activeColumn, 0);
					else
						rows[activeColumn]++;
					
					info.Row = rows[activeColumn];
					info.Column = activeColumn;
					info.Top = int.Parse(columnPosition[activeColumn].ToString());
					
					// Tracks the lowest column bottom plus a 10 px margin; this becomes the
					// control's Height.
					panelMaxHeight = Math.Max(info.Top + info.Height + 10, panelMaxHeight);
					
					info.Width = 235;
					// Columns start at 0, 245 and 490.
					info.Left = (info.Width + 10) * (activeColumn - 1);
					columnPosition[activeColumn] = int.Parse(columnPosition[activeColumn].ToString()) +
																	   info.Height + 10;
					info.Visible = foundType;

					if (!this.Controls.Contains(info))
						this.Controls.Add(info);

					info.Invalidate();

					if (activeColumn >= columns)
					{
						activeColumn = 1;
					}
					else
						activeColumn++;

					showSortedPanels.Add(info);

					activePanel++;
				}
				else
					info.Visible = foundType;
			}

			// If no panel matches the record type, the height becomes 0.
			Height = panelMaxHeight;
		}

		public void LoadRecord(string recordID)
		{
			this.recordID = recordID;

			string recordType = ApplicationData["recordType"];

			long recordNumber;
			// Parsing keeps the SQL text to digits or the literal NULL, and record_id = NULL
			// matches no row.
			string recordKey = long.TryParse(this.recordID, out recordNumber) ? recordNumber.ToString() : "NULL";

			string inactive = DataManager.ReturnValue("SELECT record_inactive FROM tblRecord WHERE record_id = " + recordKey).ToString();

			// Layout is redone only when the record type changes.
			if (recordType != lastRecordType)
			{
				PositionInfoPanels();
				lastRecordType = recordType;
			}

			foreach (InfoPanel info in showSortedPanels)
			{
				// Only the exact text "True" marks the record inactive.
				if (inactive == "True")
					info.InactiveRecord = true;
				else
					info.InactiveRecord = false;

				info.LoadRecord(recordID);
				info.Invalidate();
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PanelViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelViewer";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
