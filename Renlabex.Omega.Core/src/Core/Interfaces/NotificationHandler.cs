/*
 * Parameterless callback used for the server MessageReceived event.
 */
namespace Renlabex.Omega.Core.Interfaces
{
    public delegate void NotificationHandler();
}
