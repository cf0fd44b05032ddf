/*
 * Holds one logged action as plain values. Each property reads and writes its own private field
 * directly, with no checks, so nulls and any date are stored exactly as given.
 */
using System;
using System.Windows.Forms;
using Renlabex.Controls;
using Renlabex.Omega.Core;

namespace Renlabex.Omega.BlockControls
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Stores data for a single recent action within a RecentActionList
	/// </summary>

	public class RecentAction
	{
		/// <summary>
		/// Each string field backs exactly one property. Strings stay null and the date stays
		/// DateTime.MinValue until their setters run.
		/// </summary>
		private string s_logData, s_logCode, s_logDesc, s_actionDesc, s_mappedMethod;
		private DateTime d_logDate;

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
	}
}
