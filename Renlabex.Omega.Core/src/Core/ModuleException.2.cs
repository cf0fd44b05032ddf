using System;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Generic dll exception class for modules.
	/// </summary>
	public class ModuleException : ApplicationException
	{
		/// <summary>
		/// Constructs an new instance of the ModuleException class.
		/// </summary>
		/// <param name="Message">String Message</param>
		public ModuleException(string Message) : base (Message)
		{
		}
	}
}
