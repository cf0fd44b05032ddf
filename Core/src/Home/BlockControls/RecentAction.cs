/*
 * Holds one logged action as plain data: five text values and a date, each exposed through a
 * get/set property that stores and returns the value unchanged, with no checks or derived state.
 */
using System;

namespace Renlabex.Omega.Home.BlockControls
{
	public class RecentAction
	{
		#region Class Member Declarations
		private string s_logData;
		private string s_logCode;
		private string s_logDesc;
		private string s_actionDesc;
		private string s_mappedMethod;
		private DateTime d_logDate;
		#endregion
		#region Properties
		public string LogData
		{
			get
			{
				return s_logData;
			}
			set
			{
				s_logData = value;
			}
		}

		public string LogCode
		{
			get
			{
				return s_logCode;
			}
			set
			{
				s_logCode = value;
			}
		}

		public string LogDesc
		{
			get
			{
				return s_logDesc;
			}
			set
			{
				s_logDesc = value;
			}
		}
		public string ActionDesc
		{
			get
			{
				return s_actionDesc;
			}
			set
			{
				s_actionDesc = value;
			}
		}

		public string MappedMethod
		{
			get
			{
				return s_mappedMethod;
			}
			set
			{
				s_mappedMethod = value;
			}
		}

		public DateTime LogDate
		{
			get
			{
				return d_logDate;
			}
			set
			{
				d_logDate = value;
			}
		}
		#endregion
		#region Constructor & Tasks
		/// <summary>
		/// Leaves every string field null and the date at DateTime.MinValue until the properties
		/// are set.
		/// </summary>
		public RecentAction()
		{
			
		}
		#endregion
	}
}
