/*
 * Holds a code and message pair, both replaceable after construction. The Serializable attribute
 * lets instances be copied by value across serialization or remoting boundaries.
 */
using System;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Summary description for SecurityMessage.
	/// </summary>
	[Serializable]
	public class SecurityMessage
	{
		public SecurityMessage(string Code, string Message)
		{
			s_code=Code;
			s_message=Message;
		}

		private string s_code;
		private string s_message;
		
		public string Code
		{
			get
			{
				return s_code;
			}
			set
			{
				s_code = value;
			}
		}

		public string Message
		{
			get
			{
				return s_message;
			}
			set
			{
				s_message = value;
			}
		}
	}
}
