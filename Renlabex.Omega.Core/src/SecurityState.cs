/*
 * Result of a security test: allowed, denied or left undecided.
 */
namespace Renlabex.Omega
{
    public enum SecurityState
    {
        Allowed = 0,
        Denied = 1,
        Undecided = 2
    }
}
