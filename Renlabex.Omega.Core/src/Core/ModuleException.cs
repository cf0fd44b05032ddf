/*
 * Carries a module error message as an exception. The second constructor rebuilds it from
 * serialized data, as the Serializable attribute requires.
 */
using System;

namespace Renlabex.Omega.Core
{
	/// <summary>
	/// Summary description for ModuleException.
	/// </summary>
	[Serializable()]
	public class ModuleException : System.Exception
	{
		public ModuleException(String Message) : base(Message)
		{
		} 

		public ModuleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
