/*
 * Contract for access checks: the current user, per-user and per-group SecurityState tests for a
 * code (the user test also receives the group's state), login testing with an option to ignore
 * licensing, and privilege tests with an optional minimum level.
 */
using System.Security.Cryptography;
using Microsoft.Win32;
using System.IO.IsolatedStorage;
using Renlabex.Omega.Controls.Core.SecurityManagement;

namespace Renlabex.Omega.Core.Interfaces
{
	/// <summary>
	/// Summary description for ISecurityManager.
	/// </summary>
	public interface ISecurityManager
	{
        SecurityUser CurrentUser {get; }

        SecurityState TestByUser(string code, string userId, SecurityState groupState);
        SecurityState TestByGroup(string code, string groupId);
        SecurityMessage TestLogin(string Code, string Password, bool ignoreLicense);
        SecurityMessage TestPrivilege(string Code, SecurityUser User, int minimumLevel);
        SecurityMessage TestPrivilege(string Code, SecurityUser User);
	}
}
