using System;
using System.Collections.Generic;

namespace Renlabex.Omega.Controls.Core.Logging
{
	/// <summary>
	/// Handler of one activity log code (tblLog.log_code): it names the event and reads the
	/// entry's data. The log viewer builds one per code its LogAttribute lists.
	/// </summary>
	public abstract class LogBase
	{
		private string code;
		private string name;

		public LogBase(string code, string name)
		{
			this.code = code;
			this.name = name;
		}

		public string Code
		{
			get { return code; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Acts on the data of a new entry of this code.
		/// </summary>
		public abstract void Process(string data);

		/// <summary>
		/// Turns an entry's data into readable text; null or empty when there is nothing to add.
		/// </summary>
		protected abstract string InterpretLogData(string data);

		/// <summary>
		/// The text shown for an entry: the event name, followed by its data read as text when
		/// there is any (e.g. "Weekly income recorded: Batch # 417").
		/// </summary>
		public string GetLogText(string data)
		{
			string detail = InterpretLogData(data);
			return string.IsNullOrEmpty(detail) ? name : name + ": " + detail;
		}
	}

	/// <summary>
	/// Lists the log codes a LogBase handles, as code and name pairs in turn:
	/// [Log("1001", "New contact created", "1002", "New family created")].
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class LogAttribute : Attribute
	{
		private string[] codeNamePairs;

		public LogAttribute(params string[] codeNamePairs)
		{
			this.codeNamePairs = codeNamePairs;
		}

		public IEnumerable<KeyValuePair<string, string>> Codes
		{
			get
			{
				for (int i = 0; i < codeNamePairs.Length; i += 2)
					yield return new KeyValuePair<string, string>(codeNamePairs[i], codeNamePairs[i + 1]);
			}
		}
	}
}
