/*
 * Exception that carries, besides its message, the name of the method it concerns, readable
 * through MethodName.
 */
using System;

namespace Renlabex.Omega.Core
{
	public class MethodException : Exception
	{
		private string methodName;

		public string MethodName { get { return methodName; } }
		
		public MethodException(string methodName, string message) : base(message)
		{
		    this.methodName = methodName;
		}
	}
}
