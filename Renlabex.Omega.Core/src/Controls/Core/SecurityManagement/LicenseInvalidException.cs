/*
 * Licence-failure exception; its only constructor takes no message or inner exception.
 */
using System;

namespace Renlabex.Omega.Controls.Core.SecurityManagement
{
    /// <summary>
    /// Licence Invalid Exception
    /// </summary>
    public class LicenseInvalidException : System.ApplicationException
    {
        public LicenseInvalidException() : base() { }
    }
}
