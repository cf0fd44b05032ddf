/*
 * Tracks and shows progress for the steps of a report run. Windows are kept per name in a static
 * table, so every caller of GetDialog with the same name shares one window. Each step reads and
 * writes its own ProgressInformation through the indexer, which creates it on first use. Steps set
 * Count, Position and Message, then call UpdateStatus. UpdateStatus totals all steps, redraws at
 * most every 100 ms while work remains, and after a Cancel click throws ReportCancelledException
 * into the caller's loop. ClearDialogs disposes every window and empties the table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renlabex.Reports.Exceptions;

namespace Renlabex.Reports.Dialogs
{
	/// <summary>
	/// The progress of one step of a report run (a custom field, a filter, the sorts).
	/// </summary>
	public class ProgressInformation
	{
		private int count = 0;
		private int position = 0;
		private string message = "";
		private bool complete = false;

		public int Count { get { return count; } set { count = value; } }
		public int Position { get { return position; } set { position = value; } }
		public string Message { get { return message; } set { message = value; } }
		public bool Complete { get { return complete; } set { complete = value; } }

		/// <summary>
		/// A step counts as done once it is marked Complete or its Position has reached Count. A
		/// new step with Count 0 is therefore done at once.
		/// </summary>
		internal bool Finished { get { return complete || position >= count; } }
	}

	/// <summary>
	/// A named progress window shared by every step of a run: each step keeps its own
	/// ProgressInformation under a key; UpdateStatus shows the sum of them all, hides the window
	/// when every step is done, and throws ReportCancelledException once Cancel was clicked.
	/// </summary>
	public class ProgressDialog : Form
	{
		private static Dictionary<string, ProgressDialog> dialogs = new Dictionary<string, ProgressDialog>();
		private Dictionary<string, ProgressInformation> steps = new Dictionary<string, ProgressInformation>();
		private ProgressBar progressBar = new ProgressBar();
		private Label lblMessage = new Label();
		private Button cmdCancel = new Button();
		private bool cancelled = false;
		private int lastShown = 0;

		private ProgressDialog(string name)
		{
			Text = name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, 96);
			lblMessage.SetBounds(12, 10, 336, 20);
			progressBar.SetBounds(12, 34, 336, 20);
			cmdCancel.SetBounds(273, 62, 75, 23);
			cmdCancel.Text = "Cancel";
			cmdCancel.Click += delegate { cancelled = true; };
			Controls.AddRange(new Control[] { lblMessage, progressBar, cmdCancel });
		}

		public static ProgressDialog GetDialog(string name)
		{
			ProgressDialog dialog;
			// A window that has been disposed, for example by ClearDialogs, is replaced by a new
			// one with no steps.
			if (!dialogs.TryGetValue(name, out dialog) || dialog.IsDisposed)
			{
				dialog = new ProgressDialog(name);
				dialogs[name] = dialog;
			}
			return dialog;
		}

		public static void ClearDialogs()
		{
			foreach (ProgressDialog dialog in dialogs.Values)
				dialog.Dispose();
			dialogs.Clear();
		}

		public ProgressInformation this[string step]
		{
			get
			{
				ProgressInformation information;
				if (!steps.TryGetValue(step, out information))
				{
					information = new ProgressInformation();
					steps.Add(step, information);
				}
				return information;
			}
		}

		public void UpdateStatus()
		{
			int count = 0, position = 0;
			bool finished = true;
			string message = "";
			foreach (ProgressInformation information in steps.Values)
			{
				count += information.Count;
				// Position is capped at Count, so a step that overshoots doesn't take more than
				// its share of the bar. For example, steps at 5/4 and 1/6 show 5 of 10.
				position += Math.Min(information.Position, information.Count);
				// The message shown is the one from the first unfinished step in the dictionary's
				// enumeration order.
				if (!information.Finished && finished)
				{
					finished = false;
					message = information.Message;
				}
			}
			if (finished)
			{
				if (Visible) Hide();
			}
			else if (!Visible || Math.Abs(Environment.TickCount - lastShown) > 100)
			{
				lastShown = Environment.TickCount;
				lblMessage.Text = message;
				// Maximum is kept at least 1 and Value is clamped to it, so a total of 0, or a
				// position above the count, still sets a valid bar.
				progressBar.Maximum = Math.Max(count, 1);
				progressBar.Value = Math.Min(position, progressBar.Maximum);
				if (!Visible) Show();
				// Pumps the message queue so that the window repaints and a Cancel click is seen
				// while the caller's loop is still running.
				Application.DoEvents();
			}
			if (cancelled)
			{
				// The flag is reset before the throw so that the next run on this window starts
				// uncancelled. This check runs on every call, even when no redraw happened.
				cancelled = false;
				Hide();
				throw new ReportCancelledException();
			}
		}
	}
}
