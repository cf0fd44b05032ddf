namespace Renlabex.Omega.Core.General
{
	/// <summary>
	/// Summary description for SimpleEventHandler.
	/// </summary>
	public delegate void SimpleEventHandler();
}
