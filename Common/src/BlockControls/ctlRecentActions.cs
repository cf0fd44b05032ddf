using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Renlabex.Omega.Logging;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Recent Actions block: the current user's latest tblLog entries as ctlRecentAction tiles,
	/// described by the module's log handlers.
	/// </summary>
	public class ctlRecentActions : Renlabex.Omega.Controls.BlockControl
	{
		/// <summary>
		/// How many of the user's latest log entries are shown.
		/// </summary>
		private const int actionCount = 10;
		private ArrayList actionControls = new ArrayList();

		public ctlRecentActions()
		{
			Icon = Renlabex.Omega.Properties.Resources.history2_shadow_24;
			Name = "ctlRecentActions";
			Size = new System.Drawing.Size(224, 264);
			Title = "Recent Actions";

			LoadActions();
			Resize += new EventHandler(ctlRecentActions_Resize);
		}

		/// <summary>
		/// Rebuilds the tiles, newest first. A code with no log handler shows its stored
		/// description, or the code itself.
		/// </summary>
		public void LoadActions()
		{
			foreach (Control c in actionControls)
				Controls.Remove(c);
			actionControls.Clear();

			DataTable dt = DataManager.Query("SELECT * FROM tblLog ORDER BY log_datetime DESC");
			foreach (DataRow dr in dt.Rows)
			{
				if (actionControls.Count == actionCount)
					break;
				if (dr["user_code"].ToString() != CurrentUser.Code)
					continue;
				RecentAction action = new RecentAction();
				action.LogCode = dr["log_code"].ToString();
				action.LogData = dr["log_data"].ToString();
				action.LogDesc = dr["log_description"].ToString();
				action.LogDate = Convert.ToDateTime(dr["log_datetime"]);
				action.MappedMethod = "";
				if (LogMessages.LogHandlers.ContainsKey(action.LogCode))
					action.ActionDesc = LogMessages.LogHandlers[action.LogCode].GetLogText(action.LogData);
				else
					action.ActionDesc = action.LogDesc != "" ? action.LogDesc : action.LogCode;

				ctlRecentAction ca = new ctlRecentAction();
				ca.Action = action;
				actionControls.Add(ca);
				Controls.Add(ca);
			}
			ctlRecentActions_Resize(this, EventArgs.Empty);
		}

		private void ctlRecentActions_Resize(object sender, EventArgs e)
		{
			int next = 40;
			foreach (ctlRecentAction ca in actionControls)
			{
				ca.Left = 4;
				ca.Width = Width - 8;
				ca.Height = ca.MeasureHeight();
				ca.Top = next;
				next += ca.Height;
			}
			if (Height != next + 10)
			{
				Height = next + 10;
				heightChanged();
			}
		}
	}
}
