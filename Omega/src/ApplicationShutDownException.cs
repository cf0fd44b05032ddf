using System;

namespace Renlabex.Omega
{
	/// <summary>
	/// Thrown when start-up must stop: a module version mismatch or the user refusing to log other clients off.
	/// </summary>
	public class ApplicationShutDownException : Exception
	{
		public ApplicationShutDownException() : base() { }

		public ApplicationShutDownException(string message) : base(message) { }
	}
}
