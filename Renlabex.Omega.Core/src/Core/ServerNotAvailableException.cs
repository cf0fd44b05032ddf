/*
 * Exception type that only passes its message on to the base Exception.
 */
using System;

namespace Renlabex.Omega.Core
{
    public class ServerNotAvailableException : Exception
    {
        public ServerNotAvailableException(string message) : base(message)
        {
           
        }
    }
}
