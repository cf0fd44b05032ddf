using System;

namespace Renlabex.Omega
{
	/// <summary>
	/// Thrown to make Main start the client again from the beginning (connection, licence, login).
	/// </summary>
	public class RestartOmegaException : Exception
	{
		public RestartOmegaException() : base() { }

		public RestartOmegaException(string message) : base(message) { }
	}
}
