/*
 * Reports a setting that is invalid or missing and carries that setting's name alongside the
 * message.
 */
using System;

namespace Renlabex.Omega
{
	/// <summary>
	/// Summary description for SettingException.
	/// </summary>
	public class SettingException : System.ApplicationException
	{
		private string settingName;
		
		public string SettingName
		{
			get
			{
				return settingName;
			}
		}
		/// <summary>
		/// Leaves SettingName empty rather than null, and the message falls back to the base class
		/// default.
		/// </summary>
		public SettingException()
		{
			settingName = "";
		}

		public SettingException(string settingName) : base("The setting " + settingName + " is not valid or not supplied.")
		{
			this.settingName = settingName;
		}

		public SettingException(string settingName, string message) : base(message)
		{
			this.settingName = settingName;
		}
	}
}
