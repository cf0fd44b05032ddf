/*
 * Ties one screen's panel to a record tree and lets callers move data between them.
 * PopulateControlData and GatherControlData pass the panel to the tree and do nothing while no
 * tree is set. Control lookup by name walks the panel's nested controls and returns null when
 * nothing matches.
 */
using System.Windows.Forms;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// This class contains information about a screen in Omega.
	/// </summary>
	public class OmegaScreen
	{
		/// <summary>
		/// Contains the panel that is the placeholder for all screens in Omega
		/// </summary>
		public Panel ScreenPanel;

		/// <summary>
		/// Indicates whether the screen has been loaded.
		/// </summary>
		public bool Loaded = false;

		/// <summary> 
		/// Indicates whether the screen has been populated with data.
		/// </summary>
		public bool Populated = false;

		/// <summary>
		/// Contains the record tree for the screen for data retrieval.
		/// </summary>
		public Table RecordTree = null;

		/// <summary>
		/// Contains the name of the screen.
		/// </summary>
		public string Name = null;
		
		/// <summary>
		/// Gets the record type for the screen for data retrieval.
		/// </summary>
		public string RecordType = null;

		/// <summary>
		/// Contains the module object that has access to this screen.
		/// </summary>
		public object ContainingObject;

		/// <summary>
		/// Populates the controls on the screen by using the ControlManager.
		/// </summary>
		public void PopulateControlData()
		{
			// Without a record tree it returns early and Populated stays false.
			if (RecordTree == null) return;
			RecordTree.PopulateControlData(ScreenPanel);
			Populated = true;
		}

		/// <summary>
		/// Gathers data from all controls on a screen by using the ControlManager.
		/// </summary>
		public void GatherControlData()
		{
			if (RecordTree == null) return;
			RecordTree.GatherControlData(ScreenPanel);
		}

		private void GatherControlDataIntoTable(Table Table)
		{
			// Copies the whole panel's controls into this table's current row, then repeats for
			// each child table with the same panel.
			Managers.ControlManager.ReturnDataIntoDataRow(this.ScreenPanel.Controls, Table.CurrentRow);			
			foreach (Table t in Table.Tables)
			{
				GatherControlDataIntoTable(t);
			}
		}

		/// <summary>
		/// Returns a control on a screen by name by using the ControlManager.
		/// </summary>
		/// <param name="ControlName"></param>
		public Control ReturnControlByName(string ControlName)
		{
			return ReturnControlByName(this.ScreenPanel, ControlName);
		}

		private static Control ReturnControlByName(Control Container, string ControlName)
		{
			Control ctl;
			
			// Direct children are checked before any descent, so a name on this level wins over a
			// deeper one.
			foreach (Control c in Container.Controls)
			{
				ctl = c;
				if (ctl.Name == ControlName) return ctl;
			}

			// Each child's whole subtree is searched in order, so a match deep inside the first
			// child beats a direct child of the second.
			foreach (Control c in Container.Controls)
			{
				ctl = c;
				Control ret = ReturnControlByName(ctl, ControlName);
				if (ret != null) return ret;
			}
			return null;
		}
	}
}
