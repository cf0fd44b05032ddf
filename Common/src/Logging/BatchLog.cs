/*
 * Defines a batch log type whose attribute pairs each code with a name; processing ignores its
 * input and interpretation returns no text.
 */
using Renlabex.Omega.Controls.Core.Logging;

namespace Renlabex.Omega.Logging
{
    [Log(new string[] { "3001", "Backup Initiated", "3002", "Restore Initiated" })]
    public class BatchLog : LogBase
    {
        public BatchLog(string code, string name) : base(code, name) { }

        public override void Process(string data)
        {
        }

        protected override string InterpretLogData(string data)
        {
            // Callers receive null here, not an empty string.
            return null;
        }
    }
}
