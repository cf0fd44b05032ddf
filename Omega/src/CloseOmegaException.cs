using System;

namespace Renlabex.Omega
{
	/// <summary>
	/// Thrown to make Main close Omega at once.
	/// </summary>
	public class CloseOmegaException : Exception
	{
		public CloseOmegaException() : base() { }

		public CloseOmegaException(string message) : base(message) { }
	}
}
