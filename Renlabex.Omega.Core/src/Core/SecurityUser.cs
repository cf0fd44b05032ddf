/*
 * Holds one user's code, name, password, group, user and login identifiers and level as plain
 * serializable fields. Ping marks that login as still active by updating the login_time of the
 * user's row in tblLoggedIn.
 */
using System;
using System.Globalization;
using System.ServiceProcess;
/*
 * 
 * This class defines a user on the security server.
 * 
 * */

namespace Renlabex.Omega.Core
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for SecurityUser.
	/// </summary>
	[Serializable]
	public class SecurityUser
	{
		private string s_code;
		private string s_name;
		private string s_password;
		private string s_groupID;
		private string s_userID;
		private string s_loginID;
		private int i_level = 0;
		public int Level
		{
			get
			{
				return i_level;
			}
			set
			{
				i_level=value;
			}
		}
		public string GroupID
		{
			get
			{
				return s_groupID;
			}
			set
			{
				s_groupID=value;
			}
		}
		public string UserID
		{
			get
			{
				return s_userID;
			}
			set
			{
				s_userID=value;
			}
		}
		public string LoginID
		{
			get
			{
				return s_loginID;
			}
			set
			{
				s_loginID=value;
			}
		}
		public string Code
		{
			get
			{
				return s_code;
			}
			set
			{
				s_code=value;
			}
		}
		public string Name
		{
			get
			{
				return s_name;
			}
			set
			{
				s_name=value;
			}
		}
		public string Password
		{
			get
			{
				return s_password;
			}
			set
			{
				s_password=value;
			}
		}

		/// <summary>
		/// Pings the server with the current time so the system knows the modules are still in use
		/// </summary>
		public void Ping()
		{
			// LoginID must hold a whole number in invariant format. A null, non-numeric or
			// out-of-range value makes long.Parse throw before any SQL runs. The parsed long is
			// written back with the invariant culture, so only digits and an optional minus sign
			// reach the statement text.
			long loginId = long.Parse(this.LoginID, NumberStyles.Integer, CultureInfo.InvariantCulture);
			Managers.DataManager.Execute("UPDATE tblLoggedIn SET login_time = " + Managers.DataManager.ReturnValueAsString(DateTime.Now,SqlType.Date) + " WHERE login_id = " + loginId.ToString(CultureInfo.InvariantCulture));
		}
	}
}
