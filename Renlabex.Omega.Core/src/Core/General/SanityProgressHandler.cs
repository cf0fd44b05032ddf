/*
 * Callback signatures for backup progress given as a percent, and for sanity checks given as a
 * position out of a count.
 */
namespace Renlabex.Omega.Core.General
{
    public delegate void BackupProgressChangedHandler(int percent, string message);
    public delegate void SanityProgressChangedHandler(int count, int position, string message);
}
