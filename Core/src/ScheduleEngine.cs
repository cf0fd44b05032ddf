/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Renlabex.Omega
{
    public class ScheduleEngine
    {
    }
}
