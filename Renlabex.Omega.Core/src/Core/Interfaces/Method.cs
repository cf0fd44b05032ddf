namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// This serves as a standard method interface. Methods are requested by an XML method which is governed by the
	/// ModuleManager and invoked via XML commands.
	/// </summary>
	public abstract class Method : IMethod
	{
		/// <summary>
		/// Base implementation does nothing and returns null for any parameters.
		/// </summary>
		public virtual object Invoke( object[] Param )
		{ return null;		}
	}
}
