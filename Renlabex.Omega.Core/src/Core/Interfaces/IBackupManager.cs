/*
 * Contract for a component that starts its backup schedulers on request.
 */
namespace Renlabex.Omega.Core.Interfaces
{
    public interface IBackupManager
    {
        void InvokeBackupSchedulers();



    }
}
