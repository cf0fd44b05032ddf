/*
 * Signature for module signals: a code and data go in, and an object comes out.
 */
namespace Renlabex.Omega.Core.Interfaces
{
    public delegate object ModuleSignalEventHandler(string SignalCode, object SignalData);
}
