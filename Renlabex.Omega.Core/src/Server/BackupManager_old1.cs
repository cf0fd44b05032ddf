/*
 * Internal callback that takes an integer message and returns an integer.
 */
namespace Renlabex.Omega.Server
{
	internal delegate int BackupCommunicator(int Message);
}
