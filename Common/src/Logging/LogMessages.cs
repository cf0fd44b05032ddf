using System;
using System.Collections.Generic;
using System.Data;
using Renlabex.Controls;
using System.Reflection;

using Renlabex.Omega.Controls.Core.Logging;
using Renlabex.Omega.Controls;

namespace Renlabex.Omega.Logging
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// This class is a popup that displays the log messages stored by Omega.
	/// </summary>
	public partial class LogMessages : OmegaBaseForm
	{
		private static Dictionary<string, LogBase> logHandlers;

		/// <summary>
		/// Constructor
		/// </summary>
		public LogMessages()
		{
			InitializeComponent();

			// Set up the grid's columns
			lstLogMessages.Columns.NewColumn("log_datetime", "Date", RenlabexGridCellBehaviourType.DateTime);
			lstLogMessages.Columns.NewColumn("user_code", "User");
			lstLogMessages.Columns.NewColumn("description_text", "Message");
			lstLogMessages.DataControl = new RenlabexGridDataControlDataTable(lstLogMessages);
			lstLogMessages.EmptyMessage = "There are no log messages matching your search criteria.";
			(lstLogMessages.Behaviour as RenlabexGridBehaviourStandard).BeforeDrawRow += new RenlabexGridRowHandler(LogMessages_BeforeDrawRow);

			// Set the initial column widths
			lstLogMessages.ColumnWidths = "75,75,100%";

			// Load log messages immediately
			LoadLogMessages();
		}

		/// <summary>
		/// Before drawing a row, check that a description exists.  If not, then a log handler must exist for this log.
		/// If so, then call the log handler for details.
		/// </summary>
		void LogMessages_BeforeDrawRow(RenlabexGridRow Row)
		{
			// Goes through DefaultView because the grid's row index follows the view's order, not
			// the table's.
			DataRow drw = lstLogMessages.DataSource.DefaultView[Row.Index].Row;
			
			// Check if a description exists
			if (drw["description_text"].ToString() == "")
			{
				string logCode = drw["log_code"].ToString();
				string logData = drw["log_data"].ToString();

				if (LogHandlers.ContainsKey(logCode) == true)
				{
					// Ok, it does.  Retrieve the message.
					LogBase logBase = LogHandlers[logCode];
					// Writing the text back into the row caches it, so the handler runs only once
					// per row; codes with no handler stay blank and are looked up again on every
					// draw.
					drw["description_text"] = logBase.GetLogText(logData);
				}
			}
		}

		#region LoadLogMessages()
		/// <summary>
		/// Load the log messages from the database
		/// </summary>
		private void LoadLogMessages()
		{
			DataTable logMessages = DataManager.Query("SELECT * FROM tblLog ORDER BY log_datetime DESC");
			// The column is added here rather than selected from the table, so it starts empty for
			// every row and is filled in when each row is drawn.
			logMessages.Columns.Add("description_text", typeof(string));
			lstLogMessages.DataSource = logMessages;
		}
		#endregion

		#region LogHandlers
		public static Dictionary<string, LogBase> LogHandlers
		{
			get
			{
				// Built lazily on first access and shared by every form instance; the
				// check-then-assign is not locked, so the first access must come from a single
				// thread.
				if (logHandlers == null)
				{
					logHandlers = new Dictionary<string, LogBase>();

					// Retrieve all Log classes -- loop through them
					Type[] types = ModuleManager.GetTypes("LogBase");
					foreach (Type type in types)
					{
						object[] attribs = type.GetCustomAttributes(typeof(LogAttribute), false);
						foreach (Attribute attrib in attribs)
						{
							if (attrib is LogAttribute)
							{
								LogAttribute logAttribute = attrib as LogAttribute;

								// Loop through the log codes and associate it with this log handler
								foreach (KeyValuePair<string, string> pair in logAttribute.Codes)
								{
									// Instantiate the log
									ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(string), typeof(string) });
									// Each code gets its own handler instance, built through the
									// (string, string) constructor with the code and its text, so
									// a handler type without that constructor cannot be registered
									// here.
									LogBase logHandler = (LogBase)ci.Invoke(new string[] { pair.Key, pair.Value });
									// Add throws if two handlers declare the same code, and the
									// cache field stays assigned but only partly filled after
									// that.
									logHandlers.Add(pair.Key, logHandler);
								}
							}
						}
					}
				}

				return logHandlers;
			}
		}
		#endregion
	}
}
