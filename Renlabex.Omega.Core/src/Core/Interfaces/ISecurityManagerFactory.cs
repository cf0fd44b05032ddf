namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ISecurityManagerFactory.
	/// </summary>
	public interface ISecurityManagerFactory
	{
        /// <summary>
        /// Factory so callers get an ISecurityManager without naming its implementation.
        /// </summary>
        ISecurityManager CreateSecurityManager();
	}
}
